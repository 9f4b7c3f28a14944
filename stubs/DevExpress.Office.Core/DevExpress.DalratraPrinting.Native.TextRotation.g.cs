// Stand-in for namespace DevExpress.DalratraPrinting.Native.TextRotation (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.DalratraPrinting.Native.TextRotation {
	public partial class TextRotation {
		public TextRotation() { }
		public static dynamic Center { get; set; }
		public static dynamic Down { get; set; }
		public static dynamic Left { get; set; }
		public static dynamic LeftDown { get; set; }
		public static dynamic LeftUp { get; set; }
		public static dynamic Right { get; set; }
		public static dynamic RightDown { get; set; }
		public static dynamic RightUp { get; set; }
		public static dynamic Up { get; set; }
	}
}
