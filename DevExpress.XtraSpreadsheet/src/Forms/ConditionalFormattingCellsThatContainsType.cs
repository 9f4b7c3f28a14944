/*
 * Lists seven contains-conditions, covering cell values, specific text, dates, blanks and errors.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum ConditionalFormattingCellsThatContainsType { CellValue, SpecificText, DatesOccurring, Blanks, NoBlanks, Errors, NoErrors }
}
