/*
 * Validates the one or two values of a conditional-formatting cell-value rule. Each value goes
 * through the inherited empty, formula-parse and reference checks, and the first error found is
 * returned.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ConditionalFormattingCellValueRuleValidator
	public class ConditionalFormattingCellValueRuleValidator : ConditionalFormattingDFBasedRuleValidatorBase {
		readonly ICFUnvalidatedCellValues values;
		public ConditionalFormattingCellValueRuleValidator(ICFUnvalidatedCellValues values, DevExpress.XtraSpreadsheet.Model.Worksheet activeSheet, DevExpress.XtraSpreadsheet.Model.IErrorHandler errorHandler)
			: base(activeSheet, errorHandler) {
			DevExpress.Utils.Guard.ArgumentNotNull(values, "values");
			this.values = values;
		}
		/// <summary>
		/// The inherited single-value path is not used, because ValidateCore is overridden below to
		/// check values.First and values.Second instead.
		/// </summary>
		protected override string StringValue { get { return string.Empty; } }
		protected override DevExpress.XtraSpreadsheet.Model.ModelErrorType EmptyValueErrorType { get { return DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtInvalidCellValue; } }
		protected override DevExpress.XtraSpreadsheet.Model.IModelErrorInfo ValidateCore() {
			DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context = Context;
			// The second value is checked only when a second value exists and the first one
			// passed, so at most one error is ever returned.
			DevExpress.XtraSpreadsheet.Model.IModelErrorInfo result = ValidateValue(values.First, context);
			if (!values.HasSecond || result != null)
				return result;
			return ValidateValue(values.Second, context);
		}
	}
	#endregion
}
