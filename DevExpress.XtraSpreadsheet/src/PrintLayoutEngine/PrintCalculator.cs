/*
 * Computes page geometry and the scaling for printing a sheet. The page size comes from the paper
 * kind and orientation, and the client bounds are what remains after the margins. The preliminary
 * calculator measures each visible column or row of the extended print range into one unscaled
 * grid, then marks the print range inside it as the actual range. The column grid can later be
 * extended on demand. The scaling calculator uses these grids to choose a scale factor: the fixed
 * percentage, or for fit-to-page a ratio or a binary search over simulated paginations; two scale
 * methods rescale grid items by rounding or by truncation.
 */
#region Using Directives

using System.Collections.Generic;
using System.Drawing;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;
using DevExpress.Office.Layout;
using DevExpress.Office.Services;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Utils;

#endregion

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public static class PageDimensionsCalculator {
		public static Rectangle CalculatePageClientBounds(InternalSheetBase sheet, Size actualPageSize) {
			Margins pageMargins = sheet.Properties.Margins;
			DocumentModelUnitToLayoutUnitConverter converter = sheet.Workbook.ToDocumentLayoutUnitConverter;
			int left = pageMargins.Left;
			int top = pageMargins.Top;
			// Margins are in model units and are converted to layout units. Left and right, and
			// top and bottom, are summed before converting, so each size is converted once.
			Point lefTopMargin = new Point(converter.ToLayoutUnits(left), converter.ToLayoutUnits(top));
			int width = actualPageSize.Width - converter.ToLayoutUnits(left + pageMargins.Right);
			int height = actualPageSize.Height - converter.ToLayoutUnits(top + pageMargins.Bottom);
			Size pageClientSize = new Size(width, height);
			return new Rectangle(lefTopMargin, pageClientSize);
		}
		public static Size CalculateActualPageSize(InternalSheetBase sheet) {
			PrintSetupBase printSetup = sheet.Properties.PrintSetup;
			Size pageSize = PaperSizeCalculator.CalculatePaperSize(printSetup.PaperKind);
			DocumentLayoutUnitConverter converter = sheet.Workbook.LayoutUnitConverter;
			// The paper size is in twips and is converted before the landscape swap exchanges
			// width and height.
			pageSize = new Size(converter.TwipsToLayoutUnits(pageSize.Width), converter.TwipsToLayoutUnits(pageSize.Height));
			if (printSetup.Orientation == ModelPageOrientation.Landscape) {
				int temp = pageSize.Width;
				pageSize.Width = pageSize.Height;
				pageSize.Height = temp;
			}
			return pageSize;
		}
	}
	public static class PreliminaryPageGridCalculator {
		public static PreliminaryPageSetGrid CreatePageSetGridColumns(PreliminaryDocumentLayout layout, DocumentLayoutCache cache) {
			PageGrid grid = new PageGrid();
			CalculateColumnGrid(grid, layout, cache);
			// An invalid or empty grid yields null rather than an empty set.
			if (grid.IsValid && !grid.IsEmpty)
				return new PreliminaryPageSetGrid(grid);
			return null;
		}
		public static PreliminaryPageSetGrid CreatePageSetGridRows(PreliminaryDocumentLayout layout) {
			PageGrid grid = new PageGrid();
			CalculateRowGrid(grid, layout);
			if (grid.IsValid && !grid.IsEmpty)
				return new PreliminaryPageSetGrid(grid);
			return null;
		}

		static void CalculateColumnGrid(PageGrid grid, PreliminaryDocumentLayout layout, DocumentLayoutCache cache) {
			Guard.ArgumentNotNull(layout, "layout");
			Guard.ArgumentNotNull(cache, "columnWidthCache");
			float maxDigitWidth = cache.MaxDigitWidth;
			float maxDigitWidthInPixels = cache.MaxDigitWidthInPixels;
			CellRange printRange = layout.ExtendedPrintRange;
			Worksheet sheet = (Worksheet)printRange.Worksheet;
			LogCalculateColumnGridBefore(sheet);
			IColumnWidthCalculationService calculator = layout.ColumnService;
			int firstColumn = printRange.TopLeft.Column;
			int lastColumn = printRange.BottomRight.Column;
			int start = 0;
			for (int i = firstColumn; i <= lastColumn; i++) {
				int width = calculator.CalculateColumnWidth(sheet, i, maxDigitWidth, maxDigitWidthInPixels);
				// Columns with no width are skipped, so grid indices stay consecutive while model
				// indices may jump. Near accumulates from 0.
				if (width <= 0)
					continue;
				PageGridItem item = new PageGridItem(grid.Count, i, start, width);
				grid.Add(item);
				start += width;
			}
			CellRange range = layout.PrintRange;
			// The grid spans the extended print range, but only the part inside the print range is
			// marked actual.
			grid.DetectActualRange(range.TopLeft.Column, range.BottomRight.Column);
		}
		static void CalculateRowGrid(PageGrid grid, PreliminaryDocumentLayout layout) {
			Guard.ArgumentNotNull(layout, "layout");
			Worksheet sheet = layout.Sheet;
			DocumentModel workbook = sheet.Workbook;
			LogCalculateRowGridBefore(workbook);
			CellRange printRange = layout.ExtendedPrintRange;
			int firstRow = printRange.TopLeft.Row;
			int lastRow = printRange.BottomRight.Row;
			int start = 0;
			IColumnWidthCalculationService calculator = layout.ColumnService;
			ICancellationTokenProvider service = workbook.GetService<ICancellationTokenProvider>();
			for (int i = firstRow; i <= lastRow; i++) {
				int height = calculator.CalculateRowHeight(sheet, i);
				if (height <= 0)
					continue;
				PageGridItem item = new PageGridItem(grid.Count, i, start, height);
				grid.Add(item);
				start += height;
				// Cancellation is checked when the row index is a multiple of 8192, including row
				// 0. Rows skipped for zero height skip the check too.
				if (service != null && (i % 0x2000 == 0))
					service.ThrowIfCancellationRequested();
			}
			CellRange range = layout.PrintRange;
			grid.DetectActualRange(range.TopLeft.Row, range.BottomRight.Row);
		}

		static void LogCalculateRowGridBefore(DocumentModel workbook) {
			LogServiceHelper.LogMessage(workbook, Office.Services.LogCategory.Info, @"{ ""name"": ""PreliminaryPageGridCalculator.CalculateRowGrid"" }");
		}
		static void LogCalculateColumnGridBefore(Worksheet sheet) {
			LogServiceHelper.LogMessage(sheet.Workbook, Office.Services.LogCategory.Info, @"{""name"": ""PreliminaryPageGridCalculator.CalculateColumnGrid"" }");
		}
		static bool IsColumnBreakBefore(Worksheet sheet, int columnIndex) {
			// When fitting to a positive page count for width, manual column breaks are ignored.
			if (sheet.PrintSetup.FitToPage && sheet.PrintSetup.FitToWidth != 0)
				return false;
			return sheet.ColumnBreaks.Contains(columnIndex);
		}
		/// <summary>
		/// Extends the column grid past its last item until it covers the given width, reaches a
		/// manual break or runs out of the sheet's columns. Returns the index of the last item,
		/// which is also the new actual last index.
		/// </summary>
		public static short EnsureColumnGridExists(Worksheet sheet, PageGrid grid, int width, IColumnWidthCalculationService service, DocumentLayoutCache cache) {
			// If the grid already reaches the width, nothing changes and the actual indices are
			// left as they were.
			if (width <= grid.Last.Far)
				return (short)(grid.Count - 1);
			int firstPreliminaryIndex = grid.ActualFirstIndex;
			int modelIndex = grid.Last.ModelIndex;
			int near = grid.Last.Far;
			int index = grid.Count - 1;
			while (modelIndex < sheet.MaxColumnCount - 1) {
				modelIndex++;
				int extent = service.CalculateColumnWidth(sheet, modelIndex, cache.MaxDigitWidth, cache.MaxDigitWidthInPixels);
				if (extent <= 0)
					continue;
				// A break column is not added: the grid ends before it, so that column starts the
				// next page.
				if (grid.Count > 0 && IsColumnBreakBefore(sheet, modelIndex))
					break;
				index = grid.Count;
				PageGridItem item = new PageGridItem(index, modelIndex, near, extent);
				grid.Add(item);
				near += extent;
				// Example: with Last.Far 500, width 700 and columns of 100, two items are added
				// and the loop stops at near 700.
				if (near >= width)
					break;
			}
			// The actual range keeps its first index and ends at the last added item, or at the
			// former last item if nothing was added.
			grid.SetActualIndices(firstPreliminaryIndex, index);
			return (short)index;
		}
	}
	/// <summary>
	/// Rounds each item's scaled near and far edges separately, so adjacent items stay end to end
	/// and rounding does not accumulate, though an extent may shift by one. Example: near 10 and
	/// far 25 at 0.5 give 5 and 12.5; Math.Round takes 12.5 to the even 12, so the extent is 7.
	/// </summary>
	public class PageGridScaleMethod : IPageGridScaleMethod {
		public List<PageGridItem> Scale(float scaleFactor, List<PageGridItem> innerList) {
			for (int count = innerList.Count, i = 0; i < count; i++) {
				PageGridItem item = innerList[i];
				double near = item.Near * scaleFactor;
				double far = item.Far * scaleFactor;
				int scalingNear = (int)System.Math.Round(near);
				int scalingFar = (int)System.Math.Round(far);
				item.Near = scalingNear;
				item.Extent = scalingFar - scalingNear;
				innerList[i] = item;
			}
			return innerList;
		}
	}
	/// <summary>
	/// Truncates the first Near and each scaled extent, then lays items end to end, so errors
	/// accumulate. For example, three extents of 3 at 0.5 each become 1, totalling 3 instead of
	/// 4.5. The list must be non-empty, since the first item is read.
	/// </summary>
	public class PageGridScaleCastingToIntMethod : IPageGridScaleMethod {
		public List<PageGridItem> Scale(float scaleFactor, List<PageGridItem> innerList) {
			float floatMin = innerList[0].Near * scaleFactor;
			int newMin = (int)floatMin;
			int count = innerList.Count;
			for (int i = 0; i < count; i++) {
				PageGridItem item = innerList[i];
				float floatExtent = item.Extent * scaleFactor;
				int newExtent = (int)floatExtent;
				item.Near = newMin;
				item.Extent = newExtent;
				innerList[i] = item;
				newMin += newExtent;
			}
			return innerList;
		}
	}
	public class PageScalingCalculator {
		readonly PrintSetup printSetup;
		Size pageClientSize;
		Size headerSize;
		RepeatedAreaPageGridInterval repeatedArea;
		public PageScalingCalculator(PrintSetup printSetup, Size pageClientSize) {
			this.printSetup = printSetup;
			this.pageClientSize = pageClientSize;
			this.headerSize =  Size.Empty;
			this.repeatedArea = RepeatedAreaPageGridInterval.Empty;
		}

		public Size HeaderSize { get { return headerSize; } set { headerSize = value; } }
		public RepeatedAreaPageGridInterval RepeatedArea { get { return repeatedArea; } set { repeatedArea = value; } }

		public float CalculateScalingFactor(PreliminaryPageSetGrid totalColumnGridNoScaling, PreliminaryPageSetGrid totalRowGridNoScaling) {
			// Without fit-to-page the stored percentage is used, e.g. 75 gives 0.75.
			if (!printSetup.FitToPage)
				return (float)printSetup.Scale / 100;
			int columnHeaderWidth = headerSize.Width;
			int rowHeaderHeight = headerSize.Height;
			int totalColumnExtent = totalColumnGridNoScaling.ActualExtent + columnHeaderWidth;
			int totalRowExtent = totalRowGridNoScaling.ActualExtent + rowHeaderHeight;
			// Direct one-page ratio per axis, with headers included and capped at 1. For example,
			// width 800 over a total of 1200 gives 0.666, which rounds down to 0.66.
			float fitToPageScaleFactor1 = RoundScaleFactor(System.Math.Min((float)pageClientSize.Width / totalColumnExtent, 1));
			float fitToPageScaleFactor2 = RoundScaleFactor(System.Math.Min((float)pageClientSize.Height / totalRowExtent, 1));
			// Page counts above 1 replace the ratio with a pagination search. A count of 0 leaves
			// that axis unconstrained, so the other axis's factor is returned alone; otherwise the
			// smaller factor wins so both axes fit.
			if (!(printSetup.FitToWidth == 1 && printSetup.FitToHeight == 1)) {
				if (printSetup.FitToWidth > 1)
					fitToPageScaleFactor1 = CalculateScalingFactor(totalColumnGridNoScaling, pageClientSize.Width, printSetup.FitToWidth, columnHeaderWidth, repeatedArea.Column);
				if (printSetup.FitToHeight > 1)
					fitToPageScaleFactor2 = CalculateScalingFactor(totalRowGridNoScaling, pageClientSize.Height, printSetup.FitToHeight, rowHeaderHeight, repeatedArea.Row);
				if (printSetup.FitToHeight == 0)
					return fitToPageScaleFactor1;
				if (printSetup.FitToWidth == 0)
					return fitToPageScaleFactor2;
			}
			return System.Math.Min(fitToPageScaleFactor1, fitToPageScaleFactor2);
		}
		/// <summary>
		/// Truncates to a whole percent with a floor of 10 percent, e.g. 0.666 becomes 0.66 and
		/// 0.05 becomes 0.10.
		/// </summary>
		float RoundScaleFactor(float scaleFactor) {
			float roundFactor = 100f;
			int val = (int)(scaleFactor * roundFactor);
			int intResult = System.Math.Max(10, val);
			return intResult / roundFactor;
		}
		public static float CalculateScalingFactor(PreliminaryPageSetGrid pageGrid, int pageSize, int fitToPages) {
			return CalculateScalingFactor(pageGrid, pageSize, fitToPages, 0);
		}
		public static float CalculateScalingFactor(PreliminaryPageSetGrid pageGrid, int pageSize, int fitToPages, int additionalExtentOnEveryPage) {
			return CalculateScalingFactor(pageGrid, pageSize, fitToPages, additionalExtentOnEveryPage, new PageGridInterval());
		}
		/// <summary>
		/// Binary-searches whole percentages from 10 to 100 for a scale at which the grid paginates
		/// into exactly fitToPages pages. Too many pages or an oversized item moves the search
		/// down; fewer pages or free space on the final page moves it up. An exact match returns at
		/// once. Otherwise the last trial decides: one percent less (not below 10) if it
		/// overflowed, else its own percentage.
		/// </summary>
		public static float CalculateScalingFactor(PreliminaryPageSetGrid pageGrid, int pageSize, int fitToPages, int additionalExtentOnEveryPage, PageGridInterval repeatedInterval) {
			Guard.ArgumentNotNull(pageGrid, "pageGrid");
			Guard.ArgumentPositive(pageGrid.Count, "pageGrid.Count");
			Guard.ArgumentPositive(pageSize, "pageSize");
			Guard.ArgumentPositive(fitToPages, "fitToPages");
			int additionalExtentOnAllPages = additionalExtentOnEveryPage * fitToPages;
			int extentIncludingAdditionalExtent = pageGrid.Extent + additionalExtentOnAllPages;
			int averagePageExtent = extentIncludingAdditionalExtent / fitToPages;
			// Everything fits on a single page at full size, or the average page is empty, so no
			// shrinking is needed.
			if (extentIncludingAdditionalExtent <= pageSize || averagePageExtent == 0)
				return 1;
			PaginationResult faultResult = null;
			const int minScale = 10;
			const int maxScale = 100;
			int l = minScale;
			int r = maxScale;
			while (l <= r) {
				int middle = l + ((r - l) >> 1);
				PaginationResult newResult = Paginate(pageGrid, pageSize, middle, additionalExtentOnEveryPage, repeatedInterval);
				int searchDirection = GetSearchDirection(newResult, fitToPages);
				if (searchDirection == 0)
					return (float)newResult.Scale / maxScale;
				if (searchDirection > 0)
					l = middle + 1;
				else
					r = middle - 1;
				faultResult = newResult;
			}
			if (faultResult == null)
				return 1;
			if (faultResult.Fault || faultResult.PageCount > fitToPages)
				return (float)System.Math.Max(minScale, faultResult.Scale - 1) / maxScale;
			return (float)faultResult.Scale / maxScale;
		}
		static PaginationResult Paginate(PreliminaryPageSetGrid pageGrid, int pageSize, int scale, int additionalExtentOnEveryPage, PageGridInterval repeatedInterval) {
			// Shrinking the items is simulated by enlarging the page instead: e.g. a page of 900
			// at 60 percent holds 1500 unscaled units.
			int originalPageSize = pageSize * 100 / scale;
			PaginationResult result = new PaginationResult() { Scale = scale };
			int index = 0;
			// Every page starts with the additional extent already used.
			int extentOfCurrentPage = additionalExtentOnEveryPage;
			foreach (PageGridItem item in pageGrid.GetPageGridItemEnumerable()) {
				int extent = item.Extent;
				// An item larger than a whole page cannot be placed, so the pagination is marked
				// as a fault.
				if (extent > originalPageSize) {
					result.Fault = true;
					break;
				}
				if (extentOfCurrentPage + extent <= originalPageSize) 
					extentOfCurrentPage = extentOfCurrentPage + extent;
				else {
					result.FreeSpace = (originalPageSize - extentOfCurrentPage) * scale / 100;
					// Overflow starts a new page with this item. Once the repeated interval's
					// first grid index has been passed, its width is reserved on the new page too.
					// FreeSpace is scaled back to page units, e.g. 100 units left at 60 percent
					// gives 60.
					extentOfCurrentPage = extent + additionalExtentOnEveryPage;
					result.PageCount++;
					if (!repeatedInterval.IsEmpty && repeatedInterval.FirstGridIndex < index)
						extentOfCurrentPage += repeatedInterval.Width;
				}
				index++;
			}
			// The last, partly filled page is counted here, and its free space is what the search
			// sees. Example at 1500 units: 800 and 600 share a page and 400 opens a second, giving
			// 2 pages with free space 660.
			if (extentOfCurrentPage > 0) {
				result.FreeSpace = (originalPageSize - extentOfCurrentPage) * scale / 100;
				result.PageCount++;
			}
			return result;
		}
		static int GetSearchDirection(PaginationResult result, int fitToPages) {
			// Zero is returned only for an exact page count with no free space left on the last
			// page.
			if (result.Fault || result.PageCount > fitToPages)
				return -1;
			if (result.PageCount < fitToPages || result.FreeSpace > 0)
				return 1;
			return 0;
		}
	}
}
