/*
 * Lays out a chartsheet as a single page that is the size of the view and holds one centered
 * chart. CalculateLayout runs every step in a fixed order. First, when zoom-to-fit is set, it
 * rewrites the view's zoom scale, and only then scales the chart size. Next it computes the
 * margins, the chart rectangle and the three-item column and row grids. It then builds or reuses
 * the scroll state from the grids' extents. Last, it adds a chart drawing box, shifted by the
 * scroll offset. It writes ZoomScale on the chartsheet view and shares one scroll-info object
 * between the chartsheet selection and the layout.
 */
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.Layout.Engine {
    public class ChartsheetDocumentLayoutCalculator {
        /// <summary>
        /// Margins in layout units: the left and top margins are at least 20 and the right and
        /// bottom margins at least 40, even when the chart is larger than the view.
        /// </summary>
        const int MinTopLeftOffset = 20;
        const int MinBottomRightOffset = 40;
        readonly DocumentLayout layout;
        readonly Chartsheet chartsheet;
        readonly Rectangle viewBounds;
        public ChartsheetDocumentLayoutCalculator(DevExpress.XtraSpreadsheet.Layout.DocumentLayout layout, Chartsheet chartsheet, Rectangle viewBounds) {
            this.layout = layout;
            this.chartsheet = chartsheet;
            this.viewBounds = viewBounds;
        }
        DocumentLayout Layout { get { return layout; } }
        Chartsheet Chartsheet { get { return chartsheet; } }
        Rectangle ViewBounds { get { return viewBounds; } }
        /// <summary>
        /// ZoomScale is a percentage, so a scale of 150 gives a factor of 1.5.
        /// </summary>
        float ZoomFactor { get { return Chartsheet.Properties.ChartsheetView.ZoomScale / 100f; } }
        public void CalculateLayout() {
            DocumentModelUnitToLayoutUnitConverter converter = Chartsheet.Workbook.ToDocumentLayoutUnitConverter;
            // This must run before the sizes are computed, because it rewrites the ZoomScale that
            // ZoomFactor reads.
            if (Chartsheet.Properties.ChartsheetView.ZoomToFit)
                CalculateZoomFactor();
            // A chart 800 layout units wide at a zoom scale of 150 becomes 1200 wide.
            int chartWidth = (int)Math.Round(converter.ToLayoutUnits(Chartsheet.InnerDrawingObject.Width) * ZoomFactor);
            int chartHeight = (int)Math.Round(converter.ToLayoutUnits(Chartsheet.InnerDrawingObject.Height) * ZoomFactor);
            RectangleOffset offset = CalculateOffset(chartWidth, chartHeight);
            Rectangle chartBounds = CalculateChartBounds(offset, chartWidth, chartHeight);
            // Each grid holds three adjacent items: the leading margin, the chart span and the
            // trailing margin.
            DevExpress.XtraSpreadsheet.Layout.PageGrid columnPages = CreatePageGrid(offset.LeftOffset, chartBounds.Width, offset.RightOffset);
            DevExpress.XtraSpreadsheet.Layout.PageGrid rowPages = CreatePageGrid(offset.TopOffset, chartBounds.Height, offset.BottomOffset);
            Page firstPage = new Page(layout, Chartsheet, columnPages, rowPages);
            // The page covers the view itself, not the possibly larger chart area.
            firstPage.Bounds = ViewBounds;
            firstPage.ClientBounds = ViewBounds;
            this.Layout.Pages.Add(firstPage);
            int chartsheetAreaWidth = columnPages.ActualExtent;
            int chartsheetAreaHeight = rowPages.ActualExtent;
            CalculateScrollInfo(chartsheetAreaWidth, chartsheetAreaHeight);
            // Integer division turns the area width into units per scroll step before it is
            // multiplied. For example, an area 1230 wide with MaximumColumn 123 gives 10 per step,
            // so ScrollColumnIndex 5 shifts the chart 50 to the left.
            int scrollOffsetX = (this.Layout.ScrollInfo.MaximumColumn != 0) ? chartsheetAreaWidth / this.Layout.ScrollInfo.MaximumColumn * this.Layout.ScrollInfo.ScrollColumnIndex : 0;
            int scrollOffsetY = (this.Layout.ScrollInfo.MaximumRow != 0) ? chartsheetAreaHeight / this.Layout.ScrollInfo.MaximumRow * this.Layout.ScrollInfo.ScrollRowIndex : 0;
            Rectangle scrollChartBounds = new Rectangle(chartBounds.X - scrollOffsetX, chartBounds.Y - scrollOffsetY, chartBounds.Width, chartBounds.Height);
            DrawingBox drawingBox = null;
            // A supported chart gets a ChartBox and an unsupported one gets a placeholder box.
            // Without an inner chart, the drawing object is passed through an "as ChartEx" cast,
            // which yields null when it is not a ChartEx.
            if (Chartsheet.InnerChart != null)
                drawingBox = (Chartsheet.InnerChart.IsSupported) ? (DrawingBox)new ChartBox(Chartsheet.InnerChart, scrollChartBounds) : (DrawingBox)new UnsupportedChartBox(Chartsheet.InnerChart, scrollChartBounds);
            else
                drawingBox = new UnsupportedChartBox(Chartsheet.InnerDrawingObject as ChartEx, scrollChartBounds);
            firstPage.DrawingBoxes.Add(drawingBox);
        }
        /// <summary>
        /// Takes the smaller of the width and height ratios so the whole chart fits. For a 1000x600
        /// view and a 500x400 chart, the ratios are 2.0 and 1.5, so the zoom scale is set to 150.
        /// </summary>
        void CalculateZoomFactor() {
            DocumentModelUnitToLayoutUnitConverter converter = Chartsheet.Workbook.ToDocumentLayoutUnitConverter;
            int chartAreaWidth = (int)Math.Round(converter.ToLayoutUnits(Chartsheet.InnerDrawingObject.Width));
            int chartAreaHeight = (int)Math.Round(converter.ToLayoutUnits(Chartsheet.InnerDrawingObject.Height));
            float widthZoomFactor = (float)ViewBounds.Width / chartAreaWidth;
            float heightZoomFactor = (float)ViewBounds.Height / chartAreaHeight;
            float zoomFactor = Math.Min(widthZoomFactor, heightZoomFactor);
            Chartsheet.Properties.ChartsheetView.SetZoomScaleCore(Convert.ToInt32(zoomFactor * 100));
        }
        /// <summary>
        /// With zoom-to-fit, the chart fills the view minus the margins instead of using the scaled
        /// size; each side is clamped so it never drops below zero.
        /// </summary>
        Rectangle CalculateChartBounds(RectangleOffset offset, int chartWidth, int chartHeight) {
            bool zoomToFit = Chartsheet.Properties.ChartsheetView.ZoomToFit;
            int x = offset.LeftOffset;
            int y = offset.TopOffset;
            int width = Math.Max(0, zoomToFit ? ViewBounds.Width - offset.LeftOffset - offset.RightOffset : chartWidth);
            int height = Math.Max(0, zoomToFit ? ViewBounds.Height - offset.TopOffset - offset.BottomOffset : chartHeight);
            return new Rectangle(x, y, width, height);
        }
        /// <summary>
        /// Splits the space left over in the view evenly to center the chart, subject to the
        /// minimum margins. A 1000-wide view and a 600-wide chart give 200 on each side. With a
        /// 990-wide chart the split would be 5, so the margins become 20 and 40, and the total of
        /// 1050 exceeds the view and makes it scroll.
        /// </summary>
        RectangleOffset CalculateOffset(int width, int height) {
            int deltaX = (ViewBounds.Width - width) / 2;
            int deltaY = (ViewBounds.Height - height) / 2;
            int leftOffset = Math.Max(MinTopLeftOffset, deltaX);
            int topOffset = Math.Max(MinTopLeftOffset, deltaY);
            int rightOffset = Math.Max(MinBottomRightOffset, deltaX);
            int bottomOffset = Math.Max(MinBottomRightOffset, deltaY);
            // The constructor takes the offsets in the order bottom, left, right, top.
            return new RectangleOffset(bottomOffset, leftOffset, rightOffset, topOffset);
        }
        /// <summary>
        /// The items span [0, start), [start, start+size) and [start+size, start+size+end), and
        /// each has Index and ModelIndex 0, 1 and 2.
        /// </summary>
        DevExpress.XtraSpreadsheet.Layout.PageGrid CreatePageGrid(int startOffset, int chartSize, int endOffset) {
            DevExpress.XtraSpreadsheet.Layout.PageGrid columns = new DevExpress.XtraSpreadsheet.Layout.PageGrid();
            columns.Add(CreatePageItem(0, startOffset, columns.Count));
            columns.Add(CreatePageItem(startOffset, chartSize, columns.Count));
            columns.Add(CreatePageItem(startOffset + chartSize, endOffset, columns.Count));
            return columns;
        }
        DevExpress.XtraSpreadsheet.Layout.PageGridItem CreatePageItem(int near, int extent, int index) {
            return new DevExpress.XtraSpreadsheet.Layout.PageGridItem { Near = near, Extent = extent, Index = index, ModelIndex = index };
        }
        /// <summary>
        /// Recomputes only when the scroll info is missing or invalid. Ranges are counted in steps
        /// of 10 layout units. For a view 1000 wide and an area 1500 wide, MaximumColumn is 150 and
        /// LargeChangeColumn is 100, and the index is clamped to 51 or less. When the area fits the
        /// view, everything is 0.
        /// </summary>
        void CalculateScrollInfo(int chartsheetAreaWidth, int chartsheetAreaHeight) {
            ChartsheetViewSelection modelSelection = Chartsheet.Selection;
            if (modelSelection.ScrollInfo == null)
                modelSelection.ScrollInfo = new ChartsheetScrollInfo();
            if (!modelSelection.ScrollInfo.IsValid) {
                ChartsheetScrollInfo scrollInfo = modelSelection.ScrollInfo;
                scrollInfo.MaximumColumn = ViewBounds.Width < chartsheetAreaWidth ? chartsheetAreaWidth / 10 : 0;
                scrollInfo.LargeChangeColumn = ViewBounds.Width < chartsheetAreaWidth ? Math.Max(0, ViewBounds.Width / 10) : 0;
                scrollInfo.ScrollColumnIndex = scrollInfo.MaximumColumn == 0 ? 0 : Math.Min(scrollInfo.ScrollColumnIndex, scrollInfo.MaximumColumn - scrollInfo.LargeChangeColumn + 1);
                scrollInfo.MaximumRow = ViewBounds.Height < chartsheetAreaHeight ? chartsheetAreaHeight / 10 : 0;
                scrollInfo.LargeChangeRow = ViewBounds.Height < chartsheetAreaHeight ? Math.Max(0, ViewBounds.Height / 10) : 0;
                scrollInfo.ScrollRowIndex = scrollInfo.MaximumRow == 0 ? 0 : Math.Min(scrollInfo.ScrollRowIndex, scrollInfo.MaximumRow - scrollInfo.LargeChangeRow + 1);
                // While this stays true, later calls keep the stored values, including the current
                // scroll position.
                scrollInfo.IsValid = true;
            }
            // The layout and the selection hold the same scroll-info object.
            this.Layout.ScrollInfo = modelSelection.ScrollInfo;
        }
    }
}
