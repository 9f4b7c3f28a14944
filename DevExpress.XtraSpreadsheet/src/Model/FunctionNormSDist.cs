/*
 * Evaluates NORM.S.DIST by converting x to a number and the second argument to a Boolean,
 * returning the first conversion error. Both values then go to FunctionNormDist.GetResult.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionNormSDist
	public class FunctionNormSDist : FunctionNormDist {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#region Properties
		public override string Name { get { return "NORM.S.DIST"; } }
		public override int Code { get { return 16392; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue argXArgument = arguments[0].ToNumeric(context);
			if (argXArgument.IsError)
				return argXArgument;
			VariantValue cumulativeArgument = arguments[1].ToBoolean(context);
			if (cumulativeArgument.IsError)
				return cumulativeArgument;
			// Unlike the log-normal variant, x gets no range check, so zero and negative values
			// reach GetResult unchanged.
			return new VariantValue(FunctionNormDist.GetResult(argXArgument.NumericValue, cumulativeArgument.BooleanValue));
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parametrs = new FunctionParameterCollection();
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			return parametrs;
		}
	}
	#endregion
}
