/*
 * Declares the PPMT worksheet function with the same six arguments as IPMT: four required values
 * and two optional ones. The calculation comes from the annuity principal-payment base class.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionPpmt
	public class FunctionPpmt : FunctionAnnuityPrincipalPaymentBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "PPMT"; } }
		public override int Code { get { return 168; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
		#region Protected properties
		/// <summary>
		/// This is the only member whose value differs from FunctionIpmt, which returns false.
		/// </summary>
		protected override bool IsPrincipalPayment { get { return true; } }
		#endregion
	}
	#endregion
}
