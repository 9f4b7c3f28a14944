/*
 * Builds conditional-formatting rule objects and sets their value formulas from user text. Every
 * value string goes through ParseExpression: a literal (text without a leading "=", or a lone "=")
 * becomes one constant token, and an "="-prefixed formula is parsed relative to the top-left cell
 * of the target range. Most factories and setters come in two overloads. The one taking an
 * IErrorHandler also runs ConditionalFormattingFormulaInspector on the parsed result and returns
 * null, or leaves the old value in place, when the handler answers Abort; the other overload does
 * no checks. Only ExpressionIsTrue rules are parsed as boolean formulas, expecting a Reference
 * operand type.
 */
using System;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Layout;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FormulaConditionalFormattingFactory
	public static class FormulaConditionalFormattingFactory {
		#region GetAverage
		public static AverageFormulaConditionalFormatting GetAverage(Worksheet sheet, CellRangeBase range, ConditionalFormattingAverageCondition condition, int stdDev) {
			return new AverageFormulaConditionalFormatting(sheet, range, condition, stdDev);
		}
		#endregion
		#region GetExpression       			
		public static ExpressionFormulaConditionalFormatting GetExpression(Worksheet sheet, CellRangeBase range, ConditionalFormattingExpressionCondition condition, string value, IErrorHandler errorHandler) {
			// Only the ExpressionIsTrue condition parses its text as a boolean formula; every
			// other expression condition parses it as a plain value.
			bool booleanFormula = condition == ConditionalFormattingExpressionCondition.ExpressionIsTrue;
			ParsedExpression expression = ParseExpressionWithChecks(sheet, range, value, booleanFormula, errorHandler);
			// A null here means either empty input or an Abort answer from the handler, so no rule
			// is created.
			if (expression == null)
				return null;
			return new ExpressionFormulaConditionalFormatting(sheet, range, condition, expression);
		}
		/// <summary>
		/// Unchecked overload: empty text gives a rule whose expression is null, not a null rule.
		/// </summary>
		public static ExpressionFormulaConditionalFormatting GetExpression(Worksheet sheet, CellRangeBase range, ConditionalFormattingExpressionCondition condition, string value) {
			bool booleanFormula = condition == ConditionalFormattingExpressionCondition.ExpressionIsTrue;
			ParsedExpression expression = ParseExpression(sheet, range, value, booleanFormula);
			return new ExpressionFormulaConditionalFormatting(sheet, range, condition, expression);
		}
		#endregion
		#region GetRange
		public static RangeFormulaConditionalFormatting GetRange(Worksheet sheet, CellRangeBase range, ConditionalFormattingRangeCondition condition, string value, string value2, IErrorHandler errorHandler) {
			// The two bounds are parsed and checked in order; if the first is aborted, the second
			// is never parsed or reported.
			ParsedExpression expression = ParseExpressionWithChecks(sheet, range, value, false, errorHandler);
			if (expression == null)
				return null;
			ParsedExpression expression2 = ParseExpressionWithChecks(sheet, range, value2, false, errorHandler);
			if (expression2 == null)
				return null;
			return new RangeFormulaConditionalFormatting(sheet, range, condition, expression, expression2);
		}
		public static RangeFormulaConditionalFormatting GetRange(Worksheet sheet, CellRangeBase range, ConditionalFormattingRangeCondition condition, string value, string value2) {
			ParsedExpression expression = ParseExpression(sheet, range, value, false);
			ParsedExpression expression2 = ParseExpression(sheet, range, value2, false);
			return new RangeFormulaConditionalFormatting(sheet, range, condition, expression, expression2);
		}
		#endregion
		#region GetRank
		public static RankFormulaConditionalFormatting GetRank(Worksheet sheet, CellRangeBase range, ConditionalFormattingRankCondition condition, int rank, IErrorHandler errorHandler) {
			// Ranks outside 1..1000 are reported, for example 0 or 1001 raises CondFmtRank. The
			// rule is still created with that rank unless the handler answers Abort.
			if (rank < 1 || rank > 1000) {
				if (errorHandler.HandleError(new ModelErrorInfo(ModelErrorType.CondFmtRank)) == ErrorHandlingResult.Abort)
					return null;
			}
			return new RankFormulaConditionalFormatting(sheet, range, condition, rank);
		}
		/// <summary>
		/// Creates the rule with the given rank and no range check.
		/// </summary>
		public static RankFormulaConditionalFormatting GetRank(Worksheet sheet, CellRangeBase range, ConditionalFormattingRankCondition condition, int rank) {
			return new RankFormulaConditionalFormatting(sheet, range, condition, rank);
		}
		#endregion
		#region GetSpecial
		public static SpecialFormulaConditionalFormatting GetSpecial(Worksheet sheet, CellRangeBase range, ConditionalFormattingSpecialCondition condition) {
			return new SpecialFormulaConditionalFormatting(sheet, range, condition);
		}
		#endregion
		#region GetText
		public static TextFormulaConditionalFormatting GetText(Worksheet sheet, CellRangeBase range, ConditionalFormattingTextCondition condition, string value, IErrorHandler errorHandler) {
			ParsedExpression expression = ParseExpressionWithChecks(sheet, range, value, false, errorHandler);
			if (expression == null)
				return null;
			return new TextFormulaConditionalFormatting(sheet, range, condition, expression);
		}
		public static TextFormulaConditionalFormatting GetText(Worksheet sheet, CellRangeBase range, ConditionalFormattingTextCondition condition, string value) {
			ParsedExpression expression = ParseExpression(sheet, range, value, false);
			return new TextFormulaConditionalFormatting(sheet, range, condition, expression);
		}
		#endregion
		#region GetTime
		public static TimePeriodFormulaConditionalFormatting GetTime(Worksheet sheet, CellRangeBase range, ConditionalFormattingTimePeriod condition) {
			return new TimePeriodFormulaConditionalFormatting(sheet, range, condition);
		}
		#endregion
		#region SetValue
		public static void SetValue(ValueBasedFormulaConditionalFormatting conditionalFormatting, string value, IErrorHandler errorHandler) {
			// Boolean parsing applies only to expression rules with ExpressionIsTrue, matching the
			// choice GetExpression makes.
			bool booleanFormula = IsBooleanFormulaCF(conditionalFormatting);
			ParsedExpression expression = ParseExpressionWithChecks(conditionalFormatting.Sheet, conditionalFormatting.CellRange, value, booleanFormula, errorHandler);
			// On Abort the current ValueExpression stays as it is and no assignment is made.
			if (expression == null)
				return;
			conditionalFormatting.ValueExpression = expression;
		}
		public static void SetValue(ValueBasedFormulaConditionalFormatting conditionalFormatting, string value) {
			bool booleanFormula = IsBooleanFormulaCF(conditionalFormatting);
			conditionalFormatting.ValueExpression = ParseExpression(conditionalFormatting.Sheet, conditionalFormatting.CellRange, value, booleanFormula);
		}
		static bool IsBooleanFormulaCF(ValueBasedFormulaConditionalFormatting cf) {
			ExpressionFormulaConditionalFormatting expressionCF = cf as ExpressionFormulaConditionalFormatting;
			return expressionCF != null && expressionCF.Condition == ConditionalFormattingExpressionCondition.ExpressionIsTrue;
		}
		#endregion
		#region SetValue2
		public static void SetValue2(RangeValueBasedFormulaConditionalFormatting conditionalFormatting, string value, IErrorHandler errorHandler) {
			ParsedExpression expression = ParseExpressionWithChecks(conditionalFormatting.Sheet, conditionalFormatting.CellRange, value, false, errorHandler);
			if (expression == null)
				return;
			conditionalFormatting.Value2Expression = expression;
		}
		public static void SetValue2(RangeValueBasedFormulaConditionalFormatting conditionalFormatting, string value) {
			conditionalFormatting.Value2Expression = ParseExpression(conditionalFormatting.Sheet, conditionalFormatting.CellRange, value, false);
		}
		#endregion
		#region ParseExpressionWithChecks
		/// <summary>
		/// The inspector's result always goes to the handler; only an Abort answer discards the
		/// parsed expression.
		/// </summary>
		static ParsedExpression ParseExpressionWithChecks(Worksheet sheet, CellRangeBase range, string value, bool booleanFormula, IErrorHandler errorHandler) {
			ParsedExpression expression = ParseExpression(sheet, range, value, booleanFormula);
			ConditionalFormattingFormulaInspector inspector = new ConditionalFormattingFormulaInspector();
			IModelErrorInfo checkResult = inspector.Process(expression, true);
			if (errorHandler.HandleError(checkResult) == ErrorHandlingResult.Abort)
				return null;
			return expression;
		}
		public static ParsedExpression ParseExpression(Worksheet sheet, CellRangeBase range, string value, bool booleanFormula) {
			// Null or empty text yields no expression at all.
			if (String.IsNullOrEmpty(value))
				return null;
			ParsedExpression expression = null;
			WorkbookDataContext context = sheet.DataContext;
			// A lone "=" or text with no leading "=" is a literal: CellValueFormatter converts it
			// to a typed value, which is stored as the single constant token of the expression.
			if (value == "=" || value[0] != '=') {
				expression = new ParsedExpression();
				VariantValue val = CellValueFormatter.GetValueCore(value, context, false).Value;
				expression.Add(new ParsedThingVariantValue(val));
				return expression;
			}
			// Relative references resolve against the range's anchor, pushed as the current cell.
			// For range B2:D5 the anchor is B2. Shared-formula processing is switched on for the
			// duration of the parse.
			context.PushCurrentCell(GetCellRangeAnchor(range));
			context.PushSharedFormulaProcessing(true);
			// The finally block pops both settings in reverse order, so the context stack is
			// restored even if parsing throws.
			try {
				// Boolean formulas are parsed expecting a Reference result; all others expect a
				// Value.
				return expression = context.ParseExpression(value, booleanFormula ? OperandDataType.Reference : OperandDataType.Value, false);
			}
			finally {
				context.PopSharedFormulaProcessing();
				context.PopCurrentCell();
			}
		}
		public static CellPosition GetCellRangeAnchor(CellRangeBase range) {
			// With no range, the anchor falls back to position (0, 0).
			if (range == null)
				return new CellPosition(0, 0); 
			return range.TopLeft;
		}
		#endregion
	}
	#endregion
}
