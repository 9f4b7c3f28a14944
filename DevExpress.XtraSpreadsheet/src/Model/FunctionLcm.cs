/*
 * Declares the worksheet LCM function's name, code and parameter list, leaving the computation to
 * the FunctionLcmResult object that CreateInitialFunctionResult supplies to
 * WorksheetGenericFunctionBase.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionLcm : WorksheetGenericFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			// One required parameter followed by an unlimited optional one, each accepting
			// references, values or arrays tagged FakeParameterType.Number.
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FakeParameterType.Number));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited, FakeParameterType.Number));
			return parameters;
		}
		public override string Name { get { return "LCM"; } }
		public override int Code { get { return 475; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			// A fresh result object is built on each call.
			return new FunctionLcmResult(context);
		}
	}
}
