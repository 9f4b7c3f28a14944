/*
 * Builds a worksheet ScrollInfo from a print range and the laid-out pages. It takes the sheet from
 * the last page and stores it in a field that the two hidden-count helpers read, so Calculate must
 * set it before they run. The printed counts are the size of the print range. The hidden counts
 * run from the range's top or left edge to whichever ends later: the range or the last page's last
 * grid item.
 */
namespace DevExpress.XtraSpreadsheet.Layout.Engine {
    using DevExpress.XtraSpreadsheet.Model;
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraSpreadsheet.Layout;
    public class ScrollInfoCalculator {
        Worksheet sheet;
        public ScrollInfo Calculate(CellRange printRange, IList<Page> pages) {
            // The page list must be non-empty; only the last page is read.
            Page lastPage = pages[pages.Count - 1];
            this.sheet = lastPage.Sheet;
            int printedRowCount = printRange.Height;
            // Taking the maximum also counts hidden rows that lie past the print range but are
            // still laid out on the last page.
            int hiddenRowCount = CalculateHiddenRowCount(printRange.TopRowIndex, Math.Max(printRange.BottomRowIndex, lastPage.GridRows.ActualLast.ModelIndex));
            int printedColumnCount = printRange.Width;            
            int hiddenColumnCount = CalculateHiddenColumnCount(printRange.LeftColumnIndex, Math.Max(printRange.RightColumnIndex, lastPage.GridColumns.ActualLast.ModelIndex));
            return new ScrollInfo(sheet, printedRowCount, hiddenRowCount, pages, sheet.ActiveView.GetSplitPosition(), printedColumnCount, hiddenColumnCount);
        }
        int CalculateHiddenRowCount(int firstIndex, int lastIndex) {
            return sheet.Rows.RowsVisibility.GetHiddenRowsCount(firstIndex, lastIndex);
        }
        /// <summary>
        /// Checks each column index in turn. An index with no column object counts as visible, and
        /// when the sheet has no column objects the loop is skipped and the result is 0.
        /// </summary>
        int CalculateHiddenColumnCount(int firstIndex, int lastIndex) {
            int hiddenCount = 0;
            if (sheet.Columns.Count > 0)
            for (int i = firstIndex; i <= lastIndex; ++i) {
                Column column = sheet.Columns.TryGetColumn(i);
                if (column != null && column.IsHidden)
                    hiddenCount++;
            }
            return hiddenCount;
        }
    }
}
