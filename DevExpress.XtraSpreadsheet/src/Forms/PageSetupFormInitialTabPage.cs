/*
 * Chooses which of the four Page Setup tabs is shown first.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum PageSetupFormInitialTabPage { Page, Margins, HeaderFooter, Sheet }
}
