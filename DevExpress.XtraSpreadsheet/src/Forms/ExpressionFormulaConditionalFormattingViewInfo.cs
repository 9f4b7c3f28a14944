/*
 * Presents an expression-based conditional formatting rule in the rules manager. It copies the
 * condition and value from the model rule and builds the caption shown for the rule. It also
 * compares itself with other view infos by format, condition and value. ExpressionIsTrue rules are
 * captioned as a formula label followed by the raw value. Every other condition is captioned as
 * the cell value label, an operator symbol, and the value passed through PrepareExpressionValue.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Model;
	#region ExpressionFormulaConditionalFormattingViewInfo
	public class ExpressionFormulaConditionalFormattingViewInfo : FormulaConditionalFormattingViewInfoBase {
		#region Fields
		ConditionalFormattingExpressionCondition condition;
		string value;
		#endregion
		public ExpressionFormulaConditionalFormattingViewInfo() {
			this.value = string.Empty;
		}
		public ExpressionFormulaConditionalFormattingViewInfo(ExpressionFormulaConditionalFormatting cf)
			: this() {
			CopyFrom(cf);
		}
		#region Properties
		public ConditionalFormattingExpressionCondition Condition { get { return condition; } set { condition = value; } }
		public string Value { get { return this.value; } set { this.value = value; } }
		/// <summary>
		/// True only for ExpressionIsTrue, the one condition whose caption shows the value without
		/// an operator.
		/// </summary>
		public bool IsExpression { get { return condition == ConditionalFormattingExpressionCondition.ExpressionIsTrue; } }
		#endregion
		void CopyFrom(ExpressionFormulaConditionalFormatting cf) {
			base.CopyFrom(cf);
			this.condition = cf.Condition;
			this.value = cf.Value;
		}
		protected override string GetCaption() {
			if (condition == ConditionalFormattingExpressionCondition.ExpressionIsTrue) {
				string formula = GetLocalized(XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_FormulaCaption);
				return string.Format("{0} {1}", formula, this.value);
			}
			// Example: GreaterThanOrEqual with value 10 gives the localized cell value label, then
			// >=, then 10 as returned by PrepareExpressionValue.
			string baseString = GetLocalized(XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_CellValueCaption);
			string operatorPart = GetOperatorPart();
			string valuePart = PrepareExpressionValue(this.value);
			return string.Format("{0} {1} {2}", baseString, operatorPart, valuePart);
		}
		string GetOperatorPart() {
			switch (condition) {
				case ConditionalFormattingExpressionCondition.EqualTo:
					return "=";
				case ConditionalFormattingExpressionCondition.GreaterThan:
					return ">";
				case ConditionalFormattingExpressionCondition.GreaterThanOrEqual:
					return ">=";
				case ConditionalFormattingExpressionCondition.InequalTo:
					return "<>";
				case ConditionalFormattingExpressionCondition.LessThan:
					return "<";
				case ConditionalFormattingExpressionCondition.LessThanOrEqual:
					return "<=";
				// Any condition not listed gets an empty operator part, which leaves two spaces
				// between the label and the value.
				default:
					return string.Empty;
			}
		}
		public override bool Equals(IConditionalFormattingViewInfo other) {
			ExpressionFormulaConditionalFormattingViewInfo cf = other as ExpressionFormulaConditionalFormattingViewInfo;
			if (cf == null)
				return false;
			// Only another expression view info can be equal. Values are compared with
			// string.Compare, which is case-sensitive and culture-sensitive.
			return FormatEquals(cf.Format) && condition == cf.Condition && string.Compare(value, cf.Value) == 0;
		}
		public override void Visit(IConditionalFormattingViewInfoVisitor visitor) {
			visitor.Visit(this);
		}
	}
	#endregion
}
