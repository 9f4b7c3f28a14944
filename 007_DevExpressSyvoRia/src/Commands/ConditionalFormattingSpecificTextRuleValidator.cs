namespace DevExpress.SyvoRia.Commands {
	#region ConditionalFormattingSpecificTextRuleValidator
	/// <summary>
	/// An empty text gives CondFmtEmptyValue; other text follows the shared plain-text or "="
	/// formula rules.
	/// </summary>
	public class ConditionalFormattingSpecificTextRuleValidator : ConditionalFormattingDFBasedRuleValidatorBase {
		 readonly ICFUnvalidatedTextValue text;
		public ConditionalFormattingSpecificTextRuleValidator(ICFUnvalidatedTextValue text, DevExpress.SyvoRia.Model.Worksheet activeSheet, DevExpress.SyvoRia.Model.IErrorHandler errorHandler)
			: base(activeSheet, errorHandler) {
			DevExpress.Utils.Guard.ArgumentNotNull(text, "text");
			this.text = text;
		}
		protected override string StringValue { get { return text.Value; } }
		protected override DevExpress.SyvoRia.Model.ModelErrorType EmptyValueErrorType { get { return DevExpress.SyvoRia.Model.ModelErrorType.CondFmtEmptyValue; } }
	}
	#endregion
}
