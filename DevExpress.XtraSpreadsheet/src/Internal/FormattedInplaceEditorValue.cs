/*
 * Carries a formatted in-place editor entry: its text, plus a formula, value and number format,
 * each paired with a boolean flag.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Internal {
	public class FormattedInplaceEditorValue {
		public string Text { get; set; }
		public string Formula { get; set; }
		public bool IsFormula { get; set; }
		public VariantValue Value { get; set; }
		public bool UseValue { get; set; }
		public string NumberFormat { get; set; }
		public bool UseNumberFormat { get; set; }
	}
}
