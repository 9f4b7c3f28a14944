/*
 * Computes CONFIDENCE.T, the half-width of a Student t confidence interval. It reuses the t
 * inverse inherited from FunctionTDotInv and scales it by the standard deviation over the square
 * root of the sample size.
 */
using DevExpress.Office.Utils;
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionConfidenceDotT
	public class FunctionConfidenceDotT : FunctionTDotInv {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		public override string Name { get { return "CONFIDENCE.T"; } }
		public override int Code { get { return 16498; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		protected override VariantValue EvaluateCore(System.Collections.Generic.IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0].ToNumeric(context);
			if (value.IsError)
				return value;
			double alpha = value.NumericValue;
			value = arguments[1].ToNumeric(context);
			if (value.IsError)
				return value;
			double standardDeviation = value.NumericValue;
			value = arguments[2].ToNumeric(context);
			if (value.IsError)
				return value;
			// The cast truncates toward zero, so 5.9 becomes 5.
			int sampleLength = (int)value.NumericValue;
			if (alpha <= 0 || alpha >= 1 || standardDeviation <= 0 || sampleLength < 1)
				return VariantValue.ErrorNumber;
			// One sample leaves zero degrees of freedom for the t inverse, and that case is
			// reported as #DIV/0!.
			if (sampleLength == 1)
				return VariantValue.ErrorDivisionByZero;
			// Two-tailed: alpha 0.05 asks for the 0.975 point, and 25 samples use 24 degrees of
			// freedom and divide by 5.
			return base.GetResult(1 - alpha/2, sampleLength - 1) * standardDeviation/Math.Sqrt(sampleLength);
		}
	}
	#endregion
}
