/*
 * Turns a grid of print page columns and page rows into a sequence of Page objects, one per call
 * to CreatePage, in either column-major (N) or row-major (Z) order. A PagesBuilderBase subclass
 * walks the page indices and hands each step to an OrderedPageBuilderBase, which decides whether
 * the page is plain, a repeated-area page, or a page that refers back to earlier repeated-area
 * pages by their position in the sequence. The ordered builders keep state between calls, so pages
 * must be requested strictly in the walk's order. The full builders also refill a caller-supplied
 * list of row infos, through PageRowInfosBuilder, when the current row grid changes.
 */
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
    #region OrderedPageBuilderBase
    /// <summary>
    /// Holds the repeated-area state for one walk. ColumnRepeatedAreaIndex and RowRepeatedAreaIndex
    /// are the page column and page row that carry the repeated areas, with -1 meaning none. The
    /// other indexes are positions in the page sequence (the pageCount passed to Build), which
    /// later pages store so they can point back at the repeated-area page they reuse.
    /// </summary>
    public abstract class OrderedPageBuilderBase {
        /// <summary>
        /// Sequence positions of the pages built in the repeated page column (N order) or the
        /// repeated page row (Z order), appended in walk order, so entry k belongs to page row k
        /// (N) or page column k (Z).
        /// </summary>
        readonly List<int> repeatedAreaIndexes = new List<int>();
        int columnRepeatedAreaIndex = -1;
        int rowRepeatedAreaIndex = -1;
        /// <summary>
        /// Sequence position of the repeated-area page in the current page column (N) or page row
        /// (Z). It is set when the walk reaches that page and reset to -1 on pages before it, so it
        /// is meaningful only for later pages of the same column or row.
        /// </summary>
        int currentPrimaryRepeatedAreaIndex = -1;
        /// <summary>
        /// Sequence position of the page where the repeated column and the repeated row cross.
        /// </summary>
        int cornerRepeatedAreaIndex = -1;
        public int ColumnRepeatedAreaIndex { get { return columnRepeatedAreaIndex; } set { columnRepeatedAreaIndex = value; } }
        public int RowRepeatedAreaIndex { get { return rowRepeatedAreaIndex; } set { rowRepeatedAreaIndex = value; } }
        protected int CurrentPrimaryRepeatedAreaIndex { get { return currentPrimaryRepeatedAreaIndex; } set { currentPrimaryRepeatedAreaIndex = value; } }
        protected int CornerRepeatedAreaIndex { get { return cornerRepeatedAreaIndex; } set { cornerRepeatedAreaIndex = value; } }
        protected List<int> RepeatedAreaIndexes { get { return repeatedAreaIndexes; } }
        protected bool HasRepeatedAreaIndexes { get { return RepeatedAreaIndexes.Count > 0; } }
        /// <summary>
        /// pageCount is the zero-based position this page will take in the output sequence;
        /// builders record it so later pages can refer back to this one.
        /// </summary>
        public abstract Page Build(PageGrid gridColumn, PageGrid gridRow, int pageColumnIndex, int pageRowIndex, int pageCount);
    }
    #endregion
    #region NOrderedPageBuilder
    public class NOrderedPageBuilder : OrderedPageBuilderBase {
        /// <summary>
        /// N order finishes each page column top to bottom before moving right. With neither
        /// repeated area set, every page is simple. When no column area is set (-1),
        /// pageColumnIndex is never below or equal to it, so every page goes through
        /// CreateAfterColumnRepeatedAreas with an empty RepeatedAreaIndexes list.
        /// </summary>
        public override Page Build(PageGrid gridColumn, PageGrid gridRow, int pageColumnIndex, int pageRowIndex, int pageCount) {
            if (ColumnRepeatedAreaIndex <= -1 && RowRepeatedAreaIndex <= -1)
                return new SimplePage(gridColumn, gridRow);
            if (pageColumnIndex < ColumnRepeatedAreaIndex)
                return CreatePageBeforeColumnRepeatedAreas(gridColumn, gridRow, pageRowIndex, pageCount);
            if (pageColumnIndex == ColumnRepeatedAreaIndex)
                return CreateRepeatedAreaPages(gridColumn, gridRow, pageRowIndex, pageCount);
            return CreateAfterColumnRepeatedAreas(gridColumn, gridRow, pageRowIndex, pageCount);
        }
        /// <summary>
        /// Handles columns left of the repeated column, where only the row repeated area matters;
        /// pageIndex is the page row. Rows above the repeated row are simple, the repeated row
        /// becomes a RepeatedAreaPage whose position is remembered, and rows below point back to
        /// it. This works because N order visits the repeated row before the rows under it in the
        /// same column.
        /// </summary>
        Page CreatePageBeforeColumnRepeatedAreas(PageGrid gridColumn, PageGrid gridRow, int pageIndex, int pageCount) {
            if (pageIndex < RowRepeatedAreaIndex || RowRepeatedAreaIndex < 0) {
                // Clears the position left over from the previous page column.
                CurrentPrimaryRepeatedAreaIndex = -1;
                return new SimplePage(gridColumn, gridRow);
            }
            if (pageIndex == RowRepeatedAreaIndex) {
                CurrentPrimaryRepeatedAreaIndex = pageCount;
                return new RepeatedAreaPage(gridColumn, gridRow);
            }
            return PageWithRepeatedArea.CreatePageWithRowRepeatedArea(gridColumn, gridRow, CurrentPrimaryRepeatedAreaIndex);
        }
        /// <summary>
        /// Every page of the repeated column is itself a repeated-area page. Rows are visited 0, 1,
        /// 2 and so on within this column, so after the append RepeatedAreaIndexes[r] is the
        /// position of page row r. The page that also lies in the repeated row is recorded as the
        /// corner.
        /// </summary>
        Page CreateRepeatedAreaPages(PageGrid gridColumn, PageGrid gridRow, int pageIndex, int pageCount) {
            int repeatedAreaPageIndex = pageCount;
            RepeatedAreaIndexes.Add(repeatedAreaPageIndex);
            if (pageIndex == RowRepeatedAreaIndex)
                CornerRepeatedAreaIndex = repeatedAreaPageIndex;
            return new RepeatedAreaPage(gridColumn, gridRow);
        }
        /// <summary>
        /// Handles columns right of the repeated column, or every column when none is set. Rows
        /// above the repeated row reuse the same-row page of the repeated column, and the repeated
        /// row yields a RepeatedAreaPage. Rows below it reuse the corner, the same-row
        /// repeated-column page and this column's repeated-row page. Example with 3x3 pages and
        /// both indexes 0: column 0 gives positions 0, 1, 2 and corner 0; (column 1, row 0) is
        /// position 3 and becomes the primary; (column 1, row 1) at position 4 gets corner 0,
        /// column area 1 and row area 3.
        /// </summary>
        Page CreateAfterColumnRepeatedAreas(PageGrid gridColumn, PageGrid gridRow, int pageIndex, int pageCount) {
            if (pageIndex < RowRepeatedAreaIndex || RowRepeatedAreaIndex < 0) {
                CurrentPrimaryRepeatedAreaIndex = -1;
                if (HasRepeatedAreaIndexes) {
                    // Indexing by page row works because the repeated column lies to the left and
                    // all of its page rows were visited before this column was reached.
                    int currentRepeatedAreaPageIndex = RepeatedAreaIndexes[pageIndex];
                    return PageWithRepeatedArea.CreatePageWithColumnRepeatedArea(gridColumn, gridRow, currentRepeatedAreaPageIndex);
                }
                return new SimplePage(gridColumn, gridRow);
            }
            if (pageIndex == RowRepeatedAreaIndex) {
                CurrentPrimaryRepeatedAreaIndex = pageCount;
                return new RepeatedAreaPage(gridColumn, gridRow);
            }
            if (HasRepeatedAreaIndexes) {
                int currentRepeatedAreaPageIndex = RepeatedAreaIndexes[pageIndex];
                return PageWithRepeatedArea.CreatePageWithColumnAndRowRepeatedArea(gridColumn, gridRow, CornerRepeatedAreaIndex, currentRepeatedAreaPageIndex, CurrentPrimaryRepeatedAreaIndex);
            }
            return PageWithRepeatedArea.CreatePageWithRowRepeatedArea(gridColumn, gridRow, CurrentPrimaryRepeatedAreaIndex);
        }
    }
    #endregion
    #region ZOrderedPageBuilder
    public class ZOrderedPageBuilder : OrderedPageBuilderBase {
        /// <summary>
        /// Mirror of the N builder for Z order, which finishes each page row left to right before
        /// moving down. Page rows and columns swap roles: pageIndex in the helpers is the page
        /// column, and RepeatedAreaIndexes[c] holds the position of page column c in the repeated
        /// row.
        /// </summary>
        public override Page Build(PageGrid gridColumn, PageGrid gridRow, int pageColumnIndex, int pageRowIndex, int pageCount) {
            if (ColumnRepeatedAreaIndex <= -1 && RowRepeatedAreaIndex <= -1)
                return new SimplePage(gridColumn, gridRow);
            if (pageRowIndex < RowRepeatedAreaIndex)
                return CreatePageBeforeRowRepeatedAreas(gridColumn, gridRow, pageColumnIndex, pageCount);
            if (pageRowIndex == RowRepeatedAreaIndex)
                return CreateRepeatedAreaPages(gridColumn, gridRow, pageColumnIndex, pageCount);
            return CreateAfterRowRepeatedAreas(gridColumn, gridRow, pageColumnIndex, pageCount);
        }
        Page CreatePageBeforeRowRepeatedAreas(PageGrid gridColumn, PageGrid gridRow, int pageIndex, int pageCount) {
            if (pageIndex < ColumnRepeatedAreaIndex || ColumnRepeatedAreaIndex < 0) {
                CurrentPrimaryRepeatedAreaIndex = -1;
                return new SimplePage(gridColumn, gridRow);
            }
            if (pageIndex == ColumnRepeatedAreaIndex) {
                CurrentPrimaryRepeatedAreaIndex = pageCount;
                return new RepeatedAreaPage(gridColumn, gridRow);
            }
            return PageWithRepeatedArea.CreatePageWithColumnRepeatedArea(gridColumn, gridRow, CurrentPrimaryRepeatedAreaIndex);
        }
        Page CreateRepeatedAreaPages(PageGrid gridColumn, PageGrid gridRow, int pageIndex, int pageCount) {
            int repeatedAreaPageIndex = pageCount;
            RepeatedAreaIndexes.Add(repeatedAreaPageIndex);
            if (pageIndex == ColumnRepeatedAreaIndex)
                CornerRepeatedAreaIndex = repeatedAreaPageIndex;
            return new RepeatedAreaPage(gridColumn, gridRow);
        }
        Page CreateAfterRowRepeatedAreas(PageGrid gridColumn, PageGrid gridRow, int pageIndex, int pageCount) {
            if (pageIndex < ColumnRepeatedAreaIndex || ColumnRepeatedAreaIndex < 0) {
                CurrentPrimaryRepeatedAreaIndex = -1;
                if (HasRepeatedAreaIndexes) {
                    int currentRepeatedAreaPageIndex = RepeatedAreaIndexes[pageIndex];
                    return PageWithRepeatedArea.CreatePageWithRowRepeatedArea(gridColumn, gridRow, currentRepeatedAreaPageIndex);
                }
                return new SimplePage(gridColumn, gridRow);
            }
            if (pageIndex == ColumnRepeatedAreaIndex) {
                CurrentPrimaryRepeatedAreaIndex = pageCount;
                return new RepeatedAreaPage(gridColumn, gridRow);
            }
            if (HasRepeatedAreaIndexes) {
                int currentRepeatedAreaPageIndex = RepeatedAreaIndexes[pageIndex];
                // The argument order differs from the N builder. Here the current primary is the
                // same-row page in the repeated column, and the list entry is the same-column page
                // in the repeated row, so the two swap places to reach the column and row
                // parameters.
                return PageWithRepeatedArea.CreatePageWithColumnAndRowRepeatedArea(gridColumn, gridRow, CornerRepeatedAreaIndex, CurrentPrimaryRepeatedAreaIndex, currentRepeatedAreaPageIndex);
            }
            return PageWithRepeatedArea.CreatePageWithColumnRepeatedArea(gridColumn, gridRow, CurrentPrimaryRepeatedAreaIndex);
        }
    }
    #endregion
    #region PagesBuilderBase
    /// <summary>
    /// Walks page indices starting from (-1, -1) and counts the pages produced. Subclasses advance
    /// CurrentPageColumnIndex and CurrentPageRowIndex in CreatePageCore and call ChangeColumn or
    /// ChangeRow, which run a hook and then ask the ordered builder for the page.
    /// </summary>
    public abstract class PagesBuilderBase {
        readonly OrderedPageBuilderBase pageBuilder;
        readonly int pageRowsCount;
        readonly int pageColumnsCount;
        int currentPageColumnIndex;
        int currentPageRowIndex;
        int pagesCount;
        int repeatedAreaPageCount;
        /// <summary>
        /// Both counts must be positive, or Guard throws. CreatePageBuilder runs from this
        /// constructor before any derived constructor body, so an override must not rely on fields
        /// the derived class sets.
        /// </summary>
        protected PagesBuilderBase(int pageColumnsCount, int pageRowsCount) {
            Guard.ArgumentPositive(pageColumnsCount, "pageColumnsCount");
            Guard.ArgumentPositive(pageRowsCount, "pageRowsCount");
            this.pageColumnsCount = pageColumnsCount;
            this.pageRowsCount = pageRowsCount;
            this.currentPageColumnIndex = -1;
            this.currentPageRowIndex = -1;
            this.pagesCount = 0;
            this.repeatedAreaPageCount = 0;
            this.pageBuilder = CreatePageBuilder();
        }
        protected abstract OrderedPageBuilderBase CreatePageBuilder();
        public int CurrentPageColumnIndex { get { return currentPageColumnIndex; } set { currentPageColumnIndex = value; } }
        public int CurrentPageRowIndex { get { return currentPageRowIndex; } set { currentPageRowIndex = value; } }
        protected int PageColumnsCount { get { return pageColumnsCount; } }
        protected int PageRowsCount { get { return pageRowsCount; } }
        public int PagesCount { get { return pagesCount; } }

        /// <summary>
        /// Forwarded to the ordered builder, which reads them on every Build. Values set after
        /// pages exist affect only later pages, and positions already recorded stay as they are.
        /// </summary>
        public int ColumnRepeatedAreaIndex { get { return pageBuilder.ColumnRepeatedAreaIndex; } set { pageBuilder.ColumnRepeatedAreaIndex = value; } }
        public int RowRepeatedAreaIndex { get { return pageBuilder.RowRepeatedAreaIndex; } set { pageBuilder.RowRepeatedAreaIndex = value; } }
        public int RepeatedAreaPageCount { get { return repeatedAreaPageCount; } }

        /// <summary>
        /// Passes the count before incrementing it, so a page's sequence position is its zero-based
        /// index. Null means the walk is finished and leaves both counters unchanged; the indices
        /// only grow past their limits, so later calls keep returning null. RepeatedAreaPageCount
        /// counts only pages whose IsRepeatedArea is true.
        /// </summary>
        public Page CreatePage(IPageSetGrid gridColumns, IPageSetGrid gridRows) {
            Page result = CreatePageCore(pagesCount, gridColumns, gridRows);
            if (result != null) {
                pagesCount++;
                if (result.IsRepeatedArea)
                    repeatedAreaPageCount++;
            }
            return result;
        }
        protected abstract Page CreatePageCore(int pagesCount, IPageSetGrid gridColumns, IPageSetGrid gridRows);
        PageGrid GetPageGrid(IPageSetGrid setGrid, int index) {
            return setGrid[index];
        }
        Page BuildPage(int pagesCount, PageGrid columnGrid, PageGrid rowGrid) {
            int columnIndex = CurrentPageColumnIndex;
            int rowIndex = CurrentPageRowIndex;
            return pageBuilder.Build(columnGrid, rowGrid, columnIndex, rowIndex, pagesCount);
        }
        protected PageGrid GetColumnGrid(IPageSetGrid gridColumns) {
            return GetPageGrid(gridColumns, CurrentPageColumnIndex);
        }
        protected PageGrid GetRowGrid(IPageSetGrid gridRows) {
            return GetPageGrid(gridRows, CurrentPageRowIndex);
        }
        /// <summary>
        /// The hook runs before Build, so a subclass can refresh per-page data such as row infos
        /// before the page is created.
        /// </summary>
        protected Page ChangeColumn(int pagesCount, PageGrid columnGrid, PageGrid rowGrid) {
            OnChangeColumn(pagesCount, columnGrid, rowGrid);
            return BuildPage(pagesCount, columnGrid, rowGrid);
        }
        protected Page ChangeRow(int pagesCount, PageGrid columnGrid, PageGrid rowGrid) {
            OnChangeRow(pagesCount, columnGrid, rowGrid);
            return BuildPage(pagesCount, columnGrid, rowGrid);
        }
        protected virtual void OnChangeColumn(int pagesCount, PageGrid columnGrid, PageGrid rowGrid) {
        }
        protected virtual void OnChangeRow(int pagesCount, PageGrid columnGrid, PageGrid rowGrid) {
        }
    }
    #endregion
    #region NOrderedPreliminaryPagesBuilder
    public class NOrderedPreliminaryPagesBuilder : PagesBuilderBase {
        public NOrderedPreliminaryPagesBuilder(int pageColumnsCount, int pageRowsCount) : base(pageColumnsCount, pageRowsCount) { }
        protected override OrderedPageBuilderBase CreatePageBuilder() {
            return new NOrderedPageBuilder();
        }
        /// <summary>
        /// N order starts at (0, 0) on the first call. Each later call moves one page row down, and
        /// past the last row it moves to the top of the next page column. With 2 columns and 2 rows
        /// the pages come out as (c0, r0), (c0, r1), (c1, r0), (c1, r1), then null.
        /// </summary>
        protected override Page CreatePageCore(int pagesCount, IPageSetGrid gridColumns, IPageSetGrid gridRows) {
            if (CurrentPageColumnIndex == -1) {
                CurrentPageColumnIndex = 0;
                CurrentPageRowIndex = 0;
                return ChangeColumn(pagesCount, GetColumnGrid(gridColumns), GetRowGrid(gridRows));
            }
            CurrentPageRowIndex++;
            if (CurrentPageRowIndex < PageRowsCount)
                return ChangeRow(pagesCount, gridColumns[CurrentPageColumnIndex], gridRows[CurrentPageRowIndex]);
            CurrentPageColumnIndex++;
            if (CurrentPageColumnIndex < PageColumnsCount) {
                CurrentPageRowIndex = 0;
                return ChangeColumn(pagesCount, GetColumnGrid(gridColumns), GetRowGrid(gridRows));
            }
            return null;
        }
    }
    /// <summary>
    /// Keeps the caller's pageRowInfos list filled for the current page. In N order the row grid
    /// changes on every step, so both hooks rebuild the list. It is cleared and refilled in place,
    /// so its contents describe only the most recent page.
    /// </summary>
    public class NOrderedPagesBuilder : NOrderedPreliminaryPagesBuilder {
        readonly PageRowInfosBuilder pageRowInfosBuilder;
        readonly List<PreliminaryPageRowInfo> pageRowInfos;
        public NOrderedPagesBuilder(PreliminaryDocumentLayout layout, List<PreliminaryPageRowInfo> pageRowInfos, int pageColumnsCount, int pageRowsCount) 
            : base (pageColumnsCount, pageRowsCount) {
            Guard.ArgumentNotNull(layout, "layout");
            pageRowInfosBuilder = new PageRowInfosBuilder(layout);
            this.pageRowInfos = pageRowInfos;
        }
        protected override void OnChangeColumn(int pagesCount, PageGrid columnGrid, PageGrid rowGrid) {
            BuildPageRowInfos(rowGrid);
        }
        protected override void OnChangeRow(int pagesCount, PageGrid columnGrid, PageGrid rowGrid) {
            BuildPageRowInfos(rowGrid);
        }
        void BuildPageRowInfos(PageGrid rowGrid) {
            pageRowInfos.Clear();
            pageRowInfosBuilder.Build(pageRowInfos, rowGrid);
        }
    }
    #endregion
    #region ZOrderedPreliminaryPagesBuilder
    public class ZOrderedPreliminaryPagesBuilder : PagesBuilderBase {
        public ZOrderedPreliminaryPagesBuilder(int pageColumnsCount, int pageRowsCount) : base(pageColumnsCount, pageRowsCount) { }
        protected override OrderedPageBuilderBase CreatePageBuilder() {
            return new ZOrderedPageBuilder();
        }
        /// <summary>
        /// Z order starts at (0, 0) on the first call. Each later call moves one page column right,
        /// and past the last column it moves to the first column of the next page row. With 2
        /// columns and 2 rows the pages come out as (r0, c0), (r0, c1), (r1, c0), (r1, c1), then
        /// null.
        /// </summary>
        protected override Page CreatePageCore(int pagesCount, IPageSetGrid gridColumns, IPageSetGrid gridRows) {
            if (CurrentPageRowIndex == -1) {
                CurrentPageRowIndex = 0;
                CurrentPageColumnIndex = 0;
                return ChangeRow(pagesCount, GetColumnGrid(gridColumns), GetRowGrid(gridRows));
            }
            CurrentPageColumnIndex++;
            if (CurrentPageColumnIndex < PageColumnsCount)
                return ChangeColumn(pagesCount, GetColumnGrid(gridColumns), GetRowGrid(gridRows));
            CurrentPageRowIndex++;
            if (CurrentPageRowIndex < PageRowsCount) {
                CurrentPageColumnIndex = 0;
                return ChangeRow(pagesCount, GetColumnGrid(gridColumns), GetRowGrid(gridRows));
            }
            return null;
        }
    }
    #endregion
    #region ZOrderedPagesBuilder
    /// <summary>
    /// In Z order the row grid stays the same while the walk moves across columns. The row infos
    /// are therefore rebuilt only on ChangeRow and reused by the other pages of that page row; the
    /// list is cleared first.
    /// </summary>
    public class ZOrderedPagesBuilder : ZOrderedPreliminaryPagesBuilder {
        readonly PageRowInfosBuilder pageRowInfosBuilder;
        readonly List<PreliminaryPageRowInfo> pageRowInfos;
        public ZOrderedPagesBuilder(PreliminaryDocumentLayout layout, List<PreliminaryPageRowInfo> pageRowInfos, int pageColumnsCount, int pageRowsCount) 
            : base (pageColumnsCount, pageRowsCount) {
            Guard.ArgumentNotNull(layout, "layout");
            Guard.ArgumentNotNull(pageRowInfos, "pageRowInfos");
            pageRowInfosBuilder = new PageRowInfosBuilder(layout);
            this.pageRowInfos = pageRowInfos;
        }
        protected override void OnChangeRow(int pagesCount, PageGrid columnGrid, PageGrid rowGrid) {
            pageRowInfos.Clear();
            pageRowInfosBuilder.Build(pageRowInfos, rowGrid);
        }
    }
    #endregion
    #region PageRowInfosBuilder
    /// <summary>
    /// Copies the slice of the layout's SingleBoxRowInfos that falls within one row grid into a
    /// target list, finding the slice by binary search on model row index.
    /// </summary>
    public class PageRowInfosBuilder {
        readonly ChunkedList<PreliminaryPageRowInfo> preliminaryInfos;
        readonly RowInfoRowIndexComparable predicate; 
        public PageRowInfosBuilder(PreliminaryDocumentLayout layout) {
            Guard.ArgumentNotNull(layout, "layout");
            this.preliminaryInfos = layout.SingleBoxRowInfos;
            predicate = new RowInfoRowIndexComparable(layout.PreliminaryPage);
        }
        /// <summary>
        /// Does nothing when the search finds no info at or after the grid's first model row.
        /// Otherwise it adds a leading entry with the first info's GridRowIndex and the
        /// LastCellIndex of the info just before it (0 when the slice starts the list), then the
        /// infos first through last inclusive. The target list is not cleared here, so callers
        /// clear it first.
        /// </summary>
        public void Build(List<PreliminaryPageRowInfo> pageRowInfos, PageGrid targetGridRow) {
            int first = GetFirstRowInfoIndex(targetGridRow);
            if (first < 0)
                return;
            int last = GetLastRowInfoIndex(targetGridRow, first);

            PreliminaryPageRowInfo startSpaceInfo = new PreliminaryPageRowInfo();
            startSpaceInfo.GridRowIndex = preliminaryInfos[first].GridRowIndex;
            startSpaceInfo.LastCellIndex = first == 0 ? 0 : preliminaryInfos[first - 1].LastCellIndex;
            pageRowInfos.Add(startSpaceInfo);
            for (int i = first; i <= last; i++) {
                pageRowInfos.Add(preliminaryInfos[i]);
            }
        }
        /// <summary>
        /// A negative result is the complement of the insertion point, so a missing row maps to the
        /// info at that point. An insertion point at the end means the grid starts past every info,
        /// which is reported as -1.
        /// </summary>
        int GetFirstRowInfoIndex(PageGrid targetGridRow) {
            predicate.ModelRowIndex = targetGridRow.First.ModelIndex;
            int index = Algorithms.BinarySearchReverseOrder<PreliminaryPageRowInfo>(preliminaryInfos, predicate);
            if (index < 0) {
                index = ~index;
                if (index >= preliminaryInfos.Count)
                    return -1;
            }
            return index;
        }
        /// <summary>
        /// Searches only after firstIndex. When the last model row is missing, the insertion point
        /// is stepped back by one to the info before it, or clamped to the final info when it lies
        /// past the end. Example: with 10 infos, insertion point 6 gives index 5 and insertion
        /// point 10 gives index 9.
        /// </summary>
        int GetLastRowInfoIndex(PageGrid targetGridRow, int firstIndex) {
            predicate.ModelRowIndex = targetGridRow.Last.ModelIndex;
            int lastCount = preliminaryInfos.Count;
            int index = Algorithms.BinarySearchReverseOrder<PreliminaryPageRowInfo>(preliminaryInfos, predicate, firstIndex + 1, lastCount - 1);
            if (index < 0) {
                index = ~index;
                if (index >= lastCount)
                    index = lastCount - 1;
                else
                    index--;
            }
            return index;
        }
    }
    #endregion
}
