// Stand-in for namespace DevExpress.Utils.Text (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Utils.Text {
	public partial class TextUtils {
		public TextUtils() { }
		public static void DrawString(System.Drawing.Graphics p0, string p1, System.Drawing.Font p2, System.Drawing.Color p3, System.Drawing.Rectangle p4, System.Drawing.Rectangle p5, System.Drawing.StringFormat p6, object p7, DevExpress.Office.Drawing.ShapesWordBreakProvider p8) { }
	}
}
