/*
 * Chooses which of the six Format Cells tabs is shown first.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum FormatCellsFormInitialTabPage { Number, Alignment, Font, Border, Fill, Protection }
}
