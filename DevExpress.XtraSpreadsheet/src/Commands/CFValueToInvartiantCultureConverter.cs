/*
 * Converts a conditional formatting value typed in the user's culture into invariant-culture text.
 * A value counts as a formula when its type is Formula or it starts with '='. Formulas are parsed
 * relative to the active cell and rebuilt under the invariant culture. A value that is not a
 * formula, or that parses to null, goes down the numeric path instead. That path reformats numbers
 * and wraps other text as a quoted string formula.
 */
using System;
using System.Globalization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	public static class CFValueToInvartiantCultureConverter {
		public static string Convert(string value, ConditionalFormattingValueObjectType valueType, Worksheet activeSheet) {
			WorkbookDataContext context = activeSheet.DataContext;
			bool isFormula = valueType == ConditionalFormattingValueObjectType.Formula || value.StartsWith("=", StringComparison.Ordinal);
			if (isFormula) {
				CellPosition activeCell = activeSheet.Selection.ActiveCell;
				ParsedExpression parsedExpression = CreateParsedExpression(value, context, activeCell);
				// A null parse result is not an error; it falls through to ConvertNumeric.
				if (parsedExpression != null)
					return BuildExpressionString(parsedExpression, context, activeCell);
			}
			return ConvertNumeric(value, activeSheet.DataContext);
		}
		public static ParsedExpression CreateParsedExpression(string value, WorkbookDataContext context, CellPosition activeCell) {
			ParsedExpression result = new ParsedExpression();
			// Pushing the active cell makes relative references resolve against it. The finally
			// pops it even if parsing throws.
			context.PushCurrentCell(activeCell);
			try {
				return context.ParseExpression(value, OperandDataType.Default, false);
			}
			finally {
				context.PopCurrentCell();
			}
		}
		static string BuildExpressionString(ParsedExpression expression, WorkbookDataContext context, CellPosition activeCell) {
			// The culture and the cell are pushed in this order and popped in reverse, keeping
			// both context stacks balanced.
			context.PushCulture(CultureInfo.InvariantCulture);
			context.PushCurrentCell(activeCell);
			try {
				return "=" + expression.BuildExpressionString(context);
			}
			finally {
				context.PopCurrentCell();
				context.PopCulture();
			}
		}
		static string ConvertNumeric(string value, WorkbookDataContext context) {
			VariantValue styleValue = VariantValue.ConvertStringToDoubleCore(value, context, false);
			// Text that does not read as a number becomes a string-literal formula, e.g. abc
			// becomes ="abc".
			if (!styleValue.IsNumeric)
				return "=\"" + value + "\"";
			// The number was read with the context's current culture and is written under the
			// invariant culture. For example, 1,5 typed in a comma-decimal culture comes out as
			// 1.5.
			context.PushCulture(CultureInfo.InvariantCulture);
			try {
				VariantValue result = styleValue.ToText(context);
				return result.InlineTextValue;
			}
			finally {
				context.PopCulture();
			}
		}
	}
}
