/*
 * PrepareParameters builds the four-slot list once in the static initializer, and Parameters
 * returns that same collection each time. Evaluation is inherited, so none of the four values is
 * ever read.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// REPLACEB takes exactly four required arguments and always evaluates to #NAME?.
	/// </summary>
	public class FunctionReplaceB : NotSupportedFunction {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "REPLACEB"; } }
		public override int Code { get { return 207; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// All four slots are Value-only and carry no option, unlike the NonRequired third slot
			// of FINDB.
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
