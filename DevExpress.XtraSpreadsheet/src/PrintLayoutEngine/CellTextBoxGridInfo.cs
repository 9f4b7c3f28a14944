/*
 * Maps a merged cell range given in model coordinates to the page-grid item indexes it covers. It
 * returns null when no part of the range falls on the grid. The resulting indexes build the
 * range's pixel rectangle and its clip indexes.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class CellTextBoxGridInfo {
		private readonly short firstColumn;
		private readonly int firstRow;
		/// <summary>
		/// The top-left lookups must return a non-negative grid index whose model index does not
		/// pass the range's bottom-right column or row. Otherwise the range lies off this grid and
		/// null is returned.
		/// </summary>
		public static CellTextBoxGridInfo TryCreate(CellRange mergedRange, PageGrid gridColumns, PageGrid gridRows) {
			CellPosition tl = mergedRange.TopLeft;
			CellPosition br = mergedRange.BottomRight;
			short firstColIndex = (short)gridColumns.CalculateExactOrFarItem(tl.Column);
			if (firstColIndex < 0 || gridColumns[firstColIndex].ModelIndex > br.Column)
				return null;
			int firstRowIndex = gridRows.CalculateExactOrFarItem(tl.Row);
			if (firstRowIndex < 0 || gridRows[firstRowIndex].ModelIndex > br.Row)
				return null;
			CellTextBoxGridInfo result = new CellTextBoxGridInfo(firstColIndex, firstRowIndex);
			// If the range reaches or passes the grid's last model index, the last item is taken:
			// with last model index 20 and br.Column 25, LastColumn becomes Count-1. Otherwise the
			// near lookup is floored at the first index so that LastColumn is never less than
			// FirstColumn. Rows follow the same rule.
			if (br.Column >= gridColumns.Last.ModelIndex)
				result.LastColumn = (short)(gridColumns.Count - 1);
			else
				result.LastColumn = Math.Max(firstColIndex, (short)gridColumns.CalculateExactOrNearItem(br.Column));
			if (br.Row >= gridRows.Last.ModelIndex)
				result.LastRow = gridRows.Count - 1;
			else
				result.LastRow = Math.Max(firstRowIndex, gridRows.CalculateExactOrNearItem(br.Row));
			return result;
		}
		/// <summary>
		/// Both stay -1 until TryCreate assigns them, so CreateBounds and CreateClipGridIndexes are
		/// only valid on an instance returned by TryCreate.
		/// </summary>
		private short lastColumn = -1;
		private int lastRow = -1;
		private CellTextBoxGridInfo(short firstColumn, int firstRow) {
			Guard.ArgumentNonNegative(firstColumn, "firstColumn");
			Guard.ArgumentNonNegative(firstRow, "firstRow");
			this.firstColumn = firstColumn;
			this.firstRow = firstRow;
		}
		public short FirstColumn { get { return firstColumn; } }
		public int FirstRow { get { return firstRow; } }
		public short LastColumn { get { return lastColumn; } set { lastColumn = value; } }
		public int LastRow { get { return lastRow; } set { lastRow = value; } }
		public Rectangle CreateBounds(PageGrid gridColumns, PageGrid gridRows) {
			int firstColumnNear = gridColumns[firstColumn].Near;
			int firstRowNear = gridRows[firstRow].Near;
			int lastColumnFar = gridColumns[lastColumn].Far;
			int lastRowFar = gridRows[lastRow].Far;
			return new Rectangle(firstColumnNear, firstRowNear, lastColumnFar - firstColumnNear, lastRowFar - firstRowNear);
		}
		public ClipGridIndexes CreateClipGridIndexes() {
			return ClipGridIndexes.FromLTRB(firstColumn, firstRow, lastColumn, lastRow);
		}
	}
}
