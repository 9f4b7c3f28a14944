/*
 * Implements the worksheet EVEN function, which rounds a number away from zero to the nearest even
 * integer. GetNumericResult chooses the rounding direction from the sign.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionEven
	public class FunctionEven : WorksheetNumericFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "EVEN"; } }
		public override int Code { get { return 279; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override double GetNumericResult(double argument) {
			// Values that are already even, including 0 and -4, come back unchanged.
			if (argument % 2 == 0)
				return argument;
			if(argument > 0)
				return Math.Floor(argument / 2 + 1) * 2;
			// Negative case rounds down: -3 gives floor(-1.5) * 2 = -4, and -0.5 gives
			// floor(-0.25) * 2 = -2.
			return Math.Floor(argument / 2) * 2;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
