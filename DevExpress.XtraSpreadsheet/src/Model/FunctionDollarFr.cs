/*
 * Derives from FunctionDollarDe and overrides only the name, the code, a two-entry parameter list
 * and the per-amount arithmetic in GetResult.
 */
#region #Using Directives
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionDollarFr
	public class FunctionDollarFr : FunctionDollarDe{
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		public override string Name { get { return "DOLLARFR"; } }
		public override int Code { get { return 444; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		protected override VariantValue GetResult(double amount, int fraction, int shift) {
			// The long cast keeps the integer part, and only the fractional part is scaled by
			// fraction / shift; for example, amount 1.125, fraction 16 and shift 100 give 1 +
			// 0.125 * 16 / 100 = 1.02.
			return (VariantValue)((long) amount + ( amount - (long) amount ) * fraction / shift);
		}
	}
	#endregion
}
