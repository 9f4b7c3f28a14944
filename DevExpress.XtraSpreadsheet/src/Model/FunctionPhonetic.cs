/*
 * PrepareParameters fills the shared static collection once, and Parameters returns it. The
 * inherited EvaluateCore gives its result without reading the argument.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// PHONETIC declares a single Reference-only parameter and always evaluates to #NAME?.
	/// </summary>
	public class FunctionPhonetic : NotSupportedFunction {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "PHONETIC"; } }
		public override int Code { get { return 360; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// Unlike the single slot of LENB, this one declares Reference alone, without Value,
			// while ReturnDataType stays Value.
			result.Add(new FunctionParameter(OperandDataType.Reference));
			return result;
		}
	}
}
