/*
 * Validates the text typed for a specific-text rule; text.Value goes through the base checks
 * unchanged, only the empty-value error is chosen here, and relative references stay allowed.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ConditionalFormattingSpecificTextRuleValidator
	/// <summary>
	/// An empty text gives CondFmtEmptyValue; other text follows the shared plain-text or "="
	/// formula rules.
	/// </summary>
	public class ConditionalFormattingSpecificTextRuleValidator : ConditionalFormattingDFBasedRuleValidatorBase {
		 readonly ICFUnvalidatedTextValue text;
		public ConditionalFormattingSpecificTextRuleValidator(ICFUnvalidatedTextValue text, DevExpress.XtraSpreadsheet.Model.Worksheet activeSheet, DevExpress.XtraSpreadsheet.Model.IErrorHandler errorHandler)
			: base(activeSheet, errorHandler) {
			DevExpress.Utils.Guard.ArgumentNotNull(text, "text");
			this.text = text;
		}
		/// <summary>
		/// Read on each Validate call, so a change to text.Value after construction is seen by the
		/// next validation.
		/// </summary>
		protected override string StringValue { get { return text.Value; } }
		protected override DevExpress.XtraSpreadsheet.Model.ModelErrorType EmptyValueErrorType { get { return DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtEmptyValue; } }
	}
	#endregion
}
