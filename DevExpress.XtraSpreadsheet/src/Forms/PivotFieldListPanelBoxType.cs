/*
 * Six field list panel boxes, with None meaning no box.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum PivotFieldListPanelBoxType { None, Fields, Filters, Columns, Rows, Values }
}
