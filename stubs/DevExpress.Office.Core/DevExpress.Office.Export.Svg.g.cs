// Stand-in for namespace DevExpress.Office.Export.Svg (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.Export.Svg {
	public partial class BuiltInCellStyleCalculator {
		public BuiltInCellStyleCalculator() { }
		public static bool IsValidateOutlineBuildInId(int p0) { return default; }
	}
}
