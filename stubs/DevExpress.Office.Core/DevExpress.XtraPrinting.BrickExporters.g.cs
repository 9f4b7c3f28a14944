// Stand-in for namespace DevExpress.XtraPrinting.BrickExporters (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.XtraPrinting.BrickExporters {
	public partial class AzureCompatibility {
		public AzureCompatibility() { }
		public static bool Enable { get; set; }
	}
}
