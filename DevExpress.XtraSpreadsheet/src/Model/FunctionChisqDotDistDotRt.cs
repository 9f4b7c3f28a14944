/*
 * Computes CHISQ.DIST.RT, the right-tail chi-square probability. It converts and checks the value
 * and the degrees of freedom, then subtracts the left-tail cumulative result of
 * FunctionChisqDotDist from 1.
 */
using DevExpress.Office.Utils;
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionChisqDotDistDotRt
	public class FunctionChisqDotDistDotRt : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "CHISQ.DIST.RT"; } }
		public override int Code { get { return 16486; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(System.Collections.Generic.IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0].ToNumeric(context);
			if (value.IsError)
				return value;
			double x = value.NumericValue;
			value = arguments[1].ToNumeric(context);
			if (value.IsError)
				return value;
			// Degrees are floored first, so 2.9 is treated as 2, and anything below 1 fails the
			// next check.
			double degreeFreedom = Math.Floor(value.NumericValue);
			if (x < 0 || degreeFreedom < 1 || degreeFreedom > 1e10)
				return VariantValue.ErrorNumber;
			// Uses the complement of the cumulative form, so a left-tail value of 0.9 gives 0.1.
			return 1 - FunctionChisqDotDist.GetResult(x, degreeFreedom, true);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
