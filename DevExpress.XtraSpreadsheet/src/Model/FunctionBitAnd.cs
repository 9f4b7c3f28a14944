/*
 * Defines the BITAND worksheet function: the inherited bit-operation evaluation does the work, and
 * this class only supplies the name, the code, two Value parameters and a rule that combines two
 * booleans with AND.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region WorksheetFunctionBitAnd
	[FunctionUid("44B8F96B-D759-421D-A5D5-C732812CCC41")]
	public class FunctionBitAnd : WorksheetLogicBitOperationFunctionBase {
		/// <summary>
		/// Built once by the static initializer; every instance shares this collection.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "BITAND"; } }
		public override int Code { get { return 16426; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		/// <summary>
		/// Returns true only when both inputs are true.
		/// </summary>
		protected override bool GetResultBitOperation(bool firstOperand, bool secondOperand) {
			return firstOperand && secondOperand;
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
