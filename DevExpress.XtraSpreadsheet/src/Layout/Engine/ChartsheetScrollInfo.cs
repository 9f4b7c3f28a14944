/*
 * Holds the scroll state of a chartsheet as plain settable properties with no logic. The
 * chartsheet layout calculator fills in the row and column maximums, large changes and scroll
 * indices.
 */
namespace DevExpress.XtraSpreadsheet.Layout.Engine {
    using DevExpress.XtraSpreadsheet.Layout;
    public class ChartsheetScrollInfo : IScrollInfo {
        public int ScrollBottomRowModelIndex { get; set; }
        public int ScrollRightColumnModelIndex { get; set; }
        public int ScrollTopRowModelIndex { get; set; }
        public int ScrollLeftColumnModelIndex { get; set; }
        public int ScrollRowIndex { get; set; }
        public int ScrollColumnIndex { get; set; }
        public int MaximumRow { get; set; }
        public int MaximumColumn { get; set; }
        public int LargeChangeRow { get; set; }
        public int LargeChangeColumn { get; set; }
        /// <summary>
        /// When true, the layout calculator skips recomputing the other values.
        /// </summary>
        public bool IsValid { get; set; }
    }
}
