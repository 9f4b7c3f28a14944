/*
 * Number format categories with explicit values: None is -1, and General through Custom run from 0
 * to 10.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum FormatNumberCategory {
		None = -1,
		General = 0,
		Number = 1,
		Currency = 2,
		Accounting = 3,
		Date = 4,
		Time = 5,
		Percentage = 6,
		Fraction = 7,
		Scientific = 8,
		Text = 9,
		Custom = 10
	}
}
