// Stand-in for namespace DevExpress.Office.Model.History (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.Model.History {
	public partial class OfficeThemeBuilder<T> {
		public OfficeThemeBuilder() { }
		public static dynamic CreateTheme(object p0) { return default; }
	}
}
