/*
 * Handles sparklines for the page-set calculator. GetPreliminaryEnumerable yields one box for each
 * intersected sparkline in the preliminary layout. The page range builder maps each box's cell, or
 * the merged range containing it, to preliminary grid indexes, stores them on the box, and returns
 * the range of target grid indexes. CreateBounds then turns those stored indexes into a rectangle
 * shifted by the preliminary offsets. AddPageSetBox stores a fresh box with that rectangle under
 * the sparkline's position. Setup does nothing, and the clip indexes are always zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetSparklineBoxCalculator : IPageSetComplexCellBoxCalculator<SparklineBox> {
		#region IPageSetComplexCellBoxCalculator<SparklineBox> Members
		public void Setup(SparklineBox preliminaryBox, PreliminaryDocumentLayout preliminaryLayout) {
		}
		public PageRangeBuilderBase<SparklineBox> CreatePageRangeBuilder() {
			return new SparklineBoxPageRangeBuilder();
		}
		/// <summary>
		/// This uses FirstColumn..LastRow, which BuildCore stored on the box, so the builder must
		/// run first. Edges come from the preliminary grid and are shifted back by the first
		/// preliminary offsets. For example, near 100 with offset 40 gives left 60.
		/// </summary>
		public Rectangle CreateBounds(SparklineBox preliminaryBox, PreliminaryPageSetGrid gridColumns, PreliminaryPageSetGrid gridRows, PageGridOffset columnOffset, PageGridOffset rowOffset) {
			int left = gridColumns.PreliminaryGrid[preliminaryBox.FirstColumn].Near;
			int right = gridColumns.PreliminaryGrid[preliminaryBox.LastColumn].Far;
			int top = gridRows.PreliminaryGrid[preliminaryBox.FirstRow].Near;
			int bottom = gridRows.PreliminaryGrid[preliminaryBox.LastRow].Far;
			Rectangle result = Rectangle.FromLTRB(left, top, right, bottom);
			result.Offset(-columnOffset.FirstPreliminaryGridOffset, -rowOffset.FirstPreliminaryGridOffset);
			return result;
		}
		public ClipGridIndexes TryCreateClipBounds(SparklineBox preliminaryBox, PageGridOffset columnOffset, PageGridOffset rowOffset, PageGrid columnGrid, PageGrid rowGrid) {
			return ClipGridIndexes.FromLTRB(0, 0, 0, 0);
		}
		public void AddPageSetBox(SparklineBox preliminaryBox, Rectangle bounds, ClipGridIndexes clipGridBounds, PageContent pageSetContent) {
			// A new box is built from the group and sparkline and given the computed bounds,
			// rather than the preliminary box itself being added.
			pageSetContent.Sparklines.Add(preliminaryBox.Sparkline.Position, new SparklineBox(preliminaryBox.Group, preliminaryBox.Sparkline) { Bounds = bounds });
		}
		public IEnumerable<SparklineBox> GetPreliminaryEnumerable(PreliminaryDocumentLayout preliminaryLayout) {
			List<SparklinesForCopyInfo> infos = preliminaryLayout.Sparklines;
			foreach (SparklinesForCopyInfo info in infos)
				foreach (ModelSparkline sparkline in info.IntersectedSparklines)
					yield return new SparklineBox(info.Parent, sparkline);
		}
		#endregion
		#region SparklineBoxPageRangeBuilder
		public class SparklineBoxPageRangeBuilder : PageRangeBuilderBase<SparklineBox> {
			/// <summary>
			/// A sparkline in a merged cell uses the whole merged range; otherwise a one-cell range
			/// at its position is used. If no grid item falls in the range, PageRange.Invalid is
			/// returned. Indexes are clamped to the preliminary grid's
			/// ActualFirstIndex..ActualLastIndex, so with FirstColumn 2 and ActualFirstIndex 5,
			/// lookup starts at 5. They are then translated into target grid indexes. The last
			/// index is widened to the repeated-area result when that is larger, and rows follow
			/// the same three steps.
			/// </summary>
			protected override PageRange BuildCore(SparklineBox box, PreliminaryPageSetGrid preliminaryGridColumns, PreliminaryPageSetGrid preliminaryGridRows, PageSetGrid targetGridColumns, PageSetGrid targetGridRows) {
				CellPosition position = box.Sparkline.Position;
				Worksheet worksheet = box.Group.Sheet;
				CellRange mergedRange = worksheet.MergedCells.GetMergedCellRange(position);
				if (mergedRange == null)
					mergedRange = new CellRange(worksheet, position, position);
				PageGrid prelGridColumns = preliminaryGridColumns.PreliminaryGrid;
				PageGrid prelGridRows = preliminaryGridRows.PreliminaryGrid;
				CellTextBoxGridInfo gridInfo = CellTextBoxGridInfo.TryCreate(mergedRange, prelGridColumns, prelGridRows);
				if (gridInfo == null)
					return PageRange.Invalid;
				// These stored indexes are what CreateBounds later reads; they are
				// preliminary-grid indexes, not target indexes.
				box.FirstColumn = gridInfo.FirstColumn;
				box.LastColumn = gridInfo.LastColumn;
				box.FirstRow = gridInfo.FirstRow;
				box.LastRow = gridInfo.LastRow;
				int firstColumnIndex = TryGetFirstTargetGridIndex(Math.Max(gridInfo.FirstColumn, prelGridColumns.ActualFirstIndex), preliminaryGridColumns, targetGridColumns);
				int lastColumnIndex = TryGetLastTargetGridIndex(Math.Min(gridInfo.LastColumn, prelGridColumns.ActualLastIndex), preliminaryGridColumns, targetGridColumns);
				int repeatedColumnIndex = TryGetRepeatedAreaTargetGridIndex(Math.Max(gridInfo.FirstColumn, prelGridColumns.ActualFirstIndex), Math.Min(gridInfo.LastColumn, prelGridColumns.ActualLastIndex), preliminaryGridColumns, targetGridColumns);
				lastColumnIndex = Math.Max(lastColumnIndex, repeatedColumnIndex);
				int firstRowIndex = TryGetFirstTargetGridIndex(Math.Max(gridInfo.FirstRow, prelGridRows.ActualFirstIndex), preliminaryGridRows, targetGridRows);
				int lastRowIndex = TryGetLastTargetGridIndex(Math.Min(gridInfo.LastRow, prelGridRows.ActualLastIndex), preliminaryGridRows, targetGridRows);
				int repeatedRowIndex = TryGetRepeatedAreaTargetGridIndex(Math.Max(gridInfo.FirstRow, prelGridRows.ActualFirstIndex), Math.Min(gridInfo.LastRow, prelGridRows.ActualLastIndex), preliminaryGridRows, targetGridRows);
				lastRowIndex = Math.Max(lastRowIndex, repeatedRowIndex);
				return PageRange.FromLTRB(firstColumnIndex, firstRowIndex, lastColumnIndex, lastRowIndex);
			}
		}
		#endregion
	}
}
