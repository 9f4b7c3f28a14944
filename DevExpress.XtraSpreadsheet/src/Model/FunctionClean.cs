/*
 * Implements CLEAN: the single argument is converted to text and every character below code 32 is
 * removed. An error in the argument, or one produced by the text conversion, is returned unchanged
 * before any filtering.
 */
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionClean : WorksheetFunctionTextArgumentBase {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "CLEAN"; } }
		public override int Code { get { return 162; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context) {
			VariantValue arg = arguments[0];
			// Returning here keeps an error argument from reaching GetText.
			if (arg.IsError)
				return arg;
			VariantValue text = GetText(context, arg);
			if (text.IsError)
				return text;
			return FilterNonPrintableChars(text.GetTextValue(context.StringTable));
		}
		protected internal virtual string FilterNonPrintableChars(string text) {
			int length = text.Length;
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < length; i++) {
				// Only control characters 0–31 are dropped; DEL (127) and other non-printing
				// characters above 31 are kept, so "a", tab, "b", line feed becomes "ab".
				if (text[i] >= (char)32)
					builder.Append(text[i]);
			}
			return builder.ToString();
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
}
