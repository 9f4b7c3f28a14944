/*
 * Declares the IPMT worksheet function with four required value arguments and two optional ones.
 * The calculation comes from the annuity principal-payment base class, and this class differs from
 * FunctionPpmt only by returning false from IsPrincipalPayment.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIpmt
	public class FunctionIpmt : FunctionAnnuityPrincipalPaymentBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "IPMT"; } }
		public override int Code { get { return 167; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		/// <summary>
		/// Every parameter is plain Value, so references and arrays are not listed as accepted
		/// here, unlike AND; the last two may be omitted.
		/// </summary>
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
		/// This is the only member whose value differs from FunctionPpmt, which returns true.
		/// </summary>
		protected override bool IsPrincipalPayment { get { return false; } }
		#endregion
	}
	#endregion
}
