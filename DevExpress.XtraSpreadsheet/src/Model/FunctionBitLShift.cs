/*
 * Defines the BITLSHIFT worksheet function by setting IsLeftShift to true on the inherited shift
 * evaluation, along with the function name, code and a two-parameter Value signature.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region WorksheetFunctionBitLShift
	[FunctionUid("D2AACEF0-776E-411A-8CB1-DD01E696057B")]
	public class FunctionBitLShift : WorksheetLogicShiftOperationFunctionBase {
		/// <summary>
		/// Built once in the static initializer and shared by all instances.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "BITLSHIFT"; } }
		public override int Code { get { return 16427; } }
		/// <summary>
		/// The only member that differs from BITRSHIFT; it picks the shift direction used by the
		/// base class.
		/// </summary>
		protected override bool IsLeftShift { get { return true; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
	}
	#endregion
}
