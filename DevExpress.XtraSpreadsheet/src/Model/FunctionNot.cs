/*
 * Implements the NOT worksheet function: it coerces its single value argument to a boolean and
 * returns the negation, passing errors through unchanged.
 */
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region NOT
	public class FunctionNot : WorksheetFunctionSingleArgumentBase {
		public override string Name { get { return "NOT"; } }
		public override int Code { get { return 38; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			// A failed boolean conversion yields an error value, which is returned as is instead
			// of being negated.
			argument = argument.ToBoolean(context);
			if (argument.IsError)
				return argument;
			return (VariantValue)(!argument.BooleanValue);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection functionParameters = new FunctionParameterCollection();
			functionParameters.Add(new FunctionParameter(OperandDataType.Value));
			return functionParameters;
		}
		readonly static FunctionParameterCollection functionParameters = PrepareParameters();
	}
	#endregion
}
