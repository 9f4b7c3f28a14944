/*
 * Chooses which data field settings tab opens first: summarize-by or show-as.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum DataFieldSettingsInitialTabPage { SummarizeValuesBy, ShowValuesAs }
}
