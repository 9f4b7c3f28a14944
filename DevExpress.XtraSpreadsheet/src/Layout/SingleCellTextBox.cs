/*
 * Lays out the text of one cell addressed by its page grid column and row, so its rectangles are
 * read from the page grid items each time. The fill area equals the cell, while the clip area
 * stays on that row but spans the column clip range, so text can run into neighbouring columns.
 * GetCellPosition maps the grid items back to model indexes. CreateShiftedBox re-addresses a copy
 * for a grid whose leading items were removed.
 */
using System;
using System.Drawing;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	#region SingleCellTextBox
	public class SingleCellTextBox : CellTextBoxBase {
		#region Fields
		/// <summary>
		/// Positions in page.GridRows and page.GridColumns, not model indexes, so they must be
		/// valid for the page passed to each method.
		/// </summary>
		int gridRowIndex;
		short gridColumnIndex;
		#endregion
		public SingleCellTextBox(FormatProvider formatProvider, DisplayFormat displayFormat)
			: base(formatProvider, displayFormat) {
		}
		#region Properties
		public int GridRowIndex { get { return gridRowIndex; } set { gridRowIndex = value; } }
		public short GridColumnIndex { get { return gridColumnIndex; } set { gridColumnIndex = value; } }
		#endregion
		public override Rectangle GetBounds(Page page) {
			PageGridItem colItem = page.GridColumns[GridColumnIndex];
			PageGridItem rowItem = page.GridRows[GridRowIndex];
			return new Rectangle(page.ClientLeft + colItem.Near, page.ClientTop + rowItem.Near, colItem.Extent, rowItem.Extent);
		}
		public override Rectangle GetFillBounds(Page page) {
			return GetBounds(page);
		}
		public override Rectangle GetClipBounds(Page page) {
			PageGridItem clipFirstColumnItem = page.GridColumns[ClipFirstColumnIndex];
			PageGridItem clipLastColumnItem =page.GridColumns[ClipLastColumnIndex];
			PageGridItem rowItem = page.GridRows[GridRowIndex];
			return new Rectangle(page.ClientLeft + clipFirstColumnItem.Near, page.ClientTop + rowItem.Near, 
				clipLastColumnItem.Far - clipFirstColumnItem.Near, rowItem.Extent);
		}
		public override CellPosition GetCellPosition(Page page) {
			PageGridItem colItem = page.GridColumns[GridColumnIndex];
			PageGridItem rowItem = page.GridRows[GridRowIndex];
			return new CellPosition(colItem.ModelIndex, rowItem.ModelIndex);
		}
		/// <summary>
		/// Subtracts the offsets from the grid indexes and clamps the clip columns to the new grid.
		/// For example, offsetX 3 with GridColumnIndex 5, ClipFirst 1 and ClipLast 9 over an
		/// 8-column grid gives 2, max(0, -2) = 0 and min(7, 6) = 6. The row index is not clamped,
		/// and the copy carries only TextWidth, the format provider, the display format and these
		/// indexes.
		/// </summary>
		public SingleCellTextBox CreateShiftedBox(int offsetX, int offsetY, int gridColumnsCount, int grigRowsCount) {
			SingleCellTextBox result = new SingleCellTextBox(this.FormatProvider, DisplayFormat);
			result.TextWidth = TextWidth;
			result.GridColumnIndex = (short)(GridColumnIndex - offsetX);
			result.GridRowIndex = GridRowIndex - offsetY;
			result.ClipFirstColumnIndex = (short)Math.Max(0, ClipFirstColumnIndex - offsetX);
			result.ClipLastColumnIndex = (short)Math.Min(gridColumnsCount - 1, ClipLastColumnIndex - offsetX);
			return result;
		}
	}
	#endregion
}
