// Stand-in for namespace DevExpress.XtraPrinting.Drawing (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraPrinting.Drawing {
	public partial class JustifiedStringPainter {
		public JustifiedStringPainter() { }
		public static void DrawString(string p0, DevExpress.XtraPrinting.IGraphics p1, System.Drawing.Font p2, System.Drawing.Brush p3, System.Drawing.Rectangle p4, System.Drawing.StringFormat p5, bool p6) { }
	}
}
