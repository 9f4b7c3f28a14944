/*
 * Implements the worksheet FACT function. EvaluateArgument converts the argument to a number,
 * rejects negatives, truncates the number and rejects values above maxValue. It then hands the
 * integer to the base evaluation, which reaches GetNumericResult, and that computes the factorial
 * as exp(GammaLn(n + 1)).
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionFact
	public class FunctionFact : WorksheetNumericFunctionSingleArgumentBase {
		/// <summary>
		/// This is the upper limit for the truncated argument; any larger value returns
		/// ErrorNumber.
		/// </summary>
		const int maxValue = 170;
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "FACT"; } }
		public override int Code { get { return 184; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override double GetNumericResult(double argument) {
			return Math.Exp(FunctionGammaLn.GetResult(argument + 1));
		}
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			argument = argument.ToNumeric(context);
			if (argument.IsError)
				return argument;
			double doubleValue = argument.NumericValue;
			if (doubleValue < 0)
				return VariantValue.ErrorNumber;
			// The cast truncates toward zero, so 5.9 becomes 5, and FACT then yields about 120.
			int number = (int)doubleValue;
			if (number > maxValue)
				return VariantValue.ErrorNumber;
			return base.EvaluateArgument((double)number, context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
