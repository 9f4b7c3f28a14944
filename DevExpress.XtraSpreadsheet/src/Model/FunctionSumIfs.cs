/*
 * Implements the worksheet SUMIFS function. It reuses the evaluation inherited from
 * FunctionAverageIfs and changes only the parameter list and the initial result.
 * CreateInitialFunctionResult supplies a FunctionSumIfResult in place of the base's result object.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionSumIfs
	public class FunctionSumIfs : FunctionAverageIfs {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "SUMIFS"; } }
		public override int Code { get { return 482; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionSumIfResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// The first two parameters are required references, followed by a required value.
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Value));
			// This loop appends 127 optional reference and value pairs, so the declared parameter
			// count comes to 3 + 254 = 257.
			for (int i = 0; i < 127; i++) {
				result.Add(new FunctionParameter(OperandDataType.Reference, FunctionParameterOption.NonRequiredUnlimited));
				result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequiredUnlimited));
			}
			return result;
		}
	}
	#endregion
}
