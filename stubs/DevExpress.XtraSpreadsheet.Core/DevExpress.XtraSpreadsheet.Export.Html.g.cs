// Stand-in for namespace DevExpress.XtraSpreadsheet.Export.Html (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Export.Html {
	public partial class HtmlStyleRender {
		public HtmlStyleRender() { }
		public static dynamic GetCorrectedFamilyName(object p0) { return default; }
		public static dynamic GetFontStyle(object p0) { return default; }
		public static dynamic GetFontWeight(object p0) { return default; }
		public static void GetHtmlStyle(string p0, float p1, System.Drawing.GraphicsUnit p2, bool p3, bool p4, bool p5, bool p6, System.Drawing.Color p7, System.Drawing.Color p8, bool p9, object p10) { }
		public static string GetHtmlStyle(string p0, float p1, System.Drawing.GraphicsUnit p2, bool p3, bool p4, bool p5, bool p6, System.Drawing.Color p7, System.Drawing.Color p8, bool p9) { return default; }
		public static string GetTextDecorationValue(object p0, object p1) { return default; }
	}
}
