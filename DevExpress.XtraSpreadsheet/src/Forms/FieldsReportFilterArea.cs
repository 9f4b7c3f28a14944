/*
 * Two orders for laying out report filter fields: down then over, or over then down.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum FieldsReportFilterArea { DownThenOver, OverThenDown }
}
