namespace DevExpress.SyvoRia.Commands {
	#region ConditionalFormattingRuleValidatorBase
	/// <summary>
	/// Checks what the user typed for a rule. Validate returns false only when an error exists and
	/// the error handler answers Abort; no error or any other answer returns true.
	/// </summary>
	public abstract class ConditionalFormattingRuleValidatorBase {
		readonly DevExpress.SyvoRia.Model.Worksheet activeSheet;
		readonly DevExpress.SyvoRia.Model.IErrorHandler errorHandler;
		protected abstract bool ValidateRelativeRefs { get; }
		protected ConditionalFormattingRuleValidatorBase(DevExpress.SyvoRia.Model.Worksheet activeSheet, DevExpress.SyvoRia.Model.IErrorHandler errorHandler) {
			this.activeSheet = activeSheet;
			this.errorHandler = errorHandler;
		}
		protected DevExpress.SyvoRia.Model.WorkbookDataContext Context { get { return activeSheet.DataContext; } }
		public bool Validate() {
			return HandleError(ValidateCore());
		}
		protected abstract DevExpress.SyvoRia.Model.IModelErrorInfo ValidateCore();
		bool HandleError(DevExpress.SyvoRia.Model.IModelErrorInfo error) {
			if (error != null)
				if (errorHandler.HandleError(error) == DevExpress.SyvoRia.Model.ErrorHandlingResult.Abort)
					return false;
			return true;
		}
		protected DevExpress.SyvoRia.Model.IModelErrorInfo ValidateParsedExpression(DevExpress.SyvoRia.Model.ParsedExpression expression, DevExpress.SyvoRia.Model.VariantValue value, DevExpress.SyvoRia.Model.WorkbookDataContext context) {
			// An array result is reported with the same union-range error as a union reference.
			if (value.IsArray) {
				return new DevExpress.SyvoRia.Model.ModelErrorInfo(DevExpress.SyvoRia.Model.ModelErrorType.CondFmtUnionRange);
			}
			else {
				DevExpress.SyvoRia.Model.IModelErrorInfo error;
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
		DevExpress.SyvoRia.Model.IModelErrorInfo ValidateCellRangeValue(DevExpress.SyvoRia.Model.CellRangeBase rangeBase) {
			if (rangeBase.RangeType == DevExpress.SyvoRia.Model.CellRangeType.UnionRange) {
				return new DevExpress.SyvoRia.Model.ModelErrorInfo(DevExpress.SyvoRia.Model.ModelErrorType.CondFmtUnionRange);
			}
			DevExpress.SyvoRia.Model.CellRange range = (DevExpress.SyvoRia.Model.CellRange)rangeBase;
			// A reference that evaluates to more than one cell is refused; a single cell continues
			// to the workbook and relative-reference checks.
			if (range.CellCount > 1)
				return new DevExpress.SyvoRia.Model.ModelErrorInfo(DevExpress.SyvoRia.Model.ModelErrorType.CondFmtExpressionCantBeRange);
			return ValidateCellRangeCore(range);
		}
		DevExpress.SyvoRia.Model.IModelErrorInfo ValidateParsedExpression(DevExpress.SyvoRia.Model.ParsedExpression expression, DevExpress.SyvoRia.Model.WorkbookDataContext context) {
			// Walks the parsed tokens from last to first and stops at the first union or bad
			// reference found.
			for (int i = expression.Count - 1; i >= 0; i--) {
				DevExpress.SyvoRia.Model.IParsedThing ptg = expression[i];
				DevExpress.SyvoRia.Model.ParsedThingUnion union = ptg as DevExpress.SyvoRia.Model.ParsedThingUnion;
				if (union != null)
					return new DevExpress.SyvoRia.Model.ModelErrorInfo(DevExpress.SyvoRia.Model.ModelErrorType.CondFmtUnionRange);
				DevExpress.SyvoRia.Model.ParsedThingRefBase refPtg = ptg as DevExpress.SyvoRia.Model.ParsedThingRefBase;
				if (refPtg != null) {
					// The reference is resolved against the context, the active cell pushed while
					// parsing, before it is checked.
					DevExpress.SyvoRia.Model.CellRange preEvaluatedRange = refPtg.PreEvaluateReference(context);
					DevExpress.SyvoRia.Model.IModelErrorInfo error = ValidateCellRangeCore(preEvaluatedRange);
					if (error != null)
						return error;
				}
			}
			return null;
		}
		DevExpress.SyvoRia.Model.IModelErrorInfo ValidateCellRangeCore(DevExpress.SyvoRia.Model.CellRange range) {
			// A range with no worksheet is taken as pointing outside this workbook.
			if (range.Worksheet == null) {
				return new DevExpress.SyvoRia.Model.ModelErrorInfo(DevExpress.SyvoRia.Model.ModelErrorType.CondFmtReferenceToExternalWorkbook);
			}
			if (ValidateRelativeRefs && range.IsRelative())
				return new DevExpress.SyvoRia.Model.ModelErrorInfo(DevExpress.SyvoRia.Model.ModelErrorType.CondFmtExpressionCantUseRelativeRefs);
			return null;
		}
		protected DevExpress.SyvoRia.Model.ParsedExpression CreateParsedExpression(string stringValue, DevExpress.SyvoRia.Model.WorkbookDataContext context) {
			DevExpress.SyvoRia.Model.ParsedExpression result = new DevExpress.SyvoRia.Model.ParsedExpression();
			// Relative references are parsed against the active cell of the selection; the finally
			// pops it even when parsing throws, keeping the context stack balanced.
			context.PushCurrentCell(activeSheet.Selection.ActiveCell);
			try {
				result = context.ParseExpression(stringValue, DevExpress.SyvoRia.Model.OperandDataType.Default, false);
			} finally {
				context.PopCurrentCell();
			}
			return result;
		}
		protected DevExpress.SyvoRia.Model.VariantValue ToNumeric(string stringValue, DevExpress.SyvoRia.Model.WorkbookDataContext context) {
			return DevExpress.SyvoRia.Model.VariantValue.ConvertStringToDoubleCore(stringValue, context, false);
		}
	}
	#endregion
}
