/*
 * Implements COTH as 1 / Math.Tanh of a single numeric argument, with zero reported as a
 * division-by-zero error.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionCoth : WorksheetFunctionSingleDoubleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "COTH"; } }
		public override int Code { get { return 16412; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue GetNumericResult(double argument) {
			if (argument == 0)
				return VariantValue.ErrorDivisionByZero;
			// Tanh tends to ±1 for large magnitudes, so large inputs give results near ±1 rather
			// than an error; for example 1 gives about 1.313.
			return 1d / Math.Tanh(argument);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
	}
}
