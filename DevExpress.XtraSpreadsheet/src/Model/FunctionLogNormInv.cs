/*
 * Declares LOGNORM.INV with its own name, code and three Value parameters. All argument checks and
 * evaluation come from the FunctionLogInvCompatibility base, since EvaluateCore is not overridden.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionLogNormInv
	public class FunctionLogNormInv : FunctionLogInvCompatibility {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "LOGNORM.INV"; } }
		public override int Code { get { return 16395; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parametrs = new FunctionParameterCollection();
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			return parametrs;
		}
	}
	#endregion
}
