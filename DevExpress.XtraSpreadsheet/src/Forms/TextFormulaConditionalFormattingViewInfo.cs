/*
 * Presents a text-matching conditional formatting rule in the rules manager. It copies the
 * condition and text from the model rule and picks a localized caption for begins with, contains,
 * ends with or any other condition. The text fills that caption, quoted unless it starts with an
 * equals sign. The view info compares itself with others by format, condition and text.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using System;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Model;
	#region TextFormulaConditionalFormattingViewInfo
	public class TextFormulaConditionalFormattingViewInfo : FormulaConditionalFormattingViewInfoBase {
		#region Fields
		ConditionalFormattingTextCondition condition;
		string value;
		#endregion
		public TextFormulaConditionalFormattingViewInfo() {
			this.value = string.Empty;
		}
		public TextFormulaConditionalFormattingViewInfo(TextFormulaConditionalFormatting cf)
			: this() {
			CopyFrom(cf);
		}
		#region Properties
		public ConditionalFormattingTextCondition Condition { get { return condition; } set { condition = value; } }
		public string Value { get { return this.value; } set { this.value = value; } }
		#endregion
		void CopyFrom(TextFormulaConditionalFormatting cf) {
			base.CopyFrom(cf);
			this.condition = cf.Condition;
			this.value = cf.Value;
		}
		protected override string GetCaption() {
			string baseString = GetLocalized(GetCaptionId());
			// Example: abc is shown as 'abc' in single quotes, while =A1 is shown unchanged.
			string valueString = value.StartsWith("=") ? value : string.Format("{0}{1}{0}", '\'', value);
			// The localized caption is used as the format pattern, with the prepared text as
			// argument 0.
			return string.Format(baseString, valueString);
		}
		XtraSpreadsheetStringId GetCaptionId() {
			switch (condition) {
				case ConditionalFormattingTextCondition.BeginsWith:
					return XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_CellValueBeginsWithCaption;
				case ConditionalFormattingTextCondition.Contains:
					return XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_CellValueContainsCaption;
				case ConditionalFormattingTextCondition.EndsWith:
					return XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_CellValueEndsWithCaption;
				default:
					// Any condition not listed above gets the does-not-contain caption.
					return XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_CellValueDoesNotContainCaption;
			}
		}
		public override bool Equals(IConditionalFormattingViewInfo other) {
			TextFormulaConditionalFormattingViewInfo cf = other as TextFormulaConditionalFormattingViewInfo;
			if (cf == null)
				return false;
			// Only another text view info can be equal. Text is compared with case-sensitive,
			// culture-sensitive string.Compare.
			return FormatEquals(cf.Format) && condition == cf.Condition && string.Compare(value, cf.Value) == 0;
		}
		public override void Visit(IConditionalFormattingViewInfoVisitor visitor) {
			visitor.Visit(this);
		}
	}
	#endregion
}
