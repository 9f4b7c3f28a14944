/*
 * Defines the BITRSHIFT worksheet function by setting IsLeftShift to false on the inherited shift
 * evaluation, along with the function name, code and a two-parameter Value signature.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region WorksheetFunctionBitRShift

	[FunctionUid("71FDC41C-052A-4E87-8CD6-2F9B00B17E33")]
	public class FunctionBitRShift : WorksheetLogicShiftOperationFunctionBase {

		/// <summary>
		/// Built once in the static initializer and shared by every instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		public override string Name { get { return "BITRSHIFT"; } }

		public override int Code { get { return 16429; } }

		/// <summary>
		/// The only member that differs from BITLSHIFT; false selects the right-shift direction in
		/// the base class.
		/// </summary>
		protected override bool IsLeftShift { get { return false; } }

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
