/*
 * Implements CSC as 1 / Math.Sin of one numeric argument, screening out exact multiples of Math.PI
 * and very large magnitudes before dividing.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionCsc : WorksheetFunctionSingleDoubleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "CSC"; } }
		public override int Code { get { return 16413; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue GetNumericResult(double argument) {
			// The floating-point remainder test catches 0 and any double that divides evenly by
			// Math.PI, such as Math.PI itself; these return division by zero.
			if (argument % Math.PI == 0)
				return VariantValue.ErrorDivisionByZero;
			else if (Math.Abs(argument) >= 1.34217728E+08) {
				return VariantValue.ErrorNumber;
			}
			else
				return 1d / Math.Sin(argument);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
	}
}
