/*
 * Implements MUNIT, which turns one numeric argument into an n-by-n identity matrix returned as an
 * array value.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionMUnit : WorksheetFunctionSingleDoubleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "MUNIT"; } }
		public override int Code { get { return 16418; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Array; } }

		protected override VariantValue GetNumericResult(double argument) {
			// The cast truncates toward zero, so 2.9 becomes 2 and 0.5 becomes 0; anything below 1
			// returns the invalid-value error.
			int n = (int)argument;
			if (n < 1) {
				return VariantValue.ErrorInvalidValueInFunction;
			}
			VariantArray array = VariantArray.Create(n, n);
			for (int i = 0; i < n; i++) {
				for (int j = 0; j < n; j++) {
					array.SetValue(i, j, 0);
				}
			}
			// After every cell is set to 0, the diagonal is set to 1; for n = 3 the rows are
			// {1,0,0}, {0,1,0}, {0,0,1}.
			for (int i = 0; i < n; i++) {
				array.SetValue(i, i, 1);
			}
			return VariantValue.FromArray(array);
		}

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
	}
}
