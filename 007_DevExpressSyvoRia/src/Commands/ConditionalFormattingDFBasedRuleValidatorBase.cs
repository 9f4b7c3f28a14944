namespace DevExpress.SyvoRia.Commands {
	#region ConditionalFormattingDFBasedRuleValidatorBase (abstract class)
	/// <summary>
	/// Base for validators of one typed string: an empty or null string gives EmptyValueErrorType,
	/// text starting with "=" is parsed and checked as a formula, and any other text passes.
	/// </summary>
	public abstract class ConditionalFormattingDFBasedRuleValidatorBase : ConditionalFormattingRuleValidatorBase {
		protected ConditionalFormattingDFBasedRuleValidatorBase(DevExpress.SyvoRia.Model.Worksheet activeSheet, DevExpress.SyvoRia.Model.IErrorHandler errorHandler)
			: base(activeSheet, errorHandler) {
		}
		protected abstract string StringValue { get; }
		protected abstract DevExpress.SyvoRia.Model.ModelErrorType EmptyValueErrorType { get; }
		protected virtual DevExpress.SyvoRia.Model.ModelErrorType InvalidExpressionErrorType { get { return DevExpress.SyvoRia.Model.ModelErrorType.CondFmtInvalidExpression; } }
		/// <summary>
		/// Relative references are allowed for every rule built on this base.
		/// </summary>
		protected override bool ValidateRelativeRefs { get { return false; } }
		protected override DevExpress.SyvoRia.Model.IModelErrorInfo ValidateCore() {
			return ValidateValue(StringValue, Context);
		}
		protected DevExpress.SyvoRia.Model.IModelErrorInfo ValidateValue(string stringValue, DevExpress.SyvoRia.Model.WorkbookDataContext context) {
			if (string.IsNullOrEmpty(stringValue)) {
				return new DevExpress.SyvoRia.Model.ModelErrorInfo(EmptyValueErrorType);
			}
			return ValidateValueCore(stringValue, context);
		}
		protected virtual DevExpress.SyvoRia.Model.IModelErrorInfo ValidateValueCore(string stringValue, DevExpress.SyvoRia.Model.WorkbookDataContext context) {
			// A lone "=" is not parsed and is accepted like plain text.
			if (stringValue.StartsWith("=", System.StringComparison.Ordinal) && stringValue.Length > 1) {
				DevExpress.SyvoRia.Model.ParsedExpression expression = CreateParsedExpression(stringValue, context);
				// A null expression means parsing failed, which is reported with
				// InvalidExpressionErrorType.
				if (expression == null) {
					return new DevExpress.SyvoRia.Model.ModelErrorInfo(InvalidExpressionErrorType);
				}
				DevExpress.SyvoRia.Model.VariantValue value = EvaluateExpression(expression, context);
				return ValidateParsedExpression(expression, value, context);
			}
			return null;
		}
		protected virtual DevExpress.SyvoRia.Model.VariantValue EvaluateExpression(DevExpress.SyvoRia.Model.ParsedExpression expression, DevExpress.SyvoRia.Model.WorkbookDataContext context) {
			return expression.Evaluate(context);
		}
	}
	#endregion
}
