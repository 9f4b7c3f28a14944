// Stand-in for namespace DevExpress.XtraPrinting.BrickExporters (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraPrinting.BrickExporters {
	public partial class AzureCompatibility {
		public AzureCompatibility() { }
		public static bool Enable { get; set; }
	}
}
