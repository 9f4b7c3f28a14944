/*
 * The three slots are created once by PrepareParameters during static initialization and reused
 * through Parameters. Evaluation is inherited, so the slot list affects only the declared
 * signature.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// MIDB takes exactly three arguments, none optional, and always evaluates to #NAME?.
	/// </summary>
	public class FunctionMidB : NotSupportedFunction {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "MIDB"; } }
		public override int Code { get { return 210; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// All three slots use the one-argument constructor with Value only. None carries
			// NonRequired, in contrast to the second slot of LEFTB.
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
