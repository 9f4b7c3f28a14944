/*
 * Rescales the base result for a sample of n values. Errors pass through unchanged, the base value
 * is multiplied by n²/((n−1)(n−2)) and the variance by n/(n−1); for example, n = 4 gives 16/6 and
 * 4/3.
 */
#region Using Directives

#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionSkewResult
	public class FunctionSkewResult : FunctionSkewPResult {
		public FunctionSkewResult(WorkbookDataContext context)
			: base(context) {
		}
		public override VariantValue GetFinalValue() {
			VariantValue result = base.GetFinalValue();
			if (result.IsError)
				return result;
			return (result.NumericValue * Count * Count) / (Count - 1) / (Count - 2);
		}
		protected override double Variance(double faverage) {
			return base.Variance(faverage) * Count / (Count - 1);
		}
	}
	#endregion
}
