/*
 * Lists four value-based formatting kinds: two- and three-color scales, data bars and icon sets.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum ConditionalFormattingCellsBasedOnValuesType {
		ColorScale2,
		ColorScale3,
		DataBar,
		IconSets
	}
}
