/*
 * OCT2DEC. The base class first turns the argument into text and reports any error. The text is
 * then read as base 8 with the octal digit table.
 */
using System.Numerics;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionOct2Dec : WorksheetSingleArgumentNotationFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		public override string Name { get { return "OCT2DEC"; } }
		public override int Code { get { return 392; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }

		protected override VariantValue EvaluateArguments(string value) {
			// Octal uses radix 8 and the octal digit table. Both must agree, because the table
			// decides which characters are accepted.
			return ConvertToDec(value, 8, OctToDecTranslationTable);
		}

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
}
