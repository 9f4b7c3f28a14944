/*
 * Builds the pages of a page set and copies onto each page the preliminary page's single-cell text
 * boxes that fall inside it. Build picks an N-order or Z-order pages builder from the sheet's
 * print order, then loops until that builder returns null. Each page is added, given the grid
 * offsets of its column and row strip, and filled with boxes. The row-info list is shared with the
 * pages builder and splits the preliminary boxes into runs. Within each run, binary searches with
 * BoxColumnIndexComparable bound the boxes in the page's columns, and each box is copied with its
 * indexes shifted into the page grid.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetSingleBoxesBuilder : IPageSetPartialBuilder {
		public void Build(DocumentLayout layout, PageSetBuilderContext context) {
			PreliminaryDocumentLayout preliminaryLayout = context.PreliminaryLayout;
			PageSetGrids grids = context.Grids;
			PageSetGridOffsets offsets = context.Offsets;
			PageSet pageSet = context.PageSet;
			Page preliminaryPage = preliminaryLayout.PreliminaryPage;
			// One comparable is reused for every page and row; its ModelColumnIndex is set again
			// before each search.
			BoxColumnIndexComparable comparable = new BoxColumnIndexComparable(preliminaryPage);
			List<PreliminaryPageRowInfo> pageRowInfos = new List<PreliminaryPageRowInfo>();
			PageSetGrid columnGrids = grids.GridColumns;
			PageSetGrid rowGrids = grids.GridRows;
			Worksheet sheet = preliminaryLayout.Sheet;
			PagesBuilderBase pagesBuilder = CreatePagesBuilder(sheet.PrintSetup.PagePrintOrder, preliminaryLayout, pageRowInfos, columnGrids.Count, rowGrids.Count);
			pagesBuilder.ColumnRepeatedAreaIndex = columnGrids.RepeatedAreaGridIndex;
			pagesBuilder.RowRepeatedAreaIndex = rowGrids.RepeatedAreaGridIndex;
			PageGrid preliminaryGridRows = preliminaryPage.GridRows;
			IList<SingleCellTextBox> preliminaryBoxes = preliminaryPage.Content.SingleBoxes;
			Page targetPage = pagesBuilder.CreatePage(columnGrids, rowGrids);
			while (targetPage != null) {
				pageSet.AddPage(targetPage);
				// The offset is the first preliminary grid index of the current page column or row
				// strip. Box indexes are reduced by it to become page-local.
				int gridColumnOffset = GetGridOffset(offsets.OffsetColumns, pagesBuilder.CurrentPageColumnIndex);
				int gridRowOffset = GetGridOffset(offsets.OffsetRows, pagesBuilder.CurrentPageRowIndex);
				targetPage.ColumnGridOffset = gridColumnOffset;
				targetPage.RowGridOffset = gridRowOffset;
				AppendSignleTextBoxes(sheet, pageRowInfos, comparable, preliminaryGridRows, preliminaryBoxes, targetPage, gridColumnOffset, gridRowOffset);
				targetPage = pagesBuilder.CreatePage(columnGrids, rowGrids);
			}
			// Set after the loop so PageSet.PrintableCount can subtract the repeated-area pages.
			pageSet.RepeatedAreaPageCount = pagesBuilder.RepeatedAreaPageCount;
		}
		PagesBuilderBase CreatePagesBuilder(PagePrintOrder order, PreliminaryDocumentLayout preliminaryLayout, List<PreliminaryPageRowInfo> pageRowInfos, int pageColumnsCount, int pageRowsCount) {
			if(order == PagePrintOrder.NOrder)
				return new NOrderedPagesBuilder(preliminaryLayout, pageRowInfos, pageColumnsCount, pageRowsCount);
			else
				return new ZOrderedPagesBuilder(preliminaryLayout, pageRowInfos, pageColumnsCount, pageRowsCount);
		}
		int GetGridOffset(List<PageGridOffset> offset, int index) {
			return offset[index].FirstPreliminaryGridIndex;
		}
		/// <summary>
		/// Row info i covers boxes from the previous info's LastCellIndex + 1 up to its own
		/// LastCellIndex. That is why the loop starts at 1, and why a single info copies nothing.
		/// Example: LastCellIndex values -1, 4 and 9 give box ranges 0 to 4 and 5 to 9.
		/// </summary>
		void AppendSignleTextBoxes(Worksheet sheet, List<PreliminaryPageRowInfo> pageRowInfos, BoxColumnIndexComparable predicate, PageGrid preliminaryGridRows, IList<SingleCellTextBox> preliminaryBoxes, Page targetPage, int columnGridOffset, int rowGridOffset) {
			int rowInfoCount = pageRowInfos.Count;
			if(rowInfoCount <= 0)
				return;
			PageGrid preliminaryGridColumns = predicate.GridColumns;
			PageGrid targetGridColumns = targetPage.GridColumns;
			PageGrid targetGridRows = targetPage.GridRows;
			int targetGridColumnsCount = targetGridColumns.Count;
			int targetGridRowsCount = targetGridRows.Count;
			for (int i = 1; i < rowInfoCount; i++) {
				PreliminaryPageRowInfo prevRowInfo = pageRowInfos[i - 1];
				PreliminaryPageRowInfo currRowInfo = pageRowInfos[i];
				predicate.ModelColumnIndex = targetGridColumns.First.ModelIndex;
				int firstIndex = prevRowInfo.LastCellIndex + 1;
				int lastIndex = currRowInfo.LastCellIndex;
				int firstBoxIndex = GetFirstBoxIndex(preliminaryGridColumns, targetGridColumns, preliminaryBoxes, firstIndex, lastIndex, predicate);
				if (firstBoxIndex >= 0) {
					int firstGridRowIndex = currRowInfo.GridRowIndex;
					int modelRowIndex = preliminaryGridRows[firstGridRowIndex].ModelIndex;
					// Runs whose first row lies past the page's last actual row are skipped.
					// Earlier rows pass here, and TryCreateShiftedBox rejects them by their
					// shifted row index.
					if(modelRowIndex <= targetGridRows.ActualLast.ModelIndex){
						predicate.ModelColumnIndex = targetGridColumns.Last.ModelIndex;
						int lastBoxIndex = GetLastBoxIndex(preliminaryGridColumns, targetGridColumns, preliminaryBoxes, firstIndex, lastIndex, predicate, firstBoxIndex);
						for (int boxIndex = firstBoxIndex; boxIndex <= lastBoxIndex; boxIndex++) {
							SingleCellTextBox shiftedBox = TryCreateShiftedBox(preliminaryBoxes[boxIndex], columnGridOffset, rowGridOffset, targetGridColumnsCount, targetGridRowsCount);
							if (shiftedBox != null)
								targetPage.Content.SingleBoxes.Add(shiftedBox);
						} 
					} 
				} 
			} 
		}
		/// <summary>
		/// Searches the run for the page's first model column. On a miss, the complemented
		/// insertion point is used, and a point past lastCellIndex means no candidate. The
		/// candidate is accepted only if its model column lies between the page's first and last
		/// model columns.
		/// </summary>
		int GetFirstBoxIndex(PageGrid preliminaryGridColumns, PageGrid targetGridColumns, IList<SingleCellTextBox> preliminaryBoxes, int firstCellIndex, int lastCellIndex, BoxColumnIndexComparable predicate) {
			int resultIndex = Algorithms.BinarySearchReverseOrder<SingleCellTextBox>(preliminaryBoxes, predicate, firstCellIndex, lastCellIndex);
			if (resultIndex < 0) {
				resultIndex = ~resultIndex;
				if (resultIndex > lastCellIndex)
					return -1;
			}
			int columnIndex = preliminaryBoxes[resultIndex].GridColumnIndex;
			int modelIndex = preliminaryGridColumns[columnIndex].ModelIndex;
			if (modelIndex >= targetGridColumns.First.ModelIndex && modelIndex <= targetGridColumns.Last.ModelIndex)
				return resultIndex;
			return -1;
		}
		/// <summary>
		/// Searches for the page's last model column. On a miss, the insertion point is stepped
		/// back one and capped at lastCellIndex. If that box's model column lies beyond the page,
		/// firstRowBoxIndex is returned, so only the first box is copied.
		/// </summary>
		int GetLastBoxIndex(PageGrid preliminaryGridColumns, PageGrid targetGridColumns, IList<SingleCellTextBox> preliminaryBoxes, int firstCellIndex, int lastCellIndex, BoxColumnIndexComparable predicate, int firstRowBoxIndex) {
			int resultIndex = Algorithms.BinarySearchReverseOrder<SingleCellTextBox>(preliminaryBoxes, predicate, firstCellIndex, lastCellIndex);
			if (resultIndex < 0) {
				resultIndex = ~resultIndex;
				resultIndex--;
				resultIndex = Math.Min(resultIndex, lastCellIndex);
			}
			int columnIndex = preliminaryBoxes[resultIndex].GridColumnIndex;
			int modelIndex = preliminaryGridColumns[columnIndex].ModelIndex;
			if (modelIndex <= targetGridColumns.Last.ModelIndex)
				return resultIndex;
			return firstRowBoxIndex;
		}
		/// <summary>
		/// Example: box column 12 with offsetX 10 and 8 page columns becomes column 2. A clip range
		/// of 9 to 15 becomes max(0, -1) = 0 to min(7, 5) = 5. Null is returned when the position
		/// or either clip end falls outside the page grid.
		/// </summary>
		SingleCellTextBox TryCreateShiftedBox(SingleCellTextBox box, int offsetX, int offsetY, int gridColumnsCount, int gridRowsCount) {
			Int16 gridColumnIndex = (Int16)(box.GridColumnIndex - offsetX);
			int gridRowIndex = box.GridRowIndex - offsetY;
			if (CheckInValidGridIndex(gridColumnIndex, gridColumnsCount) || CheckInValidGridIndex(gridRowIndex, gridRowsCount))
				return null;
			Int16 firstIndex = (Int16)Math.Max(0, box.ClipFirstColumnIndex - offsetX);
			Int16 lastIndex = (Int16)Math.Min(gridColumnsCount - 1, box.ClipLastColumnIndex - offsetX);
			if (CheckInValidGridIndex(firstIndex, gridColumnsCount) || CheckInValidGridIndex(lastIndex, gridColumnsCount))
				return null;
			SingleCellTextBox result = new SingleCellTextBox(box.DisplayFormatIndex, box.HasCell, box.HasPivotIndent);
			result.TextWidth = box.TextWidth;
			result.GridColumnIndex = gridColumnIndex;
			result.GridRowIndex = gridRowIndex;
			result.ClipFirstColumnIndex = firstIndex;
			result.ClipLastColumnIndex = lastIndex;
			return result;
		}
		/// <summary>
		/// True for an index below 0 or at or above count.
		/// </summary>
		bool CheckInValidGridIndex(int index, int count) {
			return index < 0 || !(index < count);
		}
	}
}
