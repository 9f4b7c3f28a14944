/*
 * Defines the BITOR worksheet function: the inherited bit-operation evaluation does the work, and
 * this class supplies the name, the code, two Value parameters and an OR rule for combining two
 * booleans.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region WorksheetFunctionBitOr
	[FunctionUid("A20FC2BE-2D57-417C-9C5F-EC3E13092F73")]
	public class FunctionBitOr : WorksheetLogicBitOperationFunctionBase {
		/// <summary>
		/// Created once by the static initializer; all instances share it.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "BITOR"; } }
		public override int Code { get { return 16428; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		/// <summary>
		/// Returns false only when both inputs are false.
		/// </summary>
		protected override bool GetResultBitOperation(bool firstOperand, bool secondOperand) {
			return firstOperand || secondOperand;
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
