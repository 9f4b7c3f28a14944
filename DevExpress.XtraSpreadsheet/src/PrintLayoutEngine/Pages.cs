/*
 * Defines the kinds of printed page a builder can produce; each holds its column and row grids and
 * its own PageContent, which starts empty. A SimplePage has no repeated area. A RepeatedAreaPage
 * is itself a repeated-area page and reports IsRepeatedArea true. A Page<T> is a primary page that
 * carries an info object pointing at earlier repeated-area pages by sequence position and builds
 * its RepeatedArea on request.
 */
using System.Diagnostics;
using DevExpress.Utils;

#region Pages
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
    #region Page
    public abstract class Page {
        readonly PageGrid gridColumns;
        readonly PageGrid gridRows;
        readonly PageContent content;
        /// <summary>
        /// Both grids are required; Guard throws on null.
        /// </summary>
        protected Page(PageGrid gridColumns, PageGrid gridRows) {
            Guard.ArgumentNotNull(gridColumns, "gridColumns");
            Guard.ArgumentNotNull(gridRows, "gridRows");
            this.gridColumns = gridColumns;
            this.gridRows = gridRows;
            this.content = new PageContent();
        }
        public PageGrid GridColumns { get { return gridColumns; } }
        public PageGrid GridRows { get { return gridRows; } }
        public PageContent Content { get { return content; } }
        /// <summary>
        /// Plain settable offsets that start at 0.
        /// </summary>
        public int ColumnGridOffset { get; set; }
        public int RowGridOffset { get; set; }
        public abstract bool IsRepeatedArea { get; }
        public abstract RepeatedArea GetRepeatedArea(IPageSet collection);
    }
    #endregion
    #region SimplePage
    [DebuggerDisplay("SimplePage: C: {GridColumns.Count} f: {GridColumns.First.ModelIndex} L: {GridColumns.Last.ModelIndex}, R:{GridRows.Count}, f: {GridRows.First.ModelIndex} L: {GridRows.Last.ModelIndex} ")]
    public class SimplePage : Page {
        public SimplePage(PageGrid gridColumns, PageGrid gridRows)
            : base(gridColumns, gridRows) {
        }
        public override bool IsRepeatedArea { get { return false; } }
        public override RepeatedArea GetRepeatedArea(IPageSet collection) {
            return null;
        }
    }
    #endregion
    #region Primary page with repeated area
    /// <summary>
    /// The factory methods wrap the given sequence positions in the matching info type and return a
    /// typed page. These pages report IsRepeatedArea false, so they are not counted as
    /// repeated-area pages even though they display one.
    /// </summary>
    public abstract class PageWithRepeatedArea : Page {
        public static Page<ColumnRepeatedAreaInfo> CreatePageWithColumnRepeatedArea(PageGrid gridColumn, PageGrid gridRow, int columnRepeatedAreaIndex) {
            ColumnRepeatedAreaInfo rInfo = new ColumnRepeatedAreaInfo(columnRepeatedAreaIndex);
            return new Page<ColumnRepeatedAreaInfo>(gridColumn, gridRow, rInfo);
        }
        public static Page<RowRepeatedAreaInfo> CreatePageWithRowRepeatedArea(PageGrid gridColumn, PageGrid gridRow, int rowRepeatedAreaIndex) {
            RowRepeatedAreaInfo rInfo = new RowRepeatedAreaInfo(rowRepeatedAreaIndex);
            return new Page<RowRepeatedAreaInfo>(gridColumn, gridRow, rInfo);
        }
        /// <summary>
        /// The corner, column and row positions go to the info in that order, and callers must pass
        /// them the same way.
        /// </summary>
        public static Page<ColumnAndRowRepeatedAreaInfo> CreatePageWithColumnAndRowRepeatedArea(PageGrid gridColumn, PageGrid gridRow, int cornerRepeatedAreaIndex, int columnRepeatedAreaIndex, int rowRepeatedAreaIndex) {
            ColumnAndRowRepeatedAreaInfo rInfo = new ColumnAndRowRepeatedAreaInfo(cornerRepeatedAreaIndex, columnRepeatedAreaIndex, rowRepeatedAreaIndex);
            return new Page<ColumnAndRowRepeatedAreaInfo>(gridColumn, gridRow, rInfo);
        }
        protected PageWithRepeatedArea(PageGrid gridColumns, PageGrid gridRows) : base(gridColumns, gridRows) { }
        public override bool IsRepeatedArea { get { return false; } }
    }
    [DebuggerDisplay("Page WithRepeatedArea: C: {GridColumns.Count} f: {GridColumns.First.ModelIndex} L: {GridColumns.Last.ModelIndex}, R:{GridRows.Count}, f: {GridRows.First.ModelIndex} L: {GridRows.Last.ModelIndex} {RepeatedAreaInfo}")]
    public class Page<TRepeatedAreaInfo> : PageWithRepeatedArea where TRepeatedAreaInfo : IRepeatedAreaInfo {
        TRepeatedAreaInfo repeatedAreaInfo;
        public Page(PageGrid gridColumns, PageGrid gridRows, TRepeatedAreaInfo repeatedAreaInfo)
            : base(gridColumns, gridRows) {
            this.repeatedAreaInfo = repeatedAreaInfo;
        }
        public TRepeatedAreaInfo RepeatedAreaInfo { get { return repeatedAreaInfo; } }
        /// <summary>
        /// Looks up a builder by the info's Type, gives it this page's info, and has it create the
        /// area from the page set.
        /// </summary>
        public override RepeatedArea GetRepeatedArea(IPageSet collection) {
            RepeatedAreaBuilderBase<TRepeatedAreaInfo> builder = RepeatedAreaBuilderFactory.GetBuilder(repeatedAreaInfo.Type) as RepeatedAreaBuilderBase<TRepeatedAreaInfo>;
            builder.Info = this.RepeatedAreaInfo;
            return builder.Create(collection);
        }
    }
    #endregion
    #region RepeatedAreaPage
    [DebuggerDisplay("RepeatedAreaPage: C: {GridColumns.Count} f: {GridColumns.First.ModelIndex} L: {GridColumns.Last.ModelIndex}, R:{GridRows.Count}, f: {GridRows.First.ModelIndex} L: {GridRows.Last.ModelIndex} ")]
    public class RepeatedAreaPage : Page {
        public RepeatedAreaPage(PageGrid gridColumns, PageGrid gridRows)
            : base(gridColumns, gridRows) {
        }
        /// <summary>
        /// Returning true here makes PagesBuilderBase.CreatePage count this page in
        /// RepeatedAreaPageCount; the page returns no repeated area of its own.
        /// </summary>
        public override bool IsRepeatedArea { get { return true; } }
        public override RepeatedArea GetRepeatedArea(IPageSet collection) {
            return null;
        }
    }
    #endregion
}
#endregion
