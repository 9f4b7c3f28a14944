/*
 * Holds the text box for a cell whose bounds are stored directly, so they can cover more than the
 * host cell's own grid item, while the fill and clip areas are worked out from the page grid on
 * each call. A caller sets Bounds and the row and column clip range (row indexes here, column
 * indexes inherited) before any query. The clip range is in page grid positions, but the host is a
 * model cell position. GetFillBounds therefore maps the host back onto the page grid, and it falls
 * back to the stored bounds for merged cells.
 */
using System.Drawing;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	#region ComplexCellTextBox
	public class ComplexCellTextBox : CellTextBoxBase {
		#region Fields
		readonly CellPosition hostPosition;
		/// <summary>
		/// Layout bounds assigned by the caller. GetBounds returns them unchanged, and
		/// GetFillBounds returns them when the host cell is merged.
		/// </summary>
		Rectangle bounds;
		/// <summary>
		/// Positions in page.GridRows, not model row numbers. Together with the column clip
		/// indexes, they select the first and last grid items that GetClipBounds spans.
		/// </summary>
		int clipFirstRowIndex;
		int clipLastRowIndex;
		#endregion
		public ComplexCellTextBox(CellPosition hostPosition, FormatProvider hostProvider, DisplayFormat displayFormat)
			: base(hostProvider, displayFormat) {
			this.hostPosition = hostPosition;
		}
		#region Properties
		public Rectangle Bounds { get { return bounds; } set { bounds = value; } }
		public int ClipFirstRowIndex { get { return clipFirstRowIndex; } set { clipFirstRowIndex = value; } }
		public int ClipLastRowIndex { get { return clipLastRowIndex; } set { clipLastRowIndex = value; } }
		public bool IsLongTextBox { get; set; }
		#endregion
		public override Rectangle GetBounds(Page page) {
			return bounds;
		}
		public override Rectangle GetFillBounds(Page page) {
			int columnIndex = hostPosition.Column;
			int rowIndex = hostPosition.Row;
			// A merged host fills its whole stored area rather than a single grid cell, so the
			// grid lookup below is skipped.
			CellRange mergedRange = page.Sheet.MergedCells.GetMergedCellRange(columnIndex, rowIndex);
			if (mergedRange != null)
				return bounds;
			PageGridItem clipFirstColumnItem = page.GridColumns[ClipFirstColumnIndex];
			PageGridItem clipFirstRowItem = page.GridRows[clipFirstRowIndex];
			// Fast path: the host cell sits at the top-left grid item of the clip range, so its
			// rectangle is built without searching.
			if (clipFirstColumnItem.ModelIndex == columnIndex && clipFirstRowItem.ModelIndex == rowIndex) {
				return new Rectangle(page.ClientLeft + clipFirstColumnItem.Near, page.ClientTop + clipFirstRowItem.Near,
					clipFirstColumnItem.Extent, clipFirstRowItem.Extent);
			}
			// The search runs only within the clip range. A negative result means the host column
			// is not found there, and the cell then gets no fill area at all.
			int actualColumnIndex = page.GridColumns.LookupItem(columnIndex, ClipFirstColumnIndex, ClipLastColumnIndex);
			if (actualColumnIndex < 0)
				return Rectangle.Empty;
			int actualRowIndex = page.GridRows.LookupItem(rowIndex, clipFirstRowIndex, clipLastRowIndex);
			if (actualRowIndex < 0)
				return Rectangle.Empty;
			clipFirstColumnItem = page.GridColumns[actualColumnIndex];
			clipFirstRowItem = page.GridRows[actualRowIndex];
			return new Rectangle(page.ClientLeft + clipFirstColumnItem.Near, page.ClientTop + clipFirstRowItem.Near,
				clipFirstColumnItem.Extent, clipFirstRowItem.Extent);
		}
		public override Rectangle GetClipBounds(Page page) {
			PageGridItem firstColumnItem = page.GridColumns[ClipFirstColumnIndex];
			PageGridItem lastColumnItem = page.GridColumns[ClipLastColumnIndex];
			PageGridItem firstRowItem = page.GridRows[clipFirstRowIndex];
			PageGridItem lastRowItem = page.GridRows[clipLastRowIndex];
			// The size runs from the first item's near edge to the last item's far edge. For
			// example, a first column with Near 100 and a last column with Far 340 give a width of
			// 240.
			return new Rectangle(page.ClientLeft + firstColumnItem.Near, page.ClientTop + firstRowItem.Near,
				lastColumnItem.Far - firstColumnItem.Near, lastRowItem.Far - firstRowItem.Near);
		}
		public override CellPosition GetCellPosition(Page page) {
			return hostPosition;
		}
	}
	#endregion
}
