/*
 * Base for conditional-formatting rule validators. Validate runs the subclass's ValidateCore and
 * passes any error to the error handler, returning false only when the handler answers Abort.
 * Helpers parse formula text relative to the sheet's active cell. Other helpers check an evaluated
 * result, or the parsed tokens, for unions, multi-cell ranges, references outside the workbook
 * and, when ValidateRelativeRefs is true, relative references.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ConditionalFormattingRuleValidatorBase
	public abstract class ConditionalFormattingRuleValidatorBase {
		readonly DevExpress.XtraSpreadsheet.Model.Worksheet activeSheet;
		readonly DevExpress.XtraSpreadsheet.Model.IErrorHandler errorHandler;
		/// <summary>
		/// When true, ValidateCellRangeCore rejects ranges for which IsRelative() is true.
		/// </summary>
		protected abstract bool ValidateRelativeRefs { get; }
		protected ConditionalFormattingRuleValidatorBase(DevExpress.XtraSpreadsheet.Model.Worksheet activeSheet, DevExpress.XtraSpreadsheet.Model.IErrorHandler errorHandler) {
			this.activeSheet = activeSheet;
			this.errorHandler = errorHandler;
		}
		/// <summary>
		/// Read from the active sheet on each access rather than stored.
		/// </summary>
		protected DevExpress.XtraSpreadsheet.Model.WorkbookDataContext Context { get { return activeSheet.DataContext; } }
		public bool Validate() {
			return HandleError(ValidateCore());
		}
		protected abstract DevExpress.XtraSpreadsheet.Model.IModelErrorInfo ValidateCore();
		/// <summary>
		/// No error gives true. An error that the handler does not answer with Abort also gives
		/// true.
		/// </summary>
		bool HandleError(DevExpress.XtraSpreadsheet.Model.IModelErrorInfo error) {
			if (error != null)
				if (errorHandler.HandleError(error) == DevExpress.XtraSpreadsheet.Model.ErrorHandlingResult.Abort)
					return false;
			return true;
		}
		/// <summary>
		/// Array results are rejected with the union error. A range result is checked as a range,
		/// and any other value is checked by walking the parsed tokens.
		/// </summary>
		protected DevExpress.XtraSpreadsheet.Model.IModelErrorInfo ValidateParsedExpression(DevExpress.XtraSpreadsheet.Model.ParsedExpression expression, DevExpress.XtraSpreadsheet.Model.VariantValue value, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context) {
			if (value.IsArray) {
				return new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtUnionRange);
			}
			else {
				DevExpress.XtraSpreadsheet.Model.IModelErrorInfo error;
				if (value.IsCellRange) {
					error = ValidateCellRangeValue(value.CellRangeValue);
					if (error != null)
						return error;
				}
				else {
					error = ValidateParsedExpression(expression, context);
					if (error != null)
						return error;
				}
			}
			return null;
		}
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo ValidateCellRangeValue(DevExpress.XtraSpreadsheet.Model.CellRangeBase rangeBase) {
			// Unions are rejected first, so only a non-union range reaches the cast to CellRange.
			if (rangeBase.RangeType == DevExpress.XtraSpreadsheet.Model.CellRangeType.UnionRange) {
				return new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtUnionRange);
			}
			DevExpress.XtraSpreadsheet.Model.CellRange range = (DevExpress.XtraSpreadsheet.Model.CellRange)rangeBase;
			// For example, A1 has one cell and goes on to the worksheet and relative-reference
			// checks, while A1:B2 has 4 cells and is rejected.
			if (range.CellCount > 1)
				return new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtExpressionCantBeRange);
			return ValidateCellRangeCore(range);
		}
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo ValidateParsedExpression(DevExpress.XtraSpreadsheet.Model.ParsedExpression expression, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context) {
			// Tokens are scanned from last to first, returning at the first union token or the
			// first reference that fails.
			for (int i = expression.Count - 1; i >= 0; i--) {
				DevExpress.XtraSpreadsheet.Model.IParsedThing ptg = expression[i];
				DevExpress.XtraSpreadsheet.Model.ParsedThingUnion union = ptg as DevExpress.XtraSpreadsheet.Model.ParsedThingUnion;
				if (union != null)
					return new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtUnionRange);
				DevExpress.XtraSpreadsheet.Model.ParsedThingRefBase refPtg = ptg as DevExpress.XtraSpreadsheet.Model.ParsedThingRefBase;
				if (refPtg != null) {
					// Each reference is resolved against the context to a concrete range before it
					// is checked.
					DevExpress.XtraSpreadsheet.Model.CellRange preEvaluatedRange = refPtg.PreEvaluateReference(context);
					DevExpress.XtraSpreadsheet.Model.IModelErrorInfo error = ValidateCellRangeCore(preEvaluatedRange);
					if (error != null)
						return error;
				}
			}
			return null;
		}
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo ValidateCellRangeCore(DevExpress.XtraSpreadsheet.Model.CellRange range) {
			// A range with no worksheet is reported as a reference to an external workbook.
			if (range.Worksheet == null) {
				return new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtReferenceToExternalWorkbook);
			}
			if (ValidateRelativeRefs && range.IsRelative())
				return new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtExpressionCantUseRelativeRefs);
			return null;
		}
		protected DevExpress.XtraSpreadsheet.Model.ParsedExpression CreateParsedExpression(string stringValue, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context) {
			DevExpress.XtraSpreadsheet.Model.ParsedExpression result = new DevExpress.XtraSpreadsheet.Model.ParsedExpression();
			// The active cell is pushed as the current cell so that references in the formula are
			// parsed relative to it. The finally block pops it even if parsing throws, keeping the
			// context's cell stack balanced.
			context.PushCurrentCell(activeSheet.Selection.ActiveCell);
			try {
				result = context.ParseExpression(stringValue, DevExpress.XtraSpreadsheet.Model.OperandDataType.Default, false);
			} finally {
				context.PopCurrentCell();
			}
			return result;
		}
		protected DevExpress.XtraSpreadsheet.Model.VariantValue ToNumeric(string stringValue, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context) {
			// Callers treat a non-numeric result as a failed conversion, as the rank validator
			// does.
			return DevExpress.XtraSpreadsheet.Model.VariantValue.ConvertStringToDoubleCore(stringValue, context, false);
		}
	}
	#endregion
}
