/*
 * Names two ways to export a formula: its calculated value or the formula itself.
 */
namespace DevExpress.XtraSpreadsheet.Export {
	public enum FormulaExportMode { CalculatedValue, Formula }
}
