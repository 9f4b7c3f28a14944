// Stand-in for namespace DevExpress.Office.Model.History (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Model.History {
	public partial class OfficeThemeBuilder<T> {
		public OfficeThemeBuilder() { }
		public static dynamic CreateTheme(object p0) { return default; }
	}
}
