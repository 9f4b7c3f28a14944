/*
 * Defines the BITXOR worksheet function: the inherited bit-operation evaluation does the work, and
 * this class supplies the name, the code, two Value parameters and an exclusive-or rule for two
 * booleans.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region WorksheetFunctionBitXor

	[FunctionUid("720CF086-9245-4296-8080-5EBFA28A5156")]
	public class FunctionBitXor : WorksheetLogicBitOperationFunctionBase {
		/// <summary>
		/// Created once by the static initializer and shared by all instances.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "BITXOR"; } }
		public override int Code { get { return 16430; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		/// <summary>
		/// Returns true when exactly one input is true; true with true gives false.
		/// </summary>
		protected override bool GetResultBitOperation(bool firstOperand, bool secondOperand) {
			return firstOperand ^ secondOperand;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}

	}
	#endregion
}
