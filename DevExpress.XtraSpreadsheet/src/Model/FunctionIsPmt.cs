/*
 * Evaluates ISPMT by converting four arguments to numbers in order, rejecting a zero period count,
 * and then computing the result inline without a helper. The result is the negated remaining
 * balance, pv minus per equal shares of pv / numPer, times rate.
 */
#region #Using Directives
using System.Collections.Generic;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIspmt
	public class FunctionIsPmt : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		public override string Name { get { return "ISPMT"; } }
		public override int Code { get { return 350; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Conversion stops at the first argument whose ToNumeric result is an error, and that
		/// error is returned as-is.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue argument = arguments[0].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double rate = argument.NumericValue;

			argument = arguments[1].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double per = argument.NumericValue;

			argument = arguments[2].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double numPer = argument.NumericValue;

			argument = arguments[3].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double pv = argument.NumericValue;

			// Only zero is rejected here; negative or fractional numPer values, and per values
			// outside 1..numPer, go on to the formula.
			if (numPer == 0d)
				return VariantValue.ErrorDivisionByZero;
			double payment = pv / numPer;
			// Example: rate 0.1, per 1, numPer 4 and pv 1000 give payment 250 and remaining 750,
			// so the result is -75.
			return (VariantValue)(-( pv - payment * per ) * rate);
		}
	}
	#endregion
}
