/*
 * Chooses whether ranking picks values from the top or the bottom.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum ConditionalFormattingRankDirection { Top, Bottom }
}
