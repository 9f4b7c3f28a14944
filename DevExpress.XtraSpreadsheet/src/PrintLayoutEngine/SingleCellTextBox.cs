/*
 * A text box for one grid cell, located by grid row and column indexes that the caller assigns
 * after construction. Its bounds and fill are that cell, and its clip spans
 * ClipFirstColumnIndex..ClipLastColumnIndex within the same row. The cell position is read from
 * the model indexes of the grid items.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class SingleCellTextBox : CellTextBoxBase {
		int gridRowIndex;
		short gridColumnIndex;
		/// <summary>
		/// Fixed at construction, so unlike complex boxes a single-cell box can report having no
		/// cell.
		/// </summary>
		bool hasCell;
		public SingleCellTextBox(int displayFormatIndex, bool hasCell, bool hasPivotIndent)
			: base(displayFormatIndex, hasPivotIndent) {
			this.hasCell = hasCell;
		}
		#region Properties
		public int GridRowIndex { get { return gridRowIndex; } set { gridRowIndex = value; } }
		public short GridColumnIndex { get { return gridColumnIndex; } set { gridColumnIndex = value; } }
		public override bool HasCell { get { return hasCell; } }
		#endregion
		public override Rectangle GetBounds(PageGrid gridColumns, PageGrid gridRows) {
			PageGridItem column = gridColumns[GridColumnIndex];
			PageGridItem row = gridRows[GridRowIndex];
			return new Rectangle(column.Near, row.Near, column.Extent, row.Extent);
		}
		public override Rectangle GetFillBounds(PageGrid gridColumns, PageGrid gridRows) {
			return GetBounds(gridColumns, gridRows);
		}
		/// <summary>
		/// Clip width runs from the first clip column's near edge to the last one's far edge. Items
		/// (0, 50) and (50, 150) give width 150 at this cell's row height.
		/// </summary>
		public override Rectangle GetClipBounds(PageGrid gridColumns, PageGrid gridRows) {
			PageGridItem firstColumn = gridColumns[ClipFirstColumnIndex];
			PageGridItem lastColumn = gridColumns[ClipLastColumnIndex];
			PageGridItem row = gridRows[GridRowIndex];
			return new Rectangle(firstColumn.Near, row.Near, lastColumn.Far - firstColumn.Near, row.Extent);
		}
		/// <summary>
		/// The position is computed from the grid items' model indexes, so it depends on
		/// GridColumnIndex and GridRowIndex having been set for these same grids.
		/// </summary>
		public override CellPosition GetCellPosition(PageGrid gridColumns, PageGrid gridRows) {
			PageGridItem column = gridColumns[GridColumnIndex];
			PageGridItem row = gridRows[GridRowIndex];
			return new CellPosition(column.ModelIndex, row.ModelIndex);
		}
	}
}
