// Stand-in for namespace DevExpress.Utils.Svg (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Utils.Svg {
	public partial class ImageTool {
		public ImageTool() { }
		public static dynamic ImageFromStream(System.IO.Stream p0) { return default; }
	}
}
