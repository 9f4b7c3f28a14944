/*
 * Lists eight cell value comparison operators for conditional formatting choices.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum ConditionalFormattingCellValueOperatorType { Between, NotBetween, EqualTo, NotEqualTo, GreaterThan, LessThan, GreaterThanOrEqualTo, LessThanOrEqualTo }
}
