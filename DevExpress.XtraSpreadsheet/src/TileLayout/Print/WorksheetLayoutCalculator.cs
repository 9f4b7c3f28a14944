/*
 * Builds the print layout of a worksheet. PreparePrintRange must run first, because it picks the
 * range to print from a defined print area or from the sheet content. Calculate then maps each
 * area of that range onto grid intervals and computes page info, the repeated title area, a scale
 * factor and the header/footer layout. It then cuts each interval into page-sized pieces and
 * combines them into pages in the sheet's print order. The columns field holds the column interval
 * of the area being laid out, so that ExpandByLongText can widen it during layout.
 */
#region Using Directives

using System;
using DevExpress.XtraSpreadsheet.Model;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.TileLayout.View;
using DevExpress.XtraSpreadsheet.PrintLayoutEngine;
using System.Drawing;
using System.Drawing.Printing;

#endregion

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {

	#region WorksheetLayoutCalculator
	public class WorksheetLayoutCalculator : TileLayoutCalculator<WorksheetLayout> {
		#region Fields
		/// <summary>
		/// Converts between percentages and factors, e.g. a Scale of 75 becomes 0.75.
		/// </summary>
		public const float MultFactor = 100f;
		public const float DefaultScaleFactor = 1f;
		GridInterval columns;
		#endregion
		public WorksheetLayoutCalculator(WorksheetLayout layout) : base(layout, new PrintingLayoutCalculatorBehaviour(layout)) {
		}
		/// <summary>
		/// True when a defined print area exists; without one, columns may be widened by
		/// overflowing long text and reach to the last column tile.
		/// </summary>
		public bool HasPrintArea { get; set; }
		public CellRangeBase PrintRange { get; set; }
		public bool PreparePrintRange() {
			PrintAreaCalculator areaCalculator = new PrintAreaCalculator(Sheet);
			CellRangeBase definedNameRange = areaCalculator.GetDefinedNameRange();
			// With no rows and no drawings, only a defined print area can give something to print,
			// so without one false is returned.
			if (Sheet.Rows.IsEmpty && Sheet.DrawingObjects.Count <= 0) {
				if (definedNameRange == null)
					return false;
				HasPrintArea = true;
				PrintRange = areaCalculator.ExcludeCellIntervalRangesFromPrintArea(definedNameRange, false);
			}
			else {
				if (definedNameRange == null)
					PrintRange = areaCalculator.CalculateWithoutDefinedName(false);
				else {
					HasPrintArea = true;
					PrintRange = areaCalculator.ExcludeCellIntervalRangesFromPrintArea(definedNameRange, false);
				}
			}
			// Calculate enumerates PrintRange, so it must only run after this returns true.
			return PrintRange != null;
		}
		public bool Calculate() {
			int lastRow;
			// lastRow comes back as the largest bottom row index over the laid-out areas and
			// drives the page info calculation.
			List<GridRange> printRanges = CalculateRanges(out lastRow);
			if (printRanges == null || printRanges.Count == 0)
				return false;
			PageInfoCalculator pageInfoCalculator = new PageInfoCalculator(Sheet);
			Layout.PageInfo = pageInfoCalculator.Calculate(lastRow);
			// The order matters: the scale factor needs PageInfo, the header/footer layout needs
			// the scale factor, and page splitting needs both.
			GridRange repeatedArea = CalculateRepeatedArea(printRanges);
			Layout.ScaleFactor = CalculateScalingFactor(printRanges, repeatedArea);
			HeaderFooterCalculator hfCalculator = new HeaderFooterCalculator(Sheet, Layout.ScaleFactor);
			Layout.HeaderFooter = hfCalculator.CalculateHeaderFooter(pageInfoCalculator, Layout.PageInfo.Size);
			foreach (GridRange range in printRanges) {
				IEnumerable<Page> pages = CalculatePages(range, repeatedArea);
				foreach (Page page in pages)
					Layout.Pages.Add(page);
			}
			return true;
		}
		List<GridRange> CalculateRanges(out int lastRow) {
			lastRow = -1;
			// Without a print area, the grid columns of the last column tile are calculated before
			// the areas are processed.
			if (!GridCalculator.PrepareTileOffsets(Layout))
				return null;
			if (!HasPrintArea) {
				int column = Layout.GridColumns.TileOffsets.Count - 1;
				GridCalculator.CalculateGridColumns(column, column, Layout.GridColumns);
			}
			return CalculateTiles(ref lastRow);
		}
		List<GridRange> CalculateTiles(ref int lastRow) {
			List<GridRange> result = new List<GridRange>();
			foreach (CellRange range in PrintRange.GetAreasEnumerable()) {
				GridInterval columns = CreateGridInterval(range, range.LeftColumnIndex, range.RightColumnIndex, Layout.GridColumns, GridCalculator.CalculateGridColumns);
				GridInterval rows = CreateGridInterval(range, range.TopRowIndex, range.BottomRowIndex, Layout.GridRows, GridCalculator.CalculateGridRows);
				if (columns.IsEmpty || rows.IsEmpty)
					continue;
				// The field is set before Calculate(range) so ExpandByLongText can extend it, and
				// the widened value is read back only when no print area is defined.
				this.columns = columns;
				Calculate(range);
				if (!HasPrintArea)
					columns = this.columns;
				result.Add(new GridRange(columns, rows));
				lastRow = Math.Max(lastRow, range.BottomRowIndex);
			}
			return result;
		}
		/// <summary>
		/// Calculates the grid items of the tiles covering the model indices, then takes the far
		/// grid position of firstModelIndex and the near position of lastModelIndex. If the first
		/// position is empty or its model index is already past lastModelIndex, no grid item falls
		/// in the range and Empty is returned.
		/// </summary>
		GridInterval CreateGridInterval(CellRange range, int firstModelIndex, int lastModelIndex, GridItems gridItems, CalculateGridItems calculateGridItems) {
			calculateGridItems(gridItems.GetTileIndex(firstModelIndex), gridItems.GetTileIndex(lastModelIndex), gridItems);
			LayoutCoordinate first = gridItems.GetFarGridPosition(firstModelIndex);
			if (first.IsEmpty || gridItems[first].ModelIndex > lastModelIndex)
				return GridInterval.Empty;
			LayoutCoordinate last = gridItems.GetNearGridPosition(lastModelIndex);
			int extent = gridItems.GetExtent(first, last);
			return new GridInterval(first, last, extent);
		}
		/// <summary>
		/// Without a print area the right limit is the end of the last column tile rather than the
		/// base limit.
		/// </summary>
		protected override LayoutCoordinate GetMaxAvailableColumnPosition() {
			if (HasPrintArea)
				return base.GetMaxAvailableColumnPosition();
			int column = Layout.GridColumns.TileOffsets.Count - 1;
			int position = Layout.GridColumns[column].Count;
			return new LayoutCoordinate(column, position);
		}
		/// <summary>
		/// The added extent is measured from the item after the current end, so the width already
		/// in the interval is not counted twice.
		/// </summary>
		protected override void ExpandByLongText(LayoutCoordinate last) {
			LayoutCoordinate fixedTo = columns.Last;
			if (fixedTo < last) {
				fixedTo.ShiftToCalculatedArea(1, Layout.GridColumns); 
				int extent = Layout.GridColumns.GetExtent(fixedTo, last);
				columns.Extend(last, extent);
			}
		}
		GridRange CalculateRepeatedArea(List<GridRange> printRanges) {
			// Index 0 holds the repeated columns and index 1 the repeated rows, and either may be
			// null.
			CellIntervalRange[] ranges = RepeatedAreaRangeCalculator.GetColumnAndRowRanges(Sheet);
			CellIntervalRange columnRange = ranges[0];
			GridInterval columnsRepeatedInterval = columnRange == null ? GridInterval.Empty : CreateGridInterval(columnRange, columnRange.LeftColumnIndex, columnRange.RightColumnIndex, Layout.GridColumns, GridCalculator.CalculateGridColumns);
			CellIntervalRange rowRange = ranges[1];
			GridInterval rowsRepeatedInterval = rowRange == null ? GridInterval.Empty : CreateGridInterval(rowRange, rowRange.TopRowIndex, rowRange.BottomRowIndex, Layout.GridRows, GridCalculator.CalculateGridRows);
			GridRange repeatedArea = new GridRange(columnsRepeatedInterval, rowsRepeatedInterval);
			foreach (GridRange printRange in printRanges) {
				// When repeated columns start before a print area, their cells beside that area's
				// rows are laid out too, clipped to the area's last column; repeated rows are
				// handled the same way.
				if (!repeatedArea.Columns.IsEmpty)
					if (repeatedArea.Columns.First < printRange.Columns.First) {
						int colFrom = Layout.GridColumns[repeatedArea.Columns.First].ModelIndex;
						int rowFrom = Layout.GridRows[printRange.Rows.First].ModelIndex;
						int colTo = Math.Min(Layout.GridColumns[repeatedArea.Columns.Last].ModelIndex, Layout.GridColumns[printRange.Columns.Last].ModelIndex);
						int rowTo = Layout.GridRows[printRange.Rows.Last].ModelIndex;
						Calculate(new CellRange(Sheet, colFrom, rowFrom, colTo, rowTo));
					}
				if (!repeatedArea.Rows.IsEmpty)
					if (repeatedArea.Rows.First < printRange.Rows.First) {
						int colFrom = Layout.GridColumns[printRange.Columns.First].ModelIndex;
						int rowFrom = Layout.GridRows[repeatedArea.Rows.First].ModelIndex;
						int colTo = Layout.GridColumns[printRange.Columns.Last].ModelIndex;
						int rowTo = Math.Min(Layout.GridRows[repeatedArea.Rows.Last].ModelIndex, Layout.GridRows[printRange.Rows.Last].ModelIndex);
						Calculate(new CellRange(Sheet, colFrom, rowFrom, colTo, rowTo));
					}
			}
			return repeatedArea;
		}
		float CalculateScalingFactor(List<GridRange> printRanges, GridRange repeatedArea) {
			// Without fit-to-page the user's percentage scale is used. Otherwise the smallest
			// factor over all areas is taken, starting from 1, so every area fits.
			if (!Sheet.PrintSetup.FitToPage)
				return Sheet.PrintSetup.Scale / MultFactor;
			float result = DefaultScaleFactor;
			foreach (GridRange range in printRanges)
				result = Math.Min(result, CalculateScalingFactor(range, repeatedArea));
			return result;
		}
		float CalculateScalingFactor(GridRange range, GridRange repeatedArea) {
			PageInfo pageInfo = Layout.PageInfo;
			Size heading = pageInfo.HeadingSize;
			Size pageSize = pageInfo.ClientBounds.Size;
			int pageContentWidth = range.Columns.Extent + heading.Width;
			int pageContentHeight = range.Rows.Extent + heading.Height;
			// Each axis factor is capped at 1, so content is only shrunk; a 900-wide page with
			// 1200 of content and heading gives 0.75.
			float scaleWidth = Math.Min(((float)pageSize.Width) / pageContentWidth, 1f);
			float scaleHeight = Math.Min(((float)pageSize.Height) / (float)pageContentHeight, 1f);
			PrintSetup ps = Sheet.PrintSetup;
			// A FitTo value above 1 spreads that axis over that many pages, and 0 leaves the axis
			// free, so only the other axis decides.
			if (ps.FitToWidth != 1 || ps.FitToHeight != 1) {
				if (ps.FitToWidth > 1)
					scaleWidth = CalculateScalingFactor(range.Columns, repeatedArea.Columns, Layout.GridColumns, heading.Width, pageSize.Width, ps.FitToWidth);
				if (ps.FitToHeight > 1)
					scaleHeight = CalculateScalingFactor(range.Rows, repeatedArea.Rows, Layout.GridRows, heading.Height, pageSize.Height, ps.FitToHeight);
				if (ps.FitToHeight == 0)
					return RoundScaleFactor(scaleWidth); 
				if (ps.FitToWidth == 0)
					return RoundScaleFactor(scaleHeight);
			}
			return RoundScaleFactor(Math.Min(scaleWidth, scaleHeight));
		}
		/// <summary>
		/// Greedily packs items into pageCount pages of equal target extent. An item at a page end
		/// stays on that page if it is the page's first item or half of it still fits. The last
		/// page takes all the rest. Example, target 1500 and items 1000, 800, 1200: 1000 fits, then
		/// half of 800 fits, so the first page is 1800. The second page is 1200, and the factor is
		/// pageSize/(heading+titles+1800).
		/// </summary>
		float CalculateScalingFactor(GridInterval interval, GridInterval repeatedInterval, GridItems gridItems, int headerSize, int pageSize, int pageCount) {
			int intervalExtect = interval.Extent / pageCount;
			int headedPageSize = headerSize + repeatedInterval.Extent + interval.Extent;
			// If the whole interval fits on one page with heading and titles, no shrinking is
			// needed.
			if (headedPageSize <= pageSize)
				return DefaultScaleFactor;
			// Repeated titles print on every page, so they are taken out of each page's target.
			intervalExtect -= repeatedInterval.Extent;
			int result = 0;
			int extent = 0;
			foreach (GridItem item in gridItems.Items(interval.First, interval.Last)) { 
				int itemExtent = item.Extent;
				if (extent + itemExtent < intervalExtect || pageCount == 1)
					extent += itemExtent;
				else {
					if (extent == 0 || extent + itemExtent / 2 <= intervalExtect) {
						extent += itemExtent;
						itemExtent = 0;
					}
					if (result < extent)
						result = extent;
					extent = itemExtent;
					pageCount -= 1;
				}
			}
			if (result < extent)
				result = extent;
			return ((float)pageSize) / (headerSize + repeatedInterval.Extent + result);
		}
		/// <summary>
		/// Truncates to whole percent with a floor of 10%, so 0.456 becomes 0.45 and 0.05 becomes
		/// 0.10.
		/// </summary>
		float RoundScaleFactor(float scaleFactor) {
			int round = (int)(scaleFactor * MultFactor);
			int checkedRound = Math.Max(10, round);
			return checkedRound / MultFactor;
		}
		IEnumerable<Page> CalculatePages(GridRange range, GridRange repearedArea) {
			PageInfo pageInfo = Layout.PageInfo;
			List<IGridInterval> columnsInterval = CalculatePageIntervals(range.Columns, repearedArea.Columns, Layout.GridColumns, Sheet.ColumnBreaks, Sheet.PrintSetup.FitToWidth,
				pageInfo.ClientBounds.Width, pageInfo.HeadingSize.Width);
			List<IGridInterval> rowsInterval = CalculatePageIntervals(range.Rows, repearedArea.Rows, Layout.GridRows, Sheet.RowBreaks, Sheet.PrintSetup.FitToHeight,
				pageInfo.ClientBounds.Height, pageInfo.HeadingSize.Height); 
			if (Sheet.PrintSetup.PagePrintOrder == PagePrintOrder.DownThenOver)
				return CalculatePagesInNOrder(columnsInterval, rowsInterval);
			else
				return CalculatePagesInZOrder(columnsInterval, rowsInterval);
		}
		List<IGridInterval> CalculatePageIntervals(GridInterval interval, GridInterval repeatedInterval, GridItems gridItems, PageBreakCollection pageBreaks, int fitTo, int pageSize, int headerSize) {
			float scaleFactor = Layout.ScaleFactor;
			// The usable extent is converted back to unscaled units; a client width of 1000, a
			// heading of 100 and scale 0.5 give 1800.
			int paperSize = (int)Math.Round((pageSize - headerSize) / scaleFactor);
			// Integer division makes this true only when the scale rounds to 100% through 199%,
			// that is, when there is no shrinking.
			bool singlePage = ((int)Math.Round(scaleFactor * MultFactor) / 100) == 1;
			// Manual breaks are ignored while fitting this axis to a page count; otherwise
			// pageBreak is the next model index that forces a new page.
			int pageBreak = (Sheet.PrintSetup.FitToPage && fitTo != 0) || pageBreaks.Count == 0 ? int.MaxValue : pageBreaks[0];
			int breakIndex = 0;
			int currentSize = 0;
			IGridInterval currentInterval = null;
			List<IGridInterval> result = new List<IGridInterval>();
			// Fast path: everything fits on one page with no break, so one interval is built from
			// the first item and extended to the last.
			if (((repeatedInterval.Extent + interval.Extent <= paperSize) && singlePage) && (pageBreak == int.MaxValue)) {
				int size = gridItems[interval.First].Extent;
				currentInterval = CreatePageInterval(result, interval.First, size, gridItems, repeatedInterval);
				currentInterval.Extend(interval.Last, interval.Extent - size);
				return result;
			}
			// Starting at paperSize forces the first item to open a new page.
			currentSize = paperSize;
			foreach (LayoutCoordinate itemPosition in gridItems.Positions(interval.First, interval.Last)) {
				GridItem item = gridItems[itemPosition];
				int itemExtent = item.Extent;
				// A page starts when the item would fill the paper or a break lies at or before
				// its model index. The loop then skips every break at or before that index, so
				// several breaks on one item make only one page.
				if (currentSize + itemExtent >= paperSize || pageBreak <= item.ModelIndex) { 
					currentInterval = CreatePageInterval(result, itemPosition, itemExtent, gridItems, repeatedInterval);
					currentSize = currentInterval.Extent;
					while(pageBreak <= item.ModelIndex) {
						breakIndex++;
						if (breakIndex == pageBreaks.Count)
							pageBreak = int.MaxValue;
						else
							pageBreak = (int)pageBreaks[breakIndex];
					}
				}
				else {
					currentInterval.Extend(itemPosition, itemExtent); 
					currentSize += itemExtent;
				}
			}
			return result;
		}
		/// <summary>
		/// A page starting inside the repeated range runs from the titles' start. A page starting
		/// after them gets the titles prepended.
		/// </summary>
		IGridInterval CreatePageInterval(List<IGridInterval> result, LayoutCoordinate itemPosition, int itemExtent, GridItems gridItems, GridInterval repeatedInterval) {
			IGridInterval newInterval;
			if (!repeatedInterval.IsEmpty && repeatedInterval.First < itemPosition) {
				if (repeatedInterval.Last >= itemPosition)
					newInterval = new GridInterval(repeatedInterval.First, itemPosition, gridItems.GetExtent(repeatedInterval.First, itemPosition));
				else
					newInterval = new RepeatedGridInterval(repeatedInterval, new GridInterval(itemPosition, itemPosition, itemExtent));
			}
			else
				newInterval = new GridInterval(itemPosition, itemPosition, itemExtent);
			result.Add(newInterval);
			return newInterval;
		}
		/// <summary>
		/// Down then over: every row band of one column strip comes before the next strip.
		/// </summary>
		IEnumerable<Page> CalculatePagesInNOrder(List<IGridInterval> columnIntervals, List<IGridInterval> rowIntervals) {
			foreach (IGridInterval columnInterval in columnIntervals)
				foreach (IGridInterval rowInterval in rowIntervals)
					yield return new Page(rowInterval, columnInterval);
		}
		/// <summary>
		/// Over then down: every column strip of one row band comes before the next band.
		/// </summary>
		IEnumerable<Page> CalculatePagesInZOrder(List<IGridInterval> columnIntervals, List<IGridInterval> rowIntervals) {
			foreach (IGridInterval rowInterval in rowIntervals)
				foreach (IGridInterval columnInterval in columnIntervals)
					yield return new Page(rowInterval, columnInterval);
		}
		protected override IDrawingBox CreateDrawingBox(IDrawingObject drawing, RectangleF boundsF) {
			// Float bounds are rounded to whole units before the drawing box is created.
			Rectangle boundsR = Rectangle.Round(boundsF);
			DrawingBoxCreator dbc = new DrawingBoxCreator(DocumentModel, boundsR);
			return dbc.Create(drawing);
		}
	}
	#endregion
}
