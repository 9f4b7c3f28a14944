/*
 * Pairs the column and row page-set grids built for a layout. IsEmpty is true when either grid has
 * no entries.
 */
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetGrids {
		readonly PageSetGrid gridColumns = new PageSetGrid();
		readonly PageSetGrid gridRows = new PageSetGrid();
		public PageSetGrid GridColumns { get { return gridColumns; } }
		public PageSetGrid GridRows { get { return gridRows; } }
		public bool IsEmpty { get { return gridColumns.Count == 0 || gridRows.Count == 0; } }
	}
}
