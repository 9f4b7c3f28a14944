/*
 * Three outcomes of a field list panel operation: not allowed, move or remove.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum PivotFieldListPanelOperationType { NotAllowed, Move, Remove }
}
