// Stand-in for namespace DevExpress.XtraPrinting.Native.TextRotation (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraPrinting.Native.TextRotation {
	public enum TextRotation {
		Center, Down, Left, LeftDown, LeftUp, Right, RightDown, RightUp, Up
	}
}
