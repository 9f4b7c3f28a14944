/*
 * Tracks the per-row layout state needed to turn a worksheet range into an HTML table, so that
 * merged cells become single cells with column and row spans and hidden columns are left out. The
 * caller supplies column widths, calls SetControlRow for each row, then asks IsSkipColumn for each
 * column before reading the span, width and base-cell properties that call filled in. Merged
 * ranges are remembered in a shared set once emitted, so later rows skip them.
 * HtmlTableCellControl keeps the emitted table cells and shrinks their row spans when whole rows
 * are dropped.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;


#region Dimension Controls
namespace DevExpress.XtraSpreadsheet.Export.Html {
	using DevExpress.Export.Xl;
	using DevExpress.XtraPrinting.HtmlExport.Controls;
	using DevExpress.XtraPrinting.HtmlExport.Native;

	public class HtmlExportControl {
		Worksheet sheet;
		MergedCellCollection mergedCells;
		List<CellRange> mergedRanges;
		HashSet<CellRange> processedRanges;
		/// <summary>
		/// Column index to width; a width of 0 marks a hidden column, and the indexer throws for a
		/// column not in the map.
		/// </summary>
		Dictionary<int, int> widthColumns;
		CellRange rowRange;

		#region Fields
		XlHorizontalAlignment horizontalAligment;
		IActualBorderInfo baseBottomRangeCell;
		ICell baseTopRangeCell;
		bool isMergedCell;
		int columnSpan;
		int rowSpan;
		int insideSkipColumn;
		int widthAdjacentColumns;
		int currentRow;
		int columnCount;
		int topLeftColumn;
		int bottomRightColumn;
		int maxRowControl;
		/// <summary>
		/// Column where a run of cells began, or -1 when none is open; set by StartControlCell and
		/// reset by SetControlRow and EndControlIndex.
		/// </summary>
		int startControlCell;

		#endregion

		#region Properties
		public CellRange RowRange { get { return rowRange; } }
		public Dictionary<int, int> WidthColumns {
			get { return widthColumns; }
			set { widthColumns = value; }
		}

		public IEnumerable<ICellBase> Cells {
			get {
				// Null until SetControlRow has been called; otherwise the enumerator is created
				// lazily over the current row only.
				if (rowRange == null)
					return null;
				else
					return new Enumerable<ICellBase>(delegate() {
						return new CellRangeForReadingEnumerator(sheet, rowRange.TopLeft, rowRange.BottomRight);
					});
			}
		}
		public bool IsMergedCell { get { return isMergedCell; } }
		public bool IsControlCell { get { return startControlCell > -1; } }
		public bool IsControlSpanRow { get { return IsMergedCell && BaseBottomRangeCell != null && rowSpan > 1; } }
		public ICell BaseTopRangeCell {
			get {
				if (IsMergedCell) return baseTopRangeCell;
				else return null;
			}
		}
		public IActualBorderInfo BaseBottomRangeCell {
			get {
				if (IsMergedCell) return baseBottomRangeCell;
				else return null;
			}
		}
		public bool IsNeedWidthTag {
			get {
				return IsControlCell && ExportTextStyle.IsNotLeftAligment(horizontalAligment);
			}
		}
		public int ControlRow { get { return currentRow; } }

		public bool ExportImage { get; set; }

		#endregion

		#region Methods
		public HtmlExportControl(Worksheet sheet, CellRange range) {
			this.sheet = sheet;
			this.topLeftColumn = range.TopLeft.Column;
			this.bottomRightColumn = range.BottomRight.Column;
			// End minus start, not plus one, and lowered again by IncHiddenCell; IsSkipRow
			// compares merged widths against this value.
			this.columnCount = bottomRightColumn - topLeftColumn;
			this.processedRanges = new HashSet<CellRange>();
			this.mergedCells = sheet.MergedCells;
		}
		public void IncHiddenCell() { columnCount--; }
		public void SetControlRow(int indexRow) {
			this.currentRow = indexRow;
			this.startControlCell = -1;
			this.rowRange = new CellRange(sheet, new CellPosition(topLeftColumn, indexRow), new CellPosition(bottomRightColumn, indexRow));
			// Refreshed for every row because IsSkipRow only looks at merges touching this row.
			this.mergedRanges = this.mergedCells.GetMergedCellRangesIntersectsRange(rowRange);
		}
		/// <summary>
		/// Returns true only when every merged range in the row was already emitted on an earlier
		/// row and their summed widths exceed columnCount. For example, with columns 0..3 the count
		/// is 3, and one processed merge over 0..3 leaves 3 - 4 = -1, so the row is skipped.
		/// </summary>
		public bool IsSkipRow() {
			if (mergedRanges.Count == 0) return false;
			int res = this.columnCount;
			foreach (CellRange range in mergedRanges) {
				if (processedRanges.Contains(range))
					res = res - (range.BottomRight.Column - range.TopLeft.Column + 1);
				else
					return false;
			}
			return res < 0;
		}
		/// <summary>
		/// Call once per column, left to right; it sets isMergedCell, columnSpan, rowSpan, and the
		/// base cells that later getters read.
		/// </summary>
		public bool IsSkipColumn(int index) {
			if (widthColumns[index] == 0) return true;
			// Consumes the remaining columns of a merge found earlier in this row.
			if (insideSkipColumn > 0) {
				insideSkipColumn--;
				return true;
			}
			this.isMergedCell = false;
			CellRange range = mergedCells.GetMergedCellRange(index, currentRow);
			if (range == null)
				return false;
			isMergedCell = true;
			if (processedRanges.Contains(range)) {
				// The merge began on an earlier row, so its cell already exists and all its
				// visible columns are skipped.
				insideSkipColumn = CalculateColumnSpan(range, false) - 1;
				return true;
			}
			this.columnSpan = CalculateColumnSpan(range, true);
			insideSkipColumn = this.columnSpan - 1;
			// Counted from the current row, not the merge's top, because this is the first row
			// that reaches the merge.
			rowSpan = range.BottomRight.Row - currentRow + 1;
			maxRowControl = range.BottomRight.Row;
			processedRanges.Add(range);
			baseTopRangeCell = sheet.TryGetCell(range.TopLeft.Column, range.TopLeft.Row);
			// An empty top-left cell still needs a cell object to read formatting from.
			if (baseTopRangeCell == null)
				baseTopRangeCell = new FakeCell(range.TopLeft, sheet);
			ICell baBottomRange = sheet.TryGetCell(range.BottomRight.Column, range.BottomRight.Row);
			// Bottom borders come from the bottom-right cell when it exists, otherwise from the
			// top-left cell.
			this.baseBottomRangeCell = baBottomRange != null ? baBottomRange.ActualBorder : baseTopRangeCell.ActualBorder;
			return false;
		}
		public int GetColumnSpan() { return columnSpan; }
		public int GetRowSpan() { return rowSpan; }
		public int GetMaxRowControl() { return maxRowControl; }
		public int WidthAdjacentColumns(int index) {
			if (isMergedCell)
				return widthAdjacentColumns;
			return widthColumns[index];
		}

		public void StartControlCell(int index, XlHorizontalAlignment horizontal) {
			this.startControlCell = index;
			this.horizontalAligment = horizontal;
		}
		/// <summary>
		/// Sums the widths of the columns from the run start up to index-1, but only when that
		/// covers two or more columns. Totals above 4 are returned minus 4: widths 30 and 40 give
		/// 66, while a total of 3 is returned as is.
		/// </summary>
		public int EndControlIndex(int index) {
			int res = 0;
			if (index - startControlCell > 1) {
				while (startControlCell <= index - 1) {
					res = res + widthColumns[startControlCell];
					startControlCell++;
				}
			}
			startControlCell = -1;
			if (res <= 4) return res;
			else return res - 4;
		}
		/// <summary>
		/// Counts only visible columns of the range, clipped to the exported right edge;
		/// widthAdjacentColumns is reset on every call and summed only when isCountWidth is true.
		/// </summary>
		int CalculateColumnSpan(CellRange range, bool isCountWidth) {
			int tr = range.BottomRight.Column;
			if (tr > bottomRightColumn) tr = bottomRightColumn;
			int res = 0;
			widthAdjacentColumns = 0;
			for (int i = range.TopLeft.Column; i <= tr; i++) {
				if (widthColumns.ContainsKey(i)) {
					res = res + (widthColumns[i] == 0 ? 0 : 1);
					if (isCountWidth)
						widthAdjacentColumns = widthAdjacentColumns + widthColumns[i];
				}
			}
			return res;
		}

		#endregion
	}

	/// <summary>
	/// Pairs each emitted table cell with the last row its merge covers.
	/// </summary>
	class HtmlTableCellControl {
		List<int> maxRow;
		List<DXHtmlTableCell> elements;
		public HtmlTableCellControl() {
			maxRow = new List<int>();
			elements = new List<DXHtmlTableCell>();
		}
		public void Add(int indexMaxRow, DXHtmlTableCell element) {
			maxRow.Add(indexMaxRow);
			elements.Add(element);
		}
		/// <summary>
		/// Walks backward so that RemoveAt does not shift entries not yet visited. Cells that ended
		/// before indexRow are dropped, and the rest lose one row of span for the skipped row.
		/// </summary>
		public void SkipRow(int indexRow) {
			for (int i = maxRow.Count - 1; i >= 0; i--) {
				if (maxRow[i] < indexRow)
					RemoveElement(i);
				else elements[i].RowSpan -= 1;
			}
		}
		void RemoveElement(int index) {
			elements.RemoveAt(index);
			maxRow.RemoveAt(index);
		}
	}
}
#endregion
