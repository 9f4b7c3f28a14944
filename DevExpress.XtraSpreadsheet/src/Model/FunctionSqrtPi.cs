/*
 * Implements SQRTPI as the square root of pi times the argument; for example, 1 gives about 1.7725
 * and 2 gives about 2.5066.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionSqrtPi : WorksheetFunctionSingleDoubleArgumentBase {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "SQRTPI"; } }
		public override int Code { get { return 416; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue GetNumericResult(double argument) {
			// A negative input returns the number error because pi times it has no real square
			// root; zero passes through and gives 0.
			if (argument < 0d)
				return VariantValue.ErrorNumber;
			return Math.Sqrt(Pi.Value * argument);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// Unlike SINH and TAN, this parameter also accepts a reference.
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
}
