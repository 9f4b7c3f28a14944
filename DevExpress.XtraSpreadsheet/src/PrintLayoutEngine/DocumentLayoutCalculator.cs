/*
 * Computes the printable page layout for a worksheet print range or a chartsheet and adds the
 * resulting page sets to a DocumentLayout. For a worksheet, each rectangular area gets a
 * preliminary layout whose ScaleFactor the builder computes. Its grids and long-text and
 * merged-cell boxes are then rescaled, and one shared PageSetBuilder turns it into a page set.
 * Areas of a multi-area range are all rescaled by the smallest factor among them, so every area
 * prints at one scale. A chartsheet becomes one page whose single-item grids span the page client
 * area and which holds one chart box; its header/footer layout is computed once per sheet name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	using Drawing = System.Drawing;
	public static class DocumentLayoutCalculator {
		#region CalculateLayout
		/// <summary>
		/// A single CellRange keeps its own scale factor. Otherwise minScaleFactor starts at 1, so
		/// the shared factor never exceeds 1: areas with factors 0.8 and 1.2 both print at 0.8, and
		/// areas at 1.2 and 1.5 both print at 1. Every area must be laid out before any page set is
		/// built, since the shared factor depends on all of them. Areas without pages are skipped.
		/// </summary>
		public static void CalculateLayout(DocumentLayout layout, CellRangeBase printRange, bool hasPrintArea) {
			Worksheet sheet = (Worksheet)printRange.Worksheet;
			FontInfoStringMeasurer measurer = new FontInfoStringMeasurer(sheet.Workbook.FontCache.Measurer);
			PageSetBuilder pageSetBuilder = new PageSetBuilder();
			CellRange cellRange = printRange as CellRange;
			if (cellRange != null) {
				PreliminaryDocumentLayout preliminaryLayout = CalculatePreliminaryLayout(layout, cellRange, measurer, hasPrintArea);
				if (preliminaryLayout != null) {
					ApplyScaleFactor(preliminaryLayout, preliminaryLayout.ScaleFactor);
					BuildPageSet(layout, preliminaryLayout, sheet, pageSetBuilder, hasPrintArea);
				}
			}
			else {
				float minScaleFactor = 1f;
				List<PreliminaryDocumentLayout> prelimLayouts = new List<PreliminaryDocumentLayout>();
				foreach (CellRange range in printRange.GetAreasEnumerable()) {
					PreliminaryDocumentLayout preliminaryLayout = CalculatePreliminaryLayout(layout, range, measurer, hasPrintArea);
					if (preliminaryLayout != null) {
						minScaleFactor = System.Math.Min(minScaleFactor, preliminaryLayout.ScaleFactor);
						prelimLayouts.Add(preliminaryLayout);
					}
				}
				foreach (PreliminaryDocumentLayout preliminaryLayout in prelimLayouts) {
					ApplyScaleFactor(preliminaryLayout, minScaleFactor);
					BuildPageSet(layout, preliminaryLayout, sheet, pageSetBuilder, hasPrintArea);
				}
			}
		}

		/// <summary>
		/// Returns null when the layout ends with no preliminary pages, so callers skip that area
		/// entirely.
		/// </summary>
		private static PreliminaryDocumentLayout CalculatePreliminaryLayout(DocumentLayout layout, CellRange layoutRange, FontInfoStringMeasurer measurer, bool hasPrintArea) {
			PreliminaryDocumentLayout preliminaryLayout = new PreliminaryDocumentLayout(layoutRange, measurer);
			preliminaryLayout.HasPrintArea = hasPrintArea;
			PreliminaryDocumentLayoutBuilder builder = new PreliminaryDocumentLayoutBuilder();
			builder.Build(preliminaryLayout, layout.Cache);
			if (preliminaryLayout.PreliminaryPages.Count <= 0)
				return null;
			else
				return preliminaryLayout;
		}
		/// <summary>
		/// Page size and client bounds come from the sheet's page setup; the scale factor and
		/// headings size are read from the preliminary layout, so ApplyScaleFactor must have run
		/// first.
		/// </summary>
		static void BuildPageSet(DocumentLayout layout, PreliminaryDocumentLayout preliminaryLayout, Worksheet sheet, PageSetBuilder pageSetBuilder, bool hasPrintArea) {
			Drawing.Size pageSize = PageDimensionsCalculator.CalculateActualPageSize(sheet);
			Drawing.Rectangle pageClientBounds = PageDimensionsCalculator.CalculatePageClientBounds(sheet, pageSize);
			PagePrintInfo printInfo = new PagePrintInfo(pageSize, preliminaryLayout.HeadingsSize, pageClientBounds, preliminaryLayout.ScaleFactor, hasPrintArea);
			printInfo.ScaleHeaderFooterWithDoc = sheet.HeaderFooter.ScaleWithDoc;
			pageSetBuilder.Build(layout, preliminaryLayout, printInfo);
		}
		/// <summary>
		/// Scales every page's column and row grids and its text boxes, then stores the factor and
		/// recomputes the headings size at that factor from the model index of PreliminaryPage's
		/// last actual row.
		/// </summary>
		static void ApplyScaleFactor(PreliminaryDocumentLayout layout, float scaleFactor) {
			IList<Page> pages = layout.PreliminaryPages;
			for(int i = 0; i < pages.Count; i++) {
				Page page = pages[i];
				ScalePageGrids(page.GridColumns, page.GridRows, scaleFactor);
				ScalePageComplexBoxes(page.Content, scaleFactor);
			}
			layout.ScaleFactor = scaleFactor;
			int lastRow = layout.PreliminaryPage.GridRows.ActualLast.ModelIndex;
			layout.HeadingsSize = HeaderSizeCalculator.GetHeaderSize(layout.Sheet, lastRow, scaleFactor);
		}
		static void ScalePageGrids(PageGrid gridColumns, PageGrid gridRows, float scaleFactor) {
			IPageGridScaleMethod scaleMethod = new PageGridScaleMethod();
			gridColumns.ScaleGrid(scaleFactor, scaleMethod);
			gridRows.ScaleGrid(scaleFactor, scaleMethod);
		}
		static void ScalePageComplexBoxes(PageContent pageContent, float scaleFactor) {
			IList<LongTextCellBox> longTextCellBoxes = pageContent.LongTextCellBoxes;
			int longCellTextBoxCount = longTextCellBoxes.Count;
			for(int i = 0; i < longCellTextBoxCount; i++) {
				LongTextCellBox box = longTextCellBoxes[i];
				Drawing.Rectangle bounds = GetScaleBounds(box.Bounds, scaleFactor);
				box.ChangeBounds(bounds);
			}
			IList<MergedCellsTextBox> mergedCellsTextBoxes = pageContent.MergedCellsTextBoxes;
			longCellTextBoxCount = mergedCellsTextBoxes.Count;
			for(int i = 0; i < longCellTextBoxCount; i++) {
				MergedCellsTextBox box = mergedCellsTextBoxes[i];
				Drawing.Rectangle bounds = GetScaleBounds(box.Bounds, scaleFactor);
				box.ChangeBounds(bounds);
			}
		}
		/// <summary>
		/// Scales the edges rather than the size, so boxes sharing an edge still share it after
		/// rounding. For X=10, width 15 at factor 0.5: left round(5)=5, right round(12.5)=12
		/// (Math.Round rounds halves to even), width 7.
		/// </summary>
		static Drawing.Rectangle GetScaleBounds(Drawing.Rectangle bounds, float scaleFactor) {
			int left = (int)Math.Round(bounds.X * scaleFactor);
			int top = (int)Math.Round(bounds.Y * scaleFactor);
			int right = (int)Math.Round(bounds.Right * scaleFactor);
			int bottom = (int)Math.Round(bounds.Bottom * scaleFactor);
			int width = right - left;
			int height = bottom - top;
			return new Drawing.Rectangle(left, top, width, height);
		}
		#endregion
		#region CalculateChartsheetLayout
		public static void CalculateChartsheetLayout(DocumentLayout layout, Chartsheet chartsheet) {
			Drawing.Size pageSize = PageDimensionsCalculator.CalculateActualPageSize(chartsheet);
			CalculateHeaderFooterLayout(layout, chartsheet, pageSize);
			CalculateChartsheetLayoutCore(layout, chartsheet, pageSize);
		}
		/// <summary>
		/// The page set uses scale 1, empty headings and no print area. Each grid has one item
		/// spanning the client width or height, and the chart box covers the whole client area from
		/// origin 0,0.
		/// </summary>
		static void CalculateChartsheetLayoutCore(DocumentLayout layout, Chartsheet chartsheet, Drawing.Size pageSize) {
			Drawing.Size headingsSize = Drawing.Size.Empty;
			Drawing.Rectangle pageClientBounds = PageDimensionsCalculator.CalculatePageClientBounds(chartsheet, pageSize);
			SimplePageSet pageSet = new SimplePageSet(chartsheet, new PagePrintInfo(pageSize, headingsSize, pageClientBounds, 1f, false));
			layout.PageLayout.Add(pageSet);
			Page page = new SimplePage(CreatePageGrid(pageClientBounds.Width), CreatePageGrid(pageClientBounds.Height));
			pageSet.AddPage(page);
			Drawing.Rectangle contentClientBounds = new Drawing.Rectangle(0, 0, pageClientBounds.Width, pageClientBounds.Height);
			page.Content.DrawingBoxes.Add(CreateChartBox(chartsheet, contentClientBounds));			
		}
		/// <summary>
		/// A supported inner chart gets a ChartBox; an unsupported one gets an UnsupportedChartBox.
		/// Without an inner chart, the drawing object cast with as to ChartEx is passed, which is
		/// null when the cast fails.
		/// </summary>
		static DrawingBox CreateChartBox(Chartsheet chartsheet, Drawing.Rectangle bounds) {
			if (chartsheet.InnerChart != null)
				return chartsheet.InnerChart.IsSupported ? new ChartBox(chartsheet.InnerChart, bounds) : (DrawingBox)new UnsupportedChartBox(chartsheet.InnerChart, bounds);
			return new UnsupportedChartBox(chartsheet.InnerDrawingObject as ChartEx, bounds);
		}
		static PageGrid CreatePageGrid(int size) {
			PageGrid grid = new PageGrid();
			grid.Add(new PageGridItem(0, 0, 0, size));
			return grid;
		}
		/// <summary>
		/// Does nothing when a header/footer layout is already stored under the chartsheet's name,
		/// and stores nothing when the calculator returns null.
		/// </summary>
		static void CalculateHeaderFooterLayout(DocumentLayout layout, Chartsheet chartsheet, Drawing.Size pageSize) {
			if (layout.HeaderFooterLayout.GetPageLayout(chartsheet.Name) != null)
				return;
			HeaderFooterLayoutCalculator calculator = new HeaderFooterLayoutCalculator(chartsheet, pageSize);
			PageHeaderFooterLayout headerFooterLayout = calculator.CalculateHeaderFooter();
			if(headerFooterLayout != null)
				layout.HeaderFooterLayout.Add(chartsheet.Name, headerFooterLayout);
		}
		#endregion
	}
}
