/*
 * Pairs a grid row index with the index of that row's last cell.
 */
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public struct PreliminaryPageRowInfo {   
		public int GridRowIndex { get; set; }
		public int LastCellIndex { get; set; }
	}
}
