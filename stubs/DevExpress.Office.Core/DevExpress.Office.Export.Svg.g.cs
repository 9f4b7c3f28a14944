// Stand-in for namespace DevExpress.Office.Export.Svg (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Export.Svg {
	public partial class BuiltInCellStyleCalculator {
		public BuiltInCellStyleCalculator() { }
		public static bool IsValidateOutlineBuildInId(int p0) { return default; }
	}
}
