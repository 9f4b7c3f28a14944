// Stand-in for namespace DevExpress.XtraPrinting.HtmlExport.Native (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraPrinting.HtmlExport.Native {
	public partial class DXCssTextWriter {
		public DXCssTextWriter() { }
		public static dynamic GetStyleName(object p0) { return default; }
	}
}
