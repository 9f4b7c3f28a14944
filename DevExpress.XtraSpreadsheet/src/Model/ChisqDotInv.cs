/*
 * Computes the chi-square inverse for CHISQ.INV and, through a subclass, its right-tailed form
 * CHISQ.INV.RT. EvaluateCore converts and checks both arguments, then calls the virtual GetResult.
 * GetResult handles the edge probabilities before GetResultCore derives the quantile from the
 * gamma inverse. The subclass only flips the tail and adjusts the edge cases, then reuses the base
 * path.
 */
using DevExpress.Office.Utils;
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionChisqDotInv
	public class FunctionChisqDotInv : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "CHISQ.INV"; } }
		public override int Code { get { return 16487; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(System.Collections.Generic.IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0].ToNumeric(context);
			if (value.IsError)
				return value;
			double probability = value.NumericValue;
			value = arguments[1].ToNumeric(context);
			if (value.IsError)
				return value;
			// Degrees of freedom are floored, so 4.7 acts as 4, while 0.9 becomes 0 and fails the
			// check below.
			double degreeFreedom = Math.Floor(value.NumericValue);
			if (probability < 0 || probability > 1 || degreeFreedom < 1)
				return VariantValue.ErrorNumber;
			return GetResult(degreeFreedom, probability);
		}
		protected virtual VariantValue GetResult(double degreeFreedom, double probability) {
			// A probability of exactly 1 has no finite quantile and yields #NUM!, as do degrees of
			// freedom above 1e10.
			if (probability == 1 || degreeFreedom > 1e10)
				return VariantValue.ErrorNumber;
			if (probability == 0)
				return 0;
			return GetResultCore(degreeFreedom, probability);
		}
		double GetResultCore(double degreeFreedom, double probability) {
			// Doubles the gamma inverse taken with degreeFreedom / 2 and 1, so 4 degrees of
			// freedom pass 2 and 1.
			return 2 * FunctionGammaDotInv.GetResult(degreeFreedom / 2, 1, probability);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionChisqDotInvDotRt
	public class FunctionChisqDotInvDotRt : FunctionChisqDotInv {
		public override string Name { get { return "CHISQ.INV.RT"; } }
		public override int Code { get { return 16488; } }
		protected override VariantValue GetResult(double degreeFreedom, double probability) {
			if (probability == 0)
				return VariantValue.ErrorNumber;
			if (probability == 1)
				return 0;
			// A right-tail probability p is mapped to the left tail 1 - p, so 0.05 becomes 0.95;
			// the degree limit in the base method still applies.
			return base.GetResult(degreeFreedom, 1 - probability);
		}
	}
	#endregion
}
