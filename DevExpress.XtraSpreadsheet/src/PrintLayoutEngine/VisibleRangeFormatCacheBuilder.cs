/*
 * Fills the cache only for the visible cells of a print range. Columns reported as not visible and
 * the row runs from the row visibility store are cut out, leaving a single range, a union of
 * rectangles or nothing. Each rectangle then goes to the base class population separately, so the
 * source builders clip against the visible parts.
 */
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
    using DevExpress.XtraSpreadsheet.Model;
    using DevExpress.XtraSpreadsheet.Utils;
    public class VisibleRangeFormatCacheBuilder : RangeFormatCacheBuilder {
        protected override void Populate(RangeFormatCache cache, CellRange printRange, FormattingOwnerType type) {
            CellRangeBase visibleRange = this.GetVisibleRange(printRange);
            if (visibleRange != null)
                this.PopulateRangeBase(cache, visibleRange, type);
        }
        CellRangeBase GetVisibleRange(CellRange printRange) {
            Worksheet worksheet = (Worksheet)printRange.Worksheet;
            CellRangeBase result = printRange;
            int left = printRange.LeftColumnIndex;
            int right = printRange.RightColumnIndex;
            int top = printRange.TopRowIndex;
            int bottom = printRange.BottomRowIndex;
            // Each not-visible column entry is removed over the full row span of the print range;
            // ExcludeRange may leave a union, or null, which is checked below.
            using (var columnsEnumerator = new ExistingNotVisibleColumnsEnumerator(worksheet.Columns.InnerList, left, right, false)) {
                while (columnsEnumerator.MoveNext()) {
                    Column column = columnsEnumerator.Current;
                    CellPosition topLeft = new CellPosition(column.StartIndex, top);
                    CellPosition bottomRight = new CellPosition(column.EndIndex, bottom);
                    CellRange range = new CellRange(worksheet, topLeft, bottomRight);
                    result = result.ExcludeRange(range);
                }
            }
            if (result == null)
                return null;
            // Row indexes are clamped to the sheet: a range starting at or past MaxRowCount skips
            // row exclusion, and one crossing it stops at MaxRowCount - 1.
            if (bottom >= worksheet.MaxRowCount) {
                if (top >= worksheet.MaxRowCount) 
                    return result;
                else
                    bottom = worksheet.MaxRowCount - 1;
            }
            foreach (IIndexRange rowsRange in worksheet.Rows.RowsVisibility.GetRowsIndexesRangeEnumerable(top, bottom, false)) {
                CellPosition topLeft = new CellPosition(left, rowsRange.StartIndex);
                CellPosition bottomRight = new CellPosition(right, rowsRange.EndIndex);
                CellRange range = new CellRange(worksheet, topLeft, bottomRight);
                result = result.ExcludeRange(range);
            }
            return result;
        }
        /// <summary>
        /// Calls base.Populate rather than Populate so each rectangle reaches the base
        /// implementation; the virtual call would land back in this override and compute a visible
        /// range again.
        /// </summary>
        void PopulateRangeBase(RangeFormatCache cache, CellRangeBase range, FormattingOwnerType type) {
            if (range.RangeType == CellRangeType.UnionRange) {
                var ranges = ((CellUnion)range).InnerCellRanges;
                int count = ranges.Count;
                for (int i = 0; i < count; i++)
                    this.PopulateRangeBase(cache, ranges[i], type);
            }
            else
                base.Populate(cache, range as CellRange, type);
        }
    }
}
