/*
 * Names two ways to export a custom function: its calculated value or the function itself.
 */
namespace DevExpress.XtraSpreadsheet.Export {
	public enum CustomFunctionExportMode { CalculatedValue, Function }
}
