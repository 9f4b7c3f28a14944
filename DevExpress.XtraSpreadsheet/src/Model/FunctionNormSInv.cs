/*
 * Exposes NORM.S.INV with a single Value parameter and inherits all evaluation from
 * FunctionNormSInvCompatibility. That base's static GetResult also supplies the standard quantile
 * FunctionNormInv scales.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionNormSInv
	public class FunctionNormSInv : FunctionNormSInvCompatibility {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#region Properties
		public override string Name { get { return "NORM.S.INV"; } }
		public override int Code { get { return 16394; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		/// <summary>
		/// One probability argument.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parametrs = new FunctionParameterCollection();
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			return parametrs;
		}
	}
	#endregion
}
