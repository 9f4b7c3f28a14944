/*
 * Presents a between or not-between cell value rule in the rules manager. It copies the condition
 * and both bounds from the model rule, then formats them into a localized caption. It compares
 * itself with other view infos by format, condition and both bounds.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Model;
	#region RangeFormulaConditionalFormattingViewInfo
	public class RangeFormulaConditionalFormattingViewInfo : FormulaConditionalFormattingViewInfoBase {
		#region Fields
		ConditionalFormattingRangeCondition condition;
		string value1;
		string value2;
		#endregion
		public RangeFormulaConditionalFormattingViewInfo() {
			this.value1 = string.Empty;
			this.value2 = string.Empty;
		}
		public RangeFormulaConditionalFormattingViewInfo(RangeFormulaConditionalFormatting cf)
			: this() {
			CopyFrom(cf);
		}
		#region Properties
		public ConditionalFormattingRangeCondition Condition { get { return condition; } set { condition = value; } }
		public string Value1 { get { return value1; } set { value1 = value; } }
		public string Value2 { get { return value2; } set { value2 = value; } }
		#endregion
		void CopyFrom(RangeFormulaConditionalFormatting cf) {
			base.CopyFrom(cf);
			this.condition = cf.Condition;
			// The model's first bound is exposed as Value1, and its second bound as Value2.
			this.value1 = cf.Value;
			this.value2 = cf.Value2;
		}
		protected override string GetCaption() {
			string baseString = GetLocalized(GetCaptionId());
			// The localized string serves as the format pattern. The prepared first and second
			// bounds are arguments 0 and 1.
			return string.Format(baseString, PrepareExpressionValue(value1), PrepareExpressionValue(value2));
		}
		XtraSpreadsheetStringId GetCaptionId() {
			// Every condition other than Between gets the not-between caption.
			return condition == ConditionalFormattingRangeCondition.Between ?
				XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_CellValueBetweenCaption : XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_CellValueNotBetweenCaption;
		}
		public override bool Equals(IConditionalFormattingViewInfo other) {
			RangeFormulaConditionalFormattingViewInfo cf = other as RangeFormulaConditionalFormattingViewInfo;
			if (cf == null)
				return false;
			// Requires the same concrete type. Bounds are compared position by position with
			// case-sensitive string.Compare, so the same bounds in swapped order are not equal.
			return FormatEquals(cf.Format) && condition == cf.Condition && string.Compare(value1, cf.Value1) == 0 && string.Compare(value2, cf.Value2) == 0;
		}
		public override void Visit(IConditionalFormattingViewInfoVisitor visitor) {
			visitor.Visit(this);
		}
	}
	#endregion
}
