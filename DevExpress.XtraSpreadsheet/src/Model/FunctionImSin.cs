/*
 * Implements IMSIN. The base class supplies the single argument as a SpreadsheetComplex, its
 * complex sine is computed with System.Numerics, and the result is converted back into a worksheet
 * value.
 */
using System.Numerics;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionImSin : WorksheetComplexFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		public override string Name { get { return "IMSIN"; } }
		public override int Code { get { return 404; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

		protected override VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			Complex result = Complex.Sin(argument.Value);
			// The input's suffix is copied to the result, so a j-suffixed argument gives a
			// j-suffixed answer; ToVariantValue then converts the complex number into the value
			// returned to the cell.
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
