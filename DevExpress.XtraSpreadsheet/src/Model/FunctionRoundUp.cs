/*
 * Implements ROUNDUP on top of FunctionRoundBase with two value parameters. RoundCore supplies the
 * step that moves the value away from zero to a whole number.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionRoundUp
	public class FunctionRoundUp : FunctionRoundBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "ROUNDUP"; } }
		public override int Code { get { return 212; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#region PrepareParameters
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		#endregion
		protected override double RoundCore(double value) {
			value = ReducePrecision(value);
			// Ceiling alone would move negatives toward zero, so they are mirrored instead: -2.1
			// becomes -Ceiling(2.1) = -3, while 2.1 becomes 3.
			if (value < 0)
				return -Math.Ceiling(-value);
			else
				return Math.Ceiling(value);
		}
	}
	#endregion
}
