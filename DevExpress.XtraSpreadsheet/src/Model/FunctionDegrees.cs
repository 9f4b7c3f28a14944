/*
 * Implements the worksheet DEGREES function. EvaluateCore reads the single argument itself, passes
 * any error straight through, converts the argument with GetNumericValue, and multiplies the
 * number by 180 before dividing by Pi.Value.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionDegrees
	public class FunctionDegrees : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DEGREES"; } }
		public override int Code { get { return 343; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue arg = arguments[0];
			// An error argument is returned as it is, so it propagates before any conversion is
			// tried.
			if (arg.IsError)
				return arg;
			VariantValue value = GetNumericValue(arg, context);
			// If conversion fails, the error from GetNumericValue is returned instead of a number.
			if (value.IsError)
				return value;
			// For example, an argument of 2 becomes 360 divided by Pi.Value.
			return value.NumericValue * 180 / Pi.Value;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
