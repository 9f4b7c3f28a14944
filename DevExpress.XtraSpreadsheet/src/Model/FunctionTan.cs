/*
 * Implements TAN, code 17, by applying Math.Tan to the single number (in radians) that the
 * double-argument base class supplies.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionTan : WorksheetFunctionSingleDoubleArgumentBase {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "TAN"; } }
		public override int Code { get { return 17; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue GetNumericResult(double argument) {
			// Near odd multiples of pi/2 the result is very large in magnitude rather than an
			// error, because pi/2 is not exact as a double.
			return Math.Tan(argument);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
