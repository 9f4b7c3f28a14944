/*
 * Implements the worksheet ACOS function. The base class supplies one numeric argument, and
 * GetNumericResult returns its arc cosine in radians, or VariantValue.ErrorNumber when the
 * argument lies outside the range from -1 to 1.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionACos
	public class FunctionACos : WorksheetFunctionSingleDoubleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "ACOS"; } }
		public override int Code { get { return 99; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue GetNumericResult(double argument) {
			// Both bounds are inclusive, so -1 gives pi and 1 gives 0, while 1.5 falls through to
			// ErrorNumber.
			if (argument >= -1 && argument <= 1)
				return Math.Acos(argument);
			return VariantValue.ErrorNumber;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
