/*
 * Implements the spreadsheet CODE function: it turns its single argument into text and returns, as
 * a number, the first byte that the text's first character encodes to. Errors in the argument or
 * in its conversion to text are returned unchanged. Empty text, or a character that encodes to no
 * bytes, gives an invalid-value error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.History;
using IDocumentModel = DevExpress.XtraSpreadsheet.Model.DocumentModel;

namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office.PInvoke;
	using DevExpress.Office.Utils;
	using DevExpress.Utils;
	using DevExpress.Utils.Serializing;
	using DevExpress.XtraPrinting.Native;
	using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

	#region FunctionCode
	public class FunctionCode : WorksheetFunctionTextArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
		public override string Name { get { return "CODE"; } }
		public override int Code { get { return 121; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue sourceInfoValue = arguments[0];
			if (sourceInfoValue.IsError)
				return sourceInfoValue;
			VariantValue formatTextValue = GetText(context, sourceInfoValue);
			if (formatTextValue.IsError)
				return formatTextValue;
			string s = formatTextValue.GetTextValue(context.StringTable);
			if (String.IsNullOrEmpty(s))
				return VariantValue.ErrorInvalidValueInFunction;
			// Only the first character is encoded, so "Abc" and "A" give the same result.
			string c = new string(s[0], 1);
			// The default encoding is cloned before its fallbacks are set, because a shared
			// Encoding instance is read-only and its fallbacks cannot be changed in place.
			Encoding ansiEncoding = DXEncoding.Default.Clone() as Encoding;
			// With replacement fallbacks, a character the encoding cannot represent becomes "?"
			// instead of throwing, so its result is the byte for "?".
			ansiEncoding.EncoderFallback = EncoderFallback.ReplacementFallback;
			ansiEncoding.DecoderFallback = DecoderFallback.ReplacementFallback;
			byte[] bytes = ansiEncoding.GetBytes(c);
			if (bytes.Length == 0)
				return VariantValue.ErrorInvalidValueInFunction;
			// Only the first byte is returned, so a character that encodes to several bytes yields
			// its lead byte.
			return (double)bytes[0];
		}
	}
	#endregion
}
