// Stand-in for namespace DevExpress.Utils.Svg (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Utils.Svg {
	public partial class ImageTool {
		public ImageTool() { }
		public static dynamic ImageFromStream(System.IO.Stream p0) { return default; }
	}
}
