/*
 * Checks the formula text of a conditional formatting rule through the shared base flow: empty
 * text reports CondFmtInvalidFormula, text starting with "=" that fails to parse reports
 * InvalidFormula, and a parsed formula is evaluated by the override below before the base checks
 * its result and references.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ConditionalFormattingFormulaRuleValidator
	public class ConditionalFormattingFormulaRuleValidator : ConditionalFormattingDFBasedRuleValidatorBase {
		readonly ICFUnvalidatedFormula formula;
		public ConditionalFormattingFormulaRuleValidator(ICFUnvalidatedFormula formula, DevExpress.XtraSpreadsheet.Model.Worksheet activeSheet, DevExpress.XtraSpreadsheet.Model.IErrorHandler errorHandler)
			: base(activeSheet, errorHandler) {
			DevExpress.Utils.Guard.ArgumentNotNull(formula, "formula");
			this.formula = formula;
		}
		protected override string StringValue { get { return formula.Value; } }
		protected override DevExpress.XtraSpreadsheet.Model.ModelErrorType EmptyValueErrorType { get { return DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtInvalidFormula; } }
		/// <summary>
		/// Replaces the base default, so a formula that fails to parse reports InvalidFormula
		/// instead of CondFmtInvalidExpression.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.ModelErrorType InvalidExpressionErrorType { get { return DevExpress.XtraSpreadsheet.Model.ModelErrorType.InvalidFormula; } }
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue EvaluateExpression(DevExpress.XtraSpreadsheet.Model.ParsedExpression expression, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context) {
			DevExpress.XtraSpreadsheet.Model.VariantValue value = base.EvaluateExpression(expression, context);
			// A non-boolean result is converted to boolean only when the formula calls a function;
			// a formula with no function call keeps its raw value.
			if (!value.IsBoolean) {
				// Any function token in the parsed expression counts, so "=A1+SUM(B1)" is
				// converted to boolean as well as "=SUM(B1)".
				bool hasFunction = expression.Exists(ptg => ptg is DevExpress.XtraSpreadsheet.Model.ParsedThingFunc);
				if(hasFunction)
					value = value.ToBoolean(context);
			}
			return value;
		}
	}
	#endregion
}
