/*
 * Sizes and places a chartsheet's chart in the view. Calculate derives the chart size and zoom,
 * fitting to the view when ZoomToFit is set, and stores the zoom. It adds a margin of six scroll
 * steps around the chart, builds or reuses scroll info, then positions the chart: centred when the
 * padded sheet fits, otherwise offset by scroll position. Finally it stores a drawing box built by
 * visiting the chart object in the layout.
 */
using System;
using System.Drawing;
using DevExpress.Office;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.TileLayout.View {
	public class ChartsheetLayoutCalculator : ChartsheetLayoutBaseCalculator<ChartsheetLayout> {
		public const int ScrollScaleConst = 10;
		const int TopLeftMarginScroll = 2;
		/// <summary>
		/// The sheet carries six scroll steps of margin in total, two of them before the chart, so
		/// a scroll index of 2 puts the chart's edge at the view's edge.
		/// </summary>
		const int TotalMarginScroll = 6;
		public ChartsheetLayoutCalculator(ChartsheetLayout layout) : base(layout) {
		}
		public void Calculate(Rectangle viewBounds) {
			int zoomScale;
			Size chartSize = CalculateChartSize(viewBounds, out zoomScale);
			Chartsheet.Properties.ChartsheetView.SetZoomScaleCore(zoomScale);
			int scrollScale = Chartsheet.Workbook.LayoutUnitConverter.Pixels96DPIToLayoutUnits(ScrollScaleConst);
			int margins = TotalMarginScroll * scrollScale;
			Size sheetSize = new Size(chartSize.Width + margins, chartSize.Height + margins);
			ChartsheetScrollInfo scrollInfo = CalculateScrollInfo(sheetSize, scrollScale, Chartsheet.Selection.ScrollInfo, viewBounds);
			Chartsheet.Selection.ScrollInfo = scrollInfo;
			Rectangle bounds = CalculateChartBounds(sheetSize, chartSize, scrollScale, scrollInfo, viewBounds);
			Layout.DrawingBox = CreateDrawingBox(bounds);
		}
		/// <summary>
		/// With ZoomToFit the zoom is the smaller of the view-to-chart ratios on the two axes,
		/// times 100. Example: view 800x600, chart 400x400 gives ratios 2.0 and 1.5, so zoom 150
		/// and a 600x600 chart.
		/// </summary>
		Size CalculateChartSize(Rectangle viewBounds, out int zoomScale) {
			DocumentModelUnitToLayoutUnitConverter toDoc = Chartsheet.Workbook.ToDocumentLayoutUnitConverter;
			Size chartSizePixels = new Size(
				(int)Math.Round(toDoc.ToLayoutUnits(Chartsheet.InnerDrawingObject.Width)),
				(int)Math.Round(toDoc.ToLayoutUnits(Chartsheet.InnerDrawingObject.Height)));
			zoomScale = Chartsheet.Properties.ChartsheetView.ZoomScale;
			if (Chartsheet.Properties.ChartsheetView.ZoomToFit) {
				float pixelsPerHeight = (float)viewBounds.Width / chartSizePixels.Width;
				float pixelsPerWidth = (float)viewBounds.Height / chartSizePixels.Height;
				zoomScale = (int)Math.Round(Math.Min(pixelsPerHeight, pixelsPerWidth) * 100);
			}
			float scale = (float)zoomScale / 100;
			return new Size((int)Math.Round(chartSizePixels.Width * scale), (int)Math.Round(chartSizePixels.Height * scale));
		}
		ChartsheetScrollInfo CalculateScrollInfo(Size sheetSize, int scrollScale, ChartsheetScrollInfo scrollInfo, Rectangle viewBounds) {
			if (scrollInfo == null)
				scrollInfo = new ChartsheetScrollInfo();
			// Ranges are computed only while IsValid is false; afterwards later calls reuse them
			// unchanged. Example: sheet width 1000, step 10, view 400 gives maximum 99, large
			// change min(99, 39) + 1 = 40, index min(2, 60) = 2. A view of 2000 gives large change
			// 100 and index min(2, 0) = 0.
			if (!scrollInfo.IsValid) {
				scrollInfo.MaximumColumn = (sheetSize.Width - 1) / scrollScale;
				scrollInfo.LargeChangeColumn = Math.Min(scrollInfo.MaximumColumn, Math.Max(0, (viewBounds.Width - 1) / scrollScale)) + 1;
				scrollInfo.ScrollColumnIndex = Math.Min(TopLeftMarginScroll, scrollInfo.MaximumColumn - scrollInfo.LargeChangeColumn + 1);
				
				scrollInfo.MaximumRow = (sheetSize.Height - 1) / scrollScale;
				scrollInfo.LargeChangeRow = Math.Min(scrollInfo.MaximumRow, Math.Max(0, (viewBounds.Height - 1) / scrollScale)) + 1;
				scrollInfo.ScrollRowIndex = Math.Min(TopLeftMarginScroll, scrollInfo.MaximumRow - scrollInfo.LargeChangeRow + 1);
				scrollInfo.IsValid = true;
			}
			return scrollInfo;
		}
		/// <summary>
		/// The fit test uses the padded sheet size, but centring uses the chart size. Otherwise X
		/// is viewX + (2 - index) * step, so indexes above 2 move the chart left.
		/// </summary>
		Rectangle CalculateChartBounds(Size sheetSize, Size chartSize, int scrollScale, ChartsheetScrollInfo scrollInfo, Rectangle viewBounds) {
			return new Rectangle(
				sheetSize.Width < viewBounds.Width ? viewBounds.X + (viewBounds.Width - chartSize.Width) / 2 : viewBounds.X + (TopLeftMarginScroll - scrollInfo.ScrollColumnIndex) * scrollScale,
				sheetSize.Height < viewBounds.Height ? viewBounds.Y + (viewBounds.Height - chartSize.Height) / 2 : viewBounds.Y + (TopLeftMarginScroll - scrollInfo.ScrollRowIndex) * scrollScale,
				chartSize.Width,
				chartSize.Height);
		}
		/// <summary>
		/// The chart object visits the factory, which builds the drawing box for these bounds.
		/// </summary>
		IDrawingBox CreateDrawingBox(Rectangle bounds) {
			DrawingBoxFactory boxFactory = new DrawingBoxFactory(bounds);
			Chartsheet.InnerDrawingObject.Visit(boxFactory);
			return boxFactory.Result;
		}
	}

}
