/*
 * Implements SEC as 1 / Math.Cos of one numeric argument, with checks for odd multiples of half pi
 * and for very large magnitudes.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionSec : WorksheetFunctionSingleDoubleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "SEC"; } }
		public override int Code { get { return 16419; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue GetNumericResult(double argument) {
			// Dividing by Math.PI / 2 and taking the remainder modulo 2 gives an absolute value of
			// 1 only for exact odd multiples of that quotient; these return division by zero.
			if (Math.Abs(argument / (Math.PI / 2) % 2) == 1)
				return VariantValue.ErrorDivisionByZero;
			else if (Math.Abs(argument) >= 1.34217728E+08) {
				return VariantValue.ErrorNumber;
			}
			else
				return 1d / Math.Cos(argument);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
	}
}
