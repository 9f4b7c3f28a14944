/*
 * Implements IMSQRT. The base class supplies the single argument as a SpreadsheetComplex, and
 * Complex.Sqrt takes its principal square root.
 */
using System.Numerics;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionImSqrt : WorksheetComplexFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		public override string Name { get { return "IMSQRT"; } }
		public override int Code { get { return 400; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

		protected override VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			// Complex.Sqrt gives the principal root, so a negative real input becomes purely
			// imaginary: -4 gives 2i rather than -2i.
			Complex result = Complex.Sqrt(argument.Value);
			// The input's suffix is kept, and ToVariantValue converts the complex result back into
			// a worksheet value.
			SpreadsheetComplex spresult = new SpreadsheetComplex() { Value = result, Suffix = argument.Suffix };
			return spresult.ToVariantValue(context);

		}

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value)); 
			return result;
		}
	}
}
