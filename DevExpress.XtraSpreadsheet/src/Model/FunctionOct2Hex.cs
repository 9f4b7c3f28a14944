/*
 * OCT2HEX. It shares the conversion logic of OCT2BIN through the base class. The octal input is
 * read through OctToDecTranslationTable with BaseFrom 8, and the result is written in base 16.
 */
using System.Collections.Generic;

using System.Numerics;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionOct2Hex : WorksheetDoubleArgumentNotationFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		public override string Name { get { return "OCT2HEX"; } }
		public override int Code { get { return 391; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }

		/// <summary>
		/// This is the same octal digit table as OCT2BIN; only the target base differs.
		/// </summary>
		protected override Dictionary<char, byte> ToDecTranslationTable { get { return OctToDecTranslationTable; } }

		protected override byte BaseFrom { get { return 8; } }
		protected override byte BaseTo { get { return 16; } }

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			// The second argument is optional and can be a reference or a value.
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}
}
