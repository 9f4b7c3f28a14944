namespace DevExpress.SyvoRia.Commands {
	#region ConditionalFormattingCellValueRuleValidator
	/// <summary>
	/// Validates one or two typed cell values, such as the two bounds of a "between" rule.
	/// </summary>
	public class ConditionalFormattingCellValueRuleValidator : ConditionalFormattingDFBasedRuleValidatorBase {
		readonly ICFUnvalidatedCellValues values;
		public ConditionalFormattingCellValueRuleValidator(ICFUnvalidatedCellValues values, DevExpress.SyvoRia.Model.Worksheet activeSheet, DevExpress.SyvoRia.Model.IErrorHandler errorHandler)
			: base(activeSheet, errorHandler) {
			DevExpress.Utils.Guard.ArgumentNotNull(values, "values");
			this.values = values;
		}
		/// <summary>
		/// Never read, since ValidateCore is overridden to check values.First and values.Second
		/// instead.
		/// </summary>
		protected override string StringValue { get { return string.Empty; } }
		protected override DevExpress.SyvoRia.Model.ModelErrorType EmptyValueErrorType { get { return DevExpress.SyvoRia.Model.ModelErrorType.CondFmtInvalidCellValue; } }
		protected override DevExpress.SyvoRia.Model.IModelErrorInfo ValidateCore() {
			DevExpress.SyvoRia.Model.WorkbookDataContext context = Context;
			DevExpress.SyvoRia.Model.IModelErrorInfo result = ValidateValue(values.First, context);
			// The second value is checked only when one exists and the first passed, so at most
			// one error is reported.
			if (!values.HasSecond || result != null)
				return result;
			return ValidateValue(values.Second, context);
		}
	}
	#endregion
}
