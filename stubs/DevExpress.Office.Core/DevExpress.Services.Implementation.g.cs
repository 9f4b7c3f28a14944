// Stand-in for namespace DevExpress.Services.Implementation (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Services.Implementation {
	public partial class OfficeThemePreset {
		public OfficeThemePreset() { }
		public static dynamic Office2007 { get; set; }
	}
}
