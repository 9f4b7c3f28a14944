/*
 * The single slot is built once by PrepareParameters in the static initializer and shared by every
 * instance through Parameters. The inherited EvaluateCore ignores whatever value arrives in it.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// LENB takes exactly one argument and always evaluates to #NAME?.
	/// </summary>
	public class FunctionLenB : NotSupportedFunction {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "LENB"; } }
		public override int Code { get { return 211; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// No NonRequired option is given here, unlike the optional second slots of LEFTB and
			// RIGHTB.
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
