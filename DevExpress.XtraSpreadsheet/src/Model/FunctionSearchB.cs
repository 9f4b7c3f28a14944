/*
 * Declares SEARCHB, code 206, with two required value arguments and an optional third. Evaluation
 * comes from NotSupportedFunction, so a call returns the name error instead of searching.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionSearchB : NotSupportedFunction {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "SEARCHB"; } }
		public override int Code { get { return 206; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}
}
