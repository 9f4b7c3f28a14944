/*
 * Implements TRIM: the argument is converted to text, spaces, carriage returns and line feeds are
 * stripped from both ends, and each run of inner spaces is collapsed to a single space. An error
 * from the argument or from the conversion is returned unchanged.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionTrim : WorksheetFunctionTextArgumentBase {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static char[] trimChars = new [] { ' ', '\x0D', '\x0A' };
		#endregion
		#region Properties
		public override string Name { get { return "TRIM"; } }
		public override int Code { get { return 118; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue arg = arguments[0];
			if (arg.IsError)
				return arg;
			VariantValue text = GetText(context, arg);
			if (text.IsError)
				return text;
			return RemoveRedundantSpaces(text.GetTextValue(context.StringTable));
		}
		protected internal virtual string RemoveRedundantSpaces(string text) {
			// Only the ends lose CR and LF; inner line breaks and tabs are left as they are.
			text = text.Trim(trimChars);
			int previousLength = text.Length;
			// Each Replace pass only roughly halves a long run, so the loop repeats until the
			// length stops shrinking; for example, five spaces become three, then two, then one.
			while (true) {
				text = text.Replace("  ", " ");
				if (text.Length == previousLength)
					break;
				previousLength = text.Length;
			}
			return text;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
}
