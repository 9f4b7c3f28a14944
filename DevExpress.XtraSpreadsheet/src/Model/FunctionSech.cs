/*
 * Implements SECH as 1 / Math.Cosh of a single numeric argument, with no error cases of its own.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionSech : WorksheetFunctionSingleDoubleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "SECH"; } }
		public override int Code { get { return 16420; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue GetNumericResult(double argument) {
			// Cosh is at least 1, so results lie in (0, 1]: 0 gives 1, and large magnitudes
			// overflow Cosh to infinity and yield 0.
			return (VariantValue)(1d / Math.Cosh(argument));
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
	}
}
