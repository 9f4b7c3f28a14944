/*
 * Two complex text boxes differ in how they clip and fill. LongTextCellBox clips to a column span
 * inside a single grid row, the top clip row, and fills only the host cell's own grid cell.
 * MergedCellsTextBox clips to the full row-by-column rectangle of the merged area, and its fill
 * equals its clip.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class LongTextCellBox : ComplexCellTextBox {
		int clipRowIndex;
		public LongTextCellBox(CellPosition hostPosition, int displayFormatIndex, Rectangle bounds, ClipGridIndexes clipGridBounds, bool hasPivotIndent)
			: base(hostPosition, displayFormatIndex, bounds, clipGridBounds, hasPivotIndent) {
		}
		public override int ClipFirstRowIndex { get { return clipRowIndex; } }
		public override int ClipLastRowIndex { get { return clipRowIndex; } }
		/// <summary>
		/// Only the top row is kept; the bottom clip index is ignored, so ClipFirstRowIndex and
		/// ClipLastRowIndex are equal.
		/// </summary>
		protected override void InitClipRowIndexes(int top, int bottom) {
			this.clipRowIndex = top;
		}
		public override Rectangle GetClipBounds(PageGrid gridColumns, PageGrid gridRows) {
			PageGridItem firstColumn = gridColumns[ClipFirstColumnIndex];
			PageGridItem lastColumn = gridColumns[ClipLastColumnIndex];
			PageGridItem firstRow = gridRows[clipRowIndex];
			PageGridItem lastRow = gridRows[clipRowIndex];
			return new Rectangle(firstColumn.Near, firstRow.Near, lastColumn.Far - firstColumn.Near, lastRow.Far - firstRow.Near);
		}
		/// <summary>
		/// The fill covers just the host cell. The fast path applies when the first clip column and
		/// row already carry the host's model indexes. Otherwise the host is looked up within the
		/// clip span, and a negative result from either lookup yields Rectangle.Empty. For example,
		/// text spilling from a host column that sits on an earlier page gets no fill here.
		/// </summary>
		public override Rectangle GetFillBounds(PageGrid gridColumns, PageGrid gridRows) {
			int hostColumn = HostPosition.Column;
			int hostRow = HostPosition.Row;
			PageGridItem firstColumn = gridColumns[ClipFirstColumnIndex];
			PageGridItem firstRow = gridRows[clipRowIndex];
			if (firstColumn.ModelIndex == hostColumn && firstRow.ModelIndex == hostRow)
				return new Rectangle(firstColumn.Near, firstRow.Near, firstColumn.Extent, firstRow.Extent);
			else {
				int columnIndex = gridColumns.LookupItem(hostColumn, ClipFirstColumnIndex, ClipLastColumnIndex);
				if (columnIndex < 0)
					return Rectangle.Empty;
				int rowIndex = gridRows.LookupItem(hostRow, clipRowIndex, clipRowIndex);
				if (rowIndex < 0)
					return Rectangle.Empty;
				firstColumn = gridColumns[columnIndex];
				firstRow = gridRows[rowIndex];
				return new Rectangle(firstColumn.Near, firstRow.Near, firstColumn.Extent, firstRow.Extent);
			}
		}
	}
	public class MergedCellsTextBox : ComplexCellTextBox {
		int clipFirstRowIndex;
		int clipLastRowIndex;
		public MergedCellsTextBox(CellPosition hostPosition, int displayFormatIndex, Rectangle bounds, ClipGridIndexes clipGridGridBounds, bool HasPivotIndent)
			: base(hostPosition, displayFormatIndex, bounds, clipGridGridBounds, HasPivotIndent) {
		}
		public override int ClipFirstRowIndex { get { return clipFirstRowIndex; } }
		public override int ClipLastRowIndex { get { return clipLastRowIndex; } }
		/// <summary>
		/// Both clip rows are kept, so the clip rectangle can span several grid rows of the merged
		/// area.
		/// </summary>
		protected override void InitClipRowIndexes(int top, int bottom) {
			this.clipFirstRowIndex = top;
			this.clipLastRowIndex = bottom;
		}
		public override Rectangle GetClipBounds(PageGrid gridColumns, PageGrid gridRows) {
			PageGridItem firstColumn = gridColumns[ClipFirstColumnIndex];
			PageGridItem lastColumn = gridColumns[ClipLastColumnIndex];
			PageGridItem firstRow = gridRows[clipFirstRowIndex];
			PageGridItem lastRow = gridRows[clipLastRowIndex];
			return new Rectangle(firstColumn.Near, firstRow.Near, lastColumn.Far - firstColumn.Near, lastRow.Far - firstRow.Near);
		}
		public override Rectangle GetFillBounds(PageGrid gridColumns, PageGrid gridRows) {
			return GetClipBounds(gridColumns, gridRows);
		}
	}
}
