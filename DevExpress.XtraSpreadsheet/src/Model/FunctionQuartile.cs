/*
 * Implements the QUARTILE worksheet function by reusing the percentile evaluation and only turning
 * the quart argument into a percentile fraction.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System;
	public class FunctionQuartile : FunctionPercentile {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "QUARTILE"; } }
		public override int Code { get { return 327; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionQuartileResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection collection = new FunctionParameterCollection();
			// The first operand may be a reference, value or array; the second must be a single
			// value.
			collection.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			collection.Add(new FunctionParameter(OperandDataType.Value));
			return collection;
		}
	}
	public class FunctionQuartileResult : FunctionPercentileResult {
		public FunctionQuartileResult(WorkbookDataContext context)
			: base(context) {
		}
		protected internal override VariantValue SetPercentile(Double value) {
			// The quart is floored before the range check, so 2.7 becomes 2 and sets Percentile to
			// 0.5, while -0.5 floors to -1 and returns a number error.
			Double v = Math.Floor(value);
			if (v < 0 || v > 4)
				return VariantValue.ErrorNumber;
			Percentile = v / 4;
			return VariantValue.Empty;
		}
	}
}
