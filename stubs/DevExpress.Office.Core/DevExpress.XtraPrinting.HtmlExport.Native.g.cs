// Stand-in for namespace DevExpress.XtraPrinting.HtmlExport.Native (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.XtraPrinting.HtmlExport.Native {
	public partial class DXCssTextWriter {
		public DXCssTextWriter() { }
		public static dynamic GetStyleName(object p0) { return default; }
	}
}
