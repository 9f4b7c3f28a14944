/*
 * Seven rule source scopes, from the current selection to worksheets, tables and pivot tables.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum ConditionalFormattingRuleSourceType { CurrentSelection, ThisWorksheet, ThisTable, ThisPivotTable, Worksheet, Table, PivotTable }
}
