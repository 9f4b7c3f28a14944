/*
 * Builds a PreliminaryDocumentLayout for one cell range. It collects the merged cells, drawing
 * objects and sparklines intersecting the range, widens the range to contain them and creates row
 * and column page grids from the layout. It then generates pages with their cell content, maps
 * repeated rows and columns onto grid indices, and finally computes the scale factor. Build keeps
 * this order: ExtendedPrintRange is set before the grids are created, the page builder takes the
 * grids' repeated-area indices, and the scaling step needs the grid interval of the repeated area.
 * If either grid cannot be created, Build stops early, leaving the layout without pages, grids or
 * scale factor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	using Drawing = System.Drawing;
	#region PreliminaryDocumentLayoutBuilder
	public class PreliminaryDocumentLayoutBuilder {
		readonly DisplayFormatBuilder formatBuilder = new DisplayFormatBuilder();
		public DisplayFormatBuilder FormatBuilder { get { return formatBuilder; } }
		/// <summary>
		/// Drawing objects and sparklines are appended to the layout before the early returns, so
		/// they stay on it even when no grid is produced.
		/// </summary>
		public void Build(PreliminaryDocumentLayout layout, DocumentLayoutCache cache) {
			CellRange preliminaryRange = layout.PrintRange;
			Worksheet sheet = (Worksheet)layout.Sheet;
			List<CellRange> intersectedMergedCells = sheet.MergedCells.GetMergedCellRangesIntersectsRange(preliminaryRange);
			List<IDrawingObject> intersectedObjects = sheet.DrawingObjectsByZOrderCollections.GetDrawingObjects(preliminaryRange, true);
			List<SparklinesForCopyInfo> sparklines = sheet.SparklineGroups.GetIntersectedSparklines(preliminaryRange);
			layout.DrawingObjects.AddRange(intersectedObjects);
			layout.Sparklines.AddRange(sparklines);
			RepeatedAreaPageModelInterval repeatedAreaModelRange = CreateRepeatedAreaPageModelInterval(layout.PrintRange);
			layout.ExtendedPrintRange = CalculateExtendedRange(intersectedMergedCells, intersectedObjects, sparklines, layout.HasPrintArea, preliminaryRange, sheet, repeatedAreaModelRange);
			PreliminaryPageSetGrid gridRows = PreliminaryPageGridCalculator.CreatePageSetGridRows(layout);
			if(gridRows == null)
				return;
			PreliminaryPageSetGrid gridColumns = PreliminaryPageGridCalculator.CreatePageSetGridColumns(layout, cache);
			if(gridColumns == null)
				return;
			layout.GridColumns = gridColumns;
			layout.GridRows = gridRows;
			CalculatePages(layout, cache, gridColumns, gridRows, intersectedMergedCells);
			layout.RepeatedAreaModelRange = repeatedAreaModelRange;
			RepeatedAreaPageGridInterval repeatedAreaGridRange = CreateRepeatedAreaPageGridInterval(gridColumns, gridRows, repeatedAreaModelRange);
			layout.RepeatedAreaGridRange = repeatedAreaGridRange;
			CalculateScalingFactor(layout, gridColumns, gridRows, repeatedAreaGridRange);
		}
		/// <summary>
		/// Asks the page builder for pages until it returns null. Each page is added to the layout,
		/// then filled by a fresh content generator. The merged-cell variant is used only when some
		/// merged range intersects the print range.
		/// </summary>
		void CalculatePages(PreliminaryDocumentLayout layout, DocumentLayoutCache cache, PreliminaryPageSetGrid gridColumns, PreliminaryPageSetGrid gridRows, List<CellRange> mergedCells) {
			PagesBuilderBase pageBuilder = CreatePreliminaryPagesBuilder(layout.Sheet.PrintSetup.PagePrintOrder, gridColumns.Count, gridRows.Count);
			pageBuilder.ColumnRepeatedAreaIndex = gridColumns.RepeatedAreaGridIndex;
			pageBuilder.RowRepeatedAreaIndex = gridRows.RepeatedAreaGridIndex;
			Page page = pageBuilder.CreatePage(gridColumns, gridRows);
			while(page != null) {
				layout.PreliminaryPages.Add(page);
				PreliminaryCellsContentGenerator contentGenerator = CreateContentGenerator(page, layout, cache, mergedCells);
				contentGenerator.GenerateContent();
				page = pageBuilder.CreatePage(gridColumns, gridRows);
			}
		}
		/// <summary>
		/// DownThenOver selects the N-ordered builder; every other print order gets the Z-ordered
		/// builder.
		/// </summary>
		PagesBuilderBase CreatePreliminaryPagesBuilder(PagePrintOrder order, int pageColumnsCount, int pageRowsCount) {
			if(order == PagePrintOrder.DownThenOver)
				return new NOrderedPreliminaryPagesBuilder(pageColumnsCount, pageRowsCount);
			else
				return new ZOrderedPreliminaryPagesBuilder(pageColumnsCount, pageRowsCount);
		}
		/// <summary>
		/// Headings are measured at factor 1 for the model index of the last actual row of
		/// PreliminaryPage, and the result is stored as the layout's ScaleFactor.
		/// </summary>
		void CalculateScalingFactor(PreliminaryDocumentLayout layout, PreliminaryPageSetGrid gridColumns, PreliminaryPageSetGrid gridRows, RepeatedAreaPageGridInterval repeatedAreaGridRange) {
			Worksheet sheet = layout.Sheet;
			int lastRow = layout.PreliminaryPage.GridRows.ActualLast.ModelIndex;
			Drawing.Size headerSize = HeaderSizeCalculator.GetHeaderSize(sheet, lastRow, 1f);
			float scaleFactor = CalculateScalingFactor(sheet, gridColumns, gridRows, headerSize, repeatedAreaGridRange);
			layout.ScaleFactor = scaleFactor;
		}
		/// <summary>
		/// The client size is computed from the sheet, then passed with the headings size and the
		/// repeated-area grid interval to PageScalingCalculator, which works on the two preliminary
		/// grids.
		/// </summary>
		float CalculateScalingFactor(Worksheet sheet, PreliminaryPageSetGrid columnGrid, PreliminaryPageSetGrid rowGrid, Drawing.Size headerSize, RepeatedAreaPageGridInterval repeatedAreaGridRange) {
			PageClientSizeCalculator clientSizeCalculator = new PageClientSizeCalculator(sheet);
			Drawing.Size clientSize = clientSizeCalculator.CalculatePageClientSize();
			PageScalingCalculator scaler = new PageScalingCalculator(sheet.PrintSetup, clientSize);
			scaler.HeaderSize = headerSize;
			scaler.RepeatedArea = repeatedAreaGridRange;
			return scaler.CalculateScalingFactor(columnGrid, rowGrid);
		}
		#region Calculate printing range
		RepeatedAreaPageGridInterval CreateRepeatedAreaPageGridInterval(PreliminaryPageSetGrid gridColumns, PreliminaryPageSetGrid gridRows, RepeatedAreaPageModelInterval repeatedAreaModelRange) {
			PageModelInterval columnModelInterval = repeatedAreaModelRange.Column;
			PageModelInterval rowModelInterval = repeatedAreaModelRange.Row;
			PageGridInterval columnGridInterval = CalculatePageGridInterval(columnModelInterval, gridColumns);
			PageGridInterval rowGridInterval = CalculatePageGridInterval(rowModelInterval, gridRows);
			return new RepeatedAreaPageGridInterval(columnGridInterval, rowGridInterval);
		}
		/// <summary>
		/// GetColumnAndRowRanges is read as column range at index 0 and row range at index 1; a
		/// null entry becomes an empty model interval.
		/// </summary>
		RepeatedAreaPageModelInterval CreateRepeatedAreaPageModelInterval(CellRange range) {
			CellIntervalRange[] ranges = RepeatedAreaRangeCalculator.GetColumnAndRowRanges((Worksheet)range.Worksheet);
			CellIntervalRange columnRange = ranges[0];
			CellIntervalRange rowRange = ranges[1];
			PageModelInterval columnInterval = columnRange == null ? PageModelInterval.Empty : new PageModelInterval(columnRange.LeftColumnIndex, columnRange.RightColumnIndex);
			PageModelInterval rowInterval = rowRange == null ? PageModelInterval.Empty : new PageModelInterval(rowRange.TopRowIndex, rowRange.BottomRowIndex);
			return new RepeatedAreaPageModelInterval(columnInterval, rowInterval);
		}
		/// <summary>
		/// Without a repeated-area grid, the preliminary grid is searched and the interval is
		/// tagged with page grid index 0. With one, an interval lying wholly before the preliminary
		/// grid's first model index (e.g. repeated rows 0–1 while the grid starts at row 5) is
		/// looked up in the repeated-area grid and tagged 0. Any other interval is looked up in the
		/// preliminary grid and tagged 1.
		/// </summary>
		PageGridInterval CalculatePageGridInterval(PageModelInterval modelInterval, PreliminaryPageSetGrid pageSetGrid) {
			if(modelInterval.IsEmpty)
				return PageGridInterval.Empty;
			int firstModelIndex = modelInterval.FirstModelIndex;
			int lastModelIndex = modelInterval.LastModelIndex;
			PageGrid preliminaryGrid = pageSetGrid.PreliminaryGrid;
			if(!pageSetGrid.HasRepeatedAreaGrid)
				return CreatePageGridIntervalCore(preliminaryGrid, firstModelIndex, lastModelIndex, 0);
			PageGrid repeatedAreaGrid = pageSetGrid.RepeatedAreaGrid;
			int preliminaryFirstModelIndex = preliminaryGrid.First.ModelIndex;
			if(firstModelIndex < preliminaryFirstModelIndex && lastModelIndex < preliminaryFirstModelIndex)
				return CreatePageGridIntervalCore(repeatedAreaGrid, firstModelIndex, lastModelIndex, 0);
			else
				return CreatePageGridIntervalCore(preliminaryGrid, firstModelIndex, lastModelIndex, 1);
		}
		/// <summary>
		/// The first model index resolves through the exact-or-far lookup and the last through the
		/// exact-or-near lookup. The interval is empty when either lookup fails, or when the first
		/// item found already starts past lastModelIndex. Size runs from the first item's Near to
		/// the last item's Far, e.g. Near 100 and Far 340 give 240.
		/// </summary>
		PageGridInterval CreatePageGridIntervalCore(PageGrid grid, int firstModelIndex, int lastModelIndex, int pageGridIndex) {
			int firstIndex = grid.TryCalculateExactOrFarActualItem(firstModelIndex);
			// A negative result is treated as not found; grid item 0 can start an
			// interval.
			if(firstIndex < 0)
				return PageGridInterval.Empty;
			PageGridItem firstItem = grid[firstIndex];
			int firstGridModelIndex = firstItem.ModelIndex;
			if(firstGridModelIndex > lastModelIndex)
				return PageGridInterval.Empty;
			int lastIndex = grid.TryCalculateExactOrNearActualItem(lastModelIndex);
			if(lastIndex < 0)
				return PageGridInterval.Empty;
			PageGridItem lastItem = grid[lastIndex];
			int size = lastItem.Far - firstItem.Near;
			return new PageGridInterval(firstItem.Index, lastItem.Index, size, pageGridIndex);
		}
		#endregion
		PreliminaryCellsContentGenerator CreateContentGenerator(Page page, PreliminaryDocumentLayout layout, DocumentLayoutCache cache, List<CellRange> mergedCells) {
			if(mergedCells.Count > 0)
				return new PreliminaryCellsContentGeneratorWithMergedCells(page, layout, cache, mergedCells);
			else
				return new PreliminaryCellsContentGenerator(page, layout, cache);
		}
		/// <summary>
		/// The range grows in a fixed sequence. With a print area, columns first widen to reach
		/// content cells beside it. The result is then combined with merged ranges, sparkline cells
		/// and drawing object anchors, each step starting from the previous result.
		/// </summary>
		CellRange CalculateExtendedRange(List<CellRange> mergedCells, List<IDrawingObject> drawingObjects, List<SparklinesForCopyInfo> sparklines, bool hasPrintArea, CellRange printRange, Worksheet worksheet, RepeatedAreaPageModelInterval repeatedAreaModelRange) {
			CellRange extendedRange = hasPrintArea ? CalculateExtendedRangeWithExistingCells(printRange, worksheet) : printRange;
			extendedRange = CalculateExtendedRangeWithRepeatedArea(extendedRange, repeatedAreaModelRange, worksheet);
			extendedRange = CalculateMergedCellsExtendedRange(mergedCells, extendedRange);
			extendedRange = CalculateSparklineExtendedRange(sparklines, extendedRange);
			extendedRange = CalculatePicturesExtendedRange(drawingObjects, extendedRange);
			return extendedRange;
		}
		/// <summary>
		/// Rows of the print range are scanned, skipping absent or empty ones. When the range does
		/// not start at column 0, the cell returned by TryGetLastCellWith moves the left edge if
		/// its column lies left of the current edge. The first content cell right of the original
		/// range can push the right edge out. Across rows the farthest one wins: content at G in
		/// one row and J in another gives right edge J.
		/// </summary>
		CellRange CalculateExtendedRangeWithExistingCells(CellRange printRange, Worksheet worksheet) {
			int leftColumnIndex = printRange.LeftColumnIndex;
			int printRangeRightColumnIndex = printRange.RightColumnIndex;
			int rightColumnIndex = printRangeRightColumnIndex;
			for(int rowIndex = printRange.TopRowIndex; rowIndex <= printRange.BottomRowIndex; rowIndex++) {
				Row row = worksheet.Rows.TryGetRow(rowIndex);
				if(row == null)
					continue;
				ICellCollection cells = row.Cells;
				if(cells.IsEmpty)
					continue;
				if (leftColumnIndex != 0) {
					ICell lastCell = cells.TryGetLastCellWith((ICell c) => { return c.HasContent; }, -1, printRange.LeftColumnIndex);
					if (lastCell != null && lastCell.ColumnIndex < leftColumnIndex)
						leftColumnIndex = lastCell.ColumnIndex;
				}
				ICell firstCell = cells.TryGetFirstCellWith((ICell c) => { return c.ColumnIndex > printRangeRightColumnIndex && c.HasContent; });
				if(firstCell != null && firstCell.ColumnIndex > rightColumnIndex)
					rightColumnIndex = firstCell.ColumnIndex;
			}
			return new CellRange(worksheet, new CellPosition(leftColumnIndex, printRange.TopRowIndex), new CellPosition(rightColumnIndex, printRange.BottomRowIndex));
		}
		CellRange CalculateExtendedRangeWithRepeatedArea(CellRange range, RepeatedAreaPageModelInterval repeatedAreaModelRange, Worksheet worksheet) {
			return range;
		}
		/// <summary>
		/// Merged ranges were chosen as intersecting the print range, so combining their corners
		/// through UnionPosition brings in the parts of each merged block lying outside it.
		/// </summary>
		CellRange CalculateMergedCellsExtendedRange(List<CellRange> mergedCells, CellRange printRange) {
			CellPosition topLeft = printRange.TopLeft;
			CellPosition bottomRight = printRange.BottomRight;
			int count = mergedCells.Count;
			for (int i = 0; i < count; i++) {
				CellRange range = mergedCells[i];
				topLeft = CellPosition.UnionPosition(topLeft, range.TopLeft, true);
				bottomRight = CellPosition.UnionPosition(bottomRight, range.BottomRight, false);
			}
			return new CellRange(printRange.Worksheet, topLeft, bottomRight);
		}
		/// <summary>
		/// Each sparkline contributes its own cell position to both corners.
		/// </summary>
		CellRange CalculateSparklineExtendedRange(List<SparklinesForCopyInfo> sparklines, CellRange printRange) {
			CellPosition topLeft = printRange.TopLeft;
			CellPosition bottomRight = printRange.BottomRight;
			foreach(SparklinesForCopyInfo info in sparklines) {
				foreach(ModelSparkline sparkline in info.IntersectedSparklines) {
					topLeft = CellPosition.UnionPosition(topLeft, sparkline.Position, true);
					bottomRight = CellPosition.UnionPosition(bottomRight, sparkline.Position, false);
				}
			}
			return new CellRange(printRange.Worksheet, topLeft, bottomRight);
		}
		/// <summary>
		/// Uses each object's actual anchor points, checking each axis separately: the From anchor
		/// can lower the top-left column or row, and the To anchor can raise the bottom-right ones.
		/// E.g. range B2:D5 with a picture anchored from A3 to F4 becomes A2:F5.
		/// </summary>
		CellRange CalculatePicturesExtendedRange(List<IDrawingObject> drawingObjects, CellRange printRange) {
			CellPosition topLeft = printRange.TopLeft;
			CellPosition bottomRight = printRange.BottomRight;
			int count = drawingObjects.Count;
			for (int i = 0; i < count; i++) {
				AnchorPointPair points = drawingObjects[i].GetActualAnchorPoints();
				AnchorPoint from = points.From;
				AnchorPoint to = points.To;
				if (from.Col < topLeft.Column)
					topLeft = new CellPosition(from.Col, topLeft.Row);
				if (from.Row < topLeft.Row)
					topLeft = new CellPosition(topLeft.Column, from.Row);
				if (to.Col > bottomRight.Column)
					bottomRight = new CellPosition(to.Col, bottomRight.Row);
				if (to.Row > bottomRight.Row)
					bottomRight = new CellPosition(bottomRight.Column, to.Row);
			}
			return new CellRange(printRange.Worksheet, topLeft, bottomRight);
		}
	}
	#endregion
}
