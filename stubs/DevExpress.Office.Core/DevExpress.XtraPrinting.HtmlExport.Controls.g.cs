// Stand-in for namespace DevExpress.XtraPrinting.HtmlExport.Controls (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraPrinting.HtmlExport.Controls {
	public partial class HtmlConvert {
		public HtmlConvert() { }
		public static dynamic FontSizeToString(object p0, System.Drawing.GraphicsUnit p1) { return default; }
		public static dynamic FontSizeToStringInPixels(object p0, System.Drawing.GraphicsUnit p1) { return default; }
		public static dynamic ToHtml(object p0) { return default; }
		public static dynamic ToHtml(System.Drawing.Color p0) { return default; }
	}
}
