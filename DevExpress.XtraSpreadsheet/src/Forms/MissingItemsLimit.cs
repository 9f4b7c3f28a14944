/*
 * Three settings for the missing items limit: automatic, none or max.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum MissingItemsLimit { Automatic, None, Max }
}
