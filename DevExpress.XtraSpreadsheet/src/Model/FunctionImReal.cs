/*
 * Implements IMREAL. The base class hands GetNumericResult the single argument already converted
 * to a SpreadsheetComplex, and only its real part is returned.
 */
using System.Numerics;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionImReal : WorksheetComplexFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		public override string Name { get { return "IMREAL"; } }
		public override int Code { get { return 410; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

		protected override VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			// Returns a plain double rather than going through ToVariantValue, so the suffix is
			// dropped; for example, 3+4i gives 3.
			return argument.Value.Real;
		}

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// The one parameter accepts either a cell reference or a direct value.
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value)); 
			return result;
		}
	}
}
