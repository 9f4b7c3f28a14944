/*
 * Implements SIGN, mapping one number to -1, 0 or 1.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionSign
	public class FunctionSign : WorksheetFunctionSingleDoubleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "SIGN"; } }
		public override int Code { get { return 26; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#region PrepareParameters
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		#endregion
		protected override VariantValue GetNumericResult(double argument) {
			// Math.Sign returns an int, which is cast to double to give a numeric worksheet value.
			// SIGN(-4.2) gives -1 and SIGN(0) gives 0.
			return (double)Math.Sign(argument);
		}
	}
	#endregion
}
