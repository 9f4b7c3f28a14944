namespace DevExpress.SyvoRia.Commands {
	#region ConditionalFormattingFormulaRuleValidator
	public class ConditionalFormattingFormulaRuleValidator : ConditionalFormattingDFBasedRuleValidatorBase {
		readonly ICFUnvalidatedFormula formula;
		public ConditionalFormattingFormulaRuleValidator(ICFUnvalidatedFormula formula, DevExpress.SyvoRia.Model.Worksheet activeSheet, DevExpress.SyvoRia.Model.IErrorHandler errorHandler)
			: base(activeSheet, errorHandler) {
			DevExpress.Utils.Guard.ArgumentNotNull(formula, "formula");
			this.formula = formula;
		}
		protected override string StringValue { get { return formula.Value; } }
		protected override DevExpress.SyvoRia.Model.ModelErrorType EmptyValueErrorType { get { return DevExpress.SyvoRia.Model.ModelErrorType.CondFmtInvalidFormula; } }
		protected override DevExpress.SyvoRia.Model.ModelErrorType InvalidExpressionErrorType { get { return DevExpress.SyvoRia.Model.ModelErrorType.InvalidFormula; } }
		protected override DevExpress.SyvoRia.Model.VariantValue EvaluateExpression(DevExpress.SyvoRia.Model.ParsedExpression expression, DevExpress.SyvoRia.Model.WorkbookDataContext context) {
			DevExpress.SyvoRia.Model.VariantValue value = base.EvaluateExpression(expression, context);
			// A non-boolean result is converted to boolean only when the formula calls a function;
			// a formula with no function call keeps its raw value.
			if (!value.IsBoolean) {
				bool hasFunction = expression.Exists(ptg => ptg is DevExpress.SyvoRia.Model.ParsedThingFunc);
				if(hasFunction)
					value = value.ToBoolean(context);
			}
			return value;
		}
	}
	#endregion
}
