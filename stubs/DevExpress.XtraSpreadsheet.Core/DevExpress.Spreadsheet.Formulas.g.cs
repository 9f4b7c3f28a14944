// Stand-in for namespace DevExpress.Spreadsheet.Formulas (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Spreadsheet.Formulas {
	public enum ExpressionStyle {
		Normal,
	}
	public partial interface IExpressionContext {
	}
}
