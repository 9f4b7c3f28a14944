/*
 * Six rule kinds: value-based, contains, ranked, above or below average, unique or duplicate, and
 * formula-driven.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum ConditionalFormattingRuleType { FormatAllCellsBasedTheirValues, FormatOnlyCellsThatContain, FormatOnlyTopOrBottomRankedValues, FormatOnlyValuesThatAreAboveOrBelowAverage, FormatOnlyUniqueOrDuplicateValues, UseFormulaToDetermineWhichCellsToFormat }
}
