/*
 * Chooses whether a rule targets duplicate values or unique values.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum ConditionalFormattingDuplicateValuesCondition { Duplicate, Unique }
}
