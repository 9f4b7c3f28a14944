/*
 * Shared validation for rule values that may be plain text or a formula. An empty value yields the
 * subclass's EmptyValueErrorType. Text that starts with "=" and is longer than one character is
 * parsed at the active cell, evaluated, and its result checked by the base class for unions,
 * multi-cell ranges and external references. Any other text passes. Subclasses supply the value
 * and the error type, or override ValidateValueCore to replace the per-value check entirely.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ConditionalFormattingDFBasedRuleValidatorBase (abstract class)
	public abstract class ConditionalFormattingDFBasedRuleValidatorBase : ConditionalFormattingRuleValidatorBase {
		protected ConditionalFormattingDFBasedRuleValidatorBase(DevExpress.XtraSpreadsheet.Model.Worksheet activeSheet, DevExpress.XtraSpreadsheet.Model.IErrorHandler errorHandler)
			: base(activeSheet, errorHandler) {
		}
		protected abstract string StringValue { get; }
		protected abstract DevExpress.XtraSpreadsheet.Model.ModelErrorType EmptyValueErrorType { get; }
		protected virtual DevExpress.XtraSpreadsheet.Model.ModelErrorType InvalidExpressionErrorType { get { return DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtInvalidExpression; } }
		/// <summary>
		/// Returning false makes ValidateCellRangeCore skip the relative-reference error, so these
		/// rules may use relative references.
		/// </summary>
		protected override bool ValidateRelativeRefs { get { return false; } }
		protected override DevExpress.XtraSpreadsheet.Model.IModelErrorInfo ValidateCore() {
			return ValidateValue(StringValue, Context);
		}
		protected DevExpress.XtraSpreadsheet.Model.IModelErrorInfo ValidateValue(string stringValue, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context) {
			if (string.IsNullOrEmpty(stringValue)) {
				return new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(EmptyValueErrorType);
			}
			return ValidateValueCore(stringValue, context);
		}
		protected virtual DevExpress.XtraSpreadsheet.Model.IModelErrorInfo ValidateValueCore(string stringValue, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context) {
			// A lone "=" is not treated as a formula and passes with null. For example, "=A1" is
			// parsed and evaluated, while "5" passes unchanged.
			if (stringValue.StartsWith("=", System.StringComparison.Ordinal) && stringValue.Length > 1) {
				DevExpress.XtraSpreadsheet.Model.ParsedExpression expression = CreateParsedExpression(stringValue, context);
				// A null result from the parser is reported with InvalidExpressionErrorType
				// instead of being evaluated.
				if (expression == null) {
					return new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(InvalidExpressionErrorType);
				}
				DevExpress.XtraSpreadsheet.Model.VariantValue value = EvaluateExpression(expression, context);
				return ValidateParsedExpression(expression, value, context);
			}
			return null;
		}
		/// <summary>
		/// Virtual, so a subclass can change how the parsed formula is evaluated before its result
		/// is checked.
		/// </summary>
		protected virtual DevExpress.XtraSpreadsheet.Model.VariantValue EvaluateExpression(DevExpress.XtraSpreadsheet.Model.ParsedExpression expression, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context) {
			return expression.Evaluate(context);
		}
	}
	#endregion
}
