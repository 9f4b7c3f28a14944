/*
 * Computes NORM.INV by checking probability, mean and standard deviation in that order, returning
 * the first error found. It then scales a standard normal quantile taken from
 * FunctionNormSInvCompatibility.GetResult. GetNumericResult is protected internal, so code
 * elsewhere in the assembly can reuse the mean + sd·u step without argument conversion.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionNormInv
	public class FunctionNormInv : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#region Properties
		public override string Name { get { return "NORM.INV"; } }
		public override int Code { get { return 16396; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue probabilityArgument = arguments[0].ToNumeric(context);
			if (probabilityArgument.IsError)
				return probabilityArgument;
			double probability = probabilityArgument.NumericValue;
			// The open interval is required: at 0 or 1 the normal quantile is infinite, so both
			// ends return #NUM!.
			if (probability <= 0 || probability >= 1)
				return VariantValue.ErrorNumber;
			VariantValue meanArgument = arguments[1].ToNumeric(context);
			if (meanArgument.IsError)
				return meanArgument;
			double mean = meanArgument.NumericValue;
			VariantValue standardArgument = arguments[2].ToNumeric(context);
			if (standardArgument.IsError)
				return standardArgument;
			// A zero or negative deviation returns #NUM!; zero would collapse every probability
			// onto the mean.
			if (standardArgument.NumericValue <= 0)
				return VariantValue.ErrorNumber;
			double standardDev = standardArgument.NumericValue;
			return new VariantValue(GetNumericResult(probability, mean, standardDev));
		}
		protected internal double GetNumericResult(double probability, double mean, double standardDev) {
			double uValue = FunctionNormSInvCompatibility.GetResult(probability);
			// Example: if u is 1.5, mean 10 and sd 2, the result is 10 + 2·1.5 = 13.
			return mean + standardDev * uValue;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parametrs = new FunctionParameterCollection();
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			return parametrs;
		}
	}
	#endregion
}
