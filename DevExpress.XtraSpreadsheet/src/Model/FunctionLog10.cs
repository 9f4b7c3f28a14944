/*
 * Implements LOG10, the base-10 logarithm of one number supplied as a double by the
 * single-double-argument base.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionLog10
	public class FunctionLog10 : WorksheetFunctionSingleDoubleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "LOG10"; } }
		public override int Code { get { return 23; } }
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
			// Zero and negative numbers have no logarithm and give #NUM!. Otherwise LOG10(1000)
			// gives 3 and LOG10(0.01) gives -2.
			if (argument <= 0) {
				return VariantValue.ErrorNumber;
			}
			else {
				return Math.Log10(argument);
			}
		}
	}
	#endregion
}
