/*
 * Implements QUOTIENT: both arguments, references or values, are converted to numbers and divided,
 * and the quotient is passed to Truncate from FunctionRoundBase.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionQuotient : FunctionRoundBase {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "QUOTIENT"; } }
		public override int Code { get { return 417; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue first = arguments[0].ToNumeric(context);
			if (first.IsError)
				return first;
			// The second argument is converted only after the first succeeds, so an error in the
			// first argument takes precedence over one in the second.
			VariantValue sec = arguments[1].ToNumeric(context);
			if (sec.IsError)
				return sec;
			// A zero divisor returns the division-by-zero error rather than letting the double
			// division produce infinity or NaN.
			if (sec.NumericValue == 0d)
				return VariantValue.ErrorDivisionByZero;
			double result = first.NumericValue / sec.NumericValue;
			return Truncate(result);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
}
