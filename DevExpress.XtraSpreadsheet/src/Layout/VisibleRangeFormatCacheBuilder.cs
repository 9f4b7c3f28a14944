/*
 * Limits base cache building to the visible part of a print range. GetVisibleRange cuts two kinds
 * of strip out of the range. It first removes a full-height strip for each existing not-visible
 * column, then a full-width strip for each row index range that rows visibility returns. The
 * result is a single range, a union or null. PopulateRangeBase recursively splits unions and runs
 * the base Populate on each plain range, so every piece fills the same cache.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Layout {
	public class VisibleRangeFormatCacheBuilder : RangeFormatCacheBuilder {
		protected override void Populate(RangeFormatCache cache, CellRange printRange, FormattingOwnerType type) {
			CellRangeBase visibleRange = GetVisibleRange(printRange);
			if (visibleRange != null)
				PopulateRangeBase(cache, visibleRange, type);
		}
		CellRangeBase GetVisibleRange(CellRange printRange) {
			Worksheet worksheet = (Worksheet)printRange.Worksheet;
			CellRangeBase compressedRange = printRange;
			int startColumn = printRange.LeftColumnIndex;
			int endColumn = printRange.RightColumnIndex;
			int startRow = printRange.TopRowIndex;
			int endRow = printRange.BottomRowIndex;

			// Each existing not-visible column entry is removed across the range's whole row span,
			// from startRow to endRow.
			using (IEnumerator<Column> columnsEnumerator = new ExistingNotVisibleColumnsEnumerator(worksheet.Columns.InnerList, startColumn, endColumn, false)) {
				while (columnsEnumerator.MoveNext()) {
					Column column = columnsEnumerator.Current;
					CellPosition topLeft = new CellPosition(column.StartIndex, startRow);
					CellPosition bottomRight = new CellPosition(column.EndIndex, endRow);
					CellRange excludedRange = new CellRange(worksheet, topLeft, bottomRight);
					compressedRange = compressedRange.ExcludeRange(excludedRange);
				}
			}
			// When the hidden columns cover the whole range nothing is left, and Populate adds
			// nothing to the cache.
			if (compressedRange == null)
				return null;
			// Row lookup is clipped to the last sheet row. For example, with MaxRowCount 1048576
			// and endRow 1048576, endRow becomes 1048575. If even startRow is beyond the sheet,
			// row exclusion is skipped and the column-only result is returned.
			if (endRow >= worksheet.MaxRowCount) {
				if (startRow >= worksheet.MaxRowCount)
					return compressedRange;
				endRow = worksheet.MaxRowCount - 1;
			}
			foreach (Utils.IIndexRange indexRange in worksheet.Rows.RowsVisibility.GetRowsIndexesRangeEnumerable(startRow, endRow, false)) {
				CellPosition topLeft = new CellPosition(startColumn, indexRange.StartIndex);
				CellPosition bottomRight = new CellPosition(endColumn, indexRange.EndIndex);
				CellRange excludedRange = new CellRange(worksheet, topLeft, bottomRight);
				compressedRange = compressedRange.ExcludeRange(excludedRange);
			}
			return compressedRange;
		}

		void PopulateRangeBase(RangeFormatCache cache, CellRangeBase range, FormattingOwnerType type) {
			// A union is split into its inner ranges, and each inner range is handled recursively
			// until plain ranges reach the base builder.
			if (range.RangeType == CellRangeType.UnionRange) {
				List<CellRangeBase> innerRanges = ((CellUnion)range).InnerCellRanges;
				int count = innerRanges.Count;
				for (int i = 0; i < count; i++)
					PopulateRangeBase(cache, innerRanges[i], type);
			} else
				base.Populate(cache, range as CellRange, type);
		}
	}
}
