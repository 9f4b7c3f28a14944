/*
 * Works out one merged border description for a cell range by reading the actual borders of cells
 * on the range's edges and of their neighbours just outside it. Calculate picks one of three
 * walks: a single column (which also covers a single cell), a single row, or a block of at least
 * two rows and two columns. Each walk clamps neighbour indexes to the sheet limits and passes null
 * for a neighbour that clamping folded onto the cell itself. Before reading cells, each walk calls
 * the Populate...FormatIndexes methods for the rows or columns involved. PrepareResult then builds
 * the result.
 */
using System;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class MergedRangeBordersCalculator : MergedRangeBordersCalculatorBase {
		public MergedRangeBordersCalculator(CellRange range, bool contentCellIsHostCell) : base(range, contentCellIsHostCell) {
		}
		/// <summary>
		/// The column test comes first, so a one-cell range such as C5:C5 takes the vertical walk,
		/// where the same cell is handled as both the top and the bottom edge cell.
		/// </summary>
		public override MergedBorderInfo Calculate() {
			CellRange range = Range;
			int leftColumnIndex = range.LeftColumnIndex;
			int rightColumnIndex = range.RightColumnIndex;
			int topRowIndex = range.TopRowIndex;
			int bottomRowIndex = range.BottomRowIndex;
			bool isVerticalVector = leftColumnIndex == rightColumnIndex;
			bool isHorizontalVector = topRowIndex == bottomRowIndex;
			if (isVerticalVector)
				ProcessVerticalRangeVector(leftColumnIndex, topRowIndex, bottomRowIndex);
			else if (isHorizontalVector)
				ProcessHorizontalRangeVector(topRowIndex, leftColumnIndex, rightColumnIndex);
			else
				ProcessTableRangeVector(leftColumnIndex, rightColumnIndex, topRowIndex, bottomRowIndex);
			return PrepareResult();
		}
		/// <summary>
		/// Example: column 0, rows 0..9 gives previous column 0 and previous row 0, both equal to
		/// the cell's own indexes, so the left and upper neighbours are passed as null; the next
		/// column is 1 and the next row is 10.
		/// </summary>
		private void ProcessVerticalRangeVector(int columnIndex, int topIndex, int bottomIndex) {
			int adjacentPrevCellsColumnIndex = Math.Max(0, columnIndex - 1);
			int adjacentPrevCellsRowIndex = Math.Max(0, topIndex - 1);
			int adjacentNextCellsColumnIndex = Math.Min(IndicesChecker.MaxColumnIndex, columnIndex + 1);
			int adjacentNextCellsRowIndex = Math.Min(IndicesChecker.MaxRowIndex, bottomIndex + 1);
			// Column indexes are populated once for the whole neighbour column span; rows are
			// populated separately for each edge cell and for the middle run.
			PopulateColumnFormatIndexes(adjacentPrevCellsColumnIndex, adjacentNextCellsColumnIndex);
			// The top cell gets its left, right and upper neighbours, and the bottom cell gets
			// left, right and lower neighbours.
			ProcessVerticalVectorEdgeCell(columnIndex, topIndex, adjacentPrevCellsColumnIndex, adjacentNextCellsColumnIndex, adjacentPrevCellsRowIndex, ProcessLeftRightTopBorder);
			ProcessVerticalVectorEdgeCell(columnIndex, bottomIndex, adjacentPrevCellsColumnIndex, adjacentNextCellsColumnIndex, adjacentNextCellsRowIndex, ProcessLeftRightBottomBorder);
			// The middle rows are skipped entirely when none of the three flags is on. For a
			// two-row range such as rows 4..5 the middle run is 5..4, so
			// ProcessVerticalVectorCells returns at once.
			if (ShouldProcessLeftBorder || ShouldProcessRightBorder || ShouldProcessDiagonalOrInsideBorder)
				ProcessVerticalVectorCells(columnIndex, topIndex + 1, bottomIndex - 1, adjacentPrevCellsColumnIndex, adjacentNextCellsColumnIndex, ProcessLeftRightBorder);
		}
		/// <summary>
		/// The last neighbour comes from adjacentToRowIndex: it is the row above for the top cell
		/// and the row below for the bottom cell, and it is passed as the fourth handler argument
		/// in both cases.
		/// </summary>
		private void ProcessVerticalVectorEdgeCell(int columnIndex, int rowIndex, int prevToColumnIndex, int nextToColumntIndex, int adjacentToRowIndex, Action<IActualBorderInfo, IActualBorderInfo, IActualBorderInfo, IActualBorderInfo> processBorders) {
			PopulateRowFormatIndexes(rowIndex, rowIndex);
			IActualBorderInfo actualInfo = GetActualInfo(columnIndex, rowIndex);
			IActualBorderInfo adjacentLeftCellInfo = columnIndex != prevToColumnIndex ? GetActualInfo(prevToColumnIndex, rowIndex) : null;
			IActualBorderInfo adjacentRightCellInfo = columnIndex != nextToColumntIndex ? GetActualInfo(nextToColumntIndex, rowIndex) : null;
			IActualBorderInfo adjacentTopCellInfo = rowIndex != adjacentToRowIndex ? GetActualInfo(columnIndex, adjacentToRowIndex) : null;
			processBorders(actualInfo, adjacentLeftCellInfo, adjacentRightCellInfo, adjacentTopCellInfo);
		}
		/// <summary>
		/// Unlike the block walks, this loop does not act on the handler's bool result and visits
		/// every middle row.
		/// </summary>
		private void ProcessVerticalVectorCells(int columnIndex, int topRowIndex, int bottomRowIndex, int prevToColumnIndex, int nextToColumntIndex, ProcessVectorRangeCellBorders processBorders) {
			if (bottomRowIndex < topRowIndex)
				return;
			PopulateRowFormatIndexes(topRowIndex, bottomRowIndex);
			for (int rowIndex = topRowIndex; rowIndex <= bottomRowIndex; rowIndex++) {
				IActualBorderInfo actualInfo = GetActualInfo(columnIndex, rowIndex);
				IActualBorderInfo adjacentLeftCellInfo = columnIndex != prevToColumnIndex ? GetActualInfo(prevToColumnIndex, rowIndex) : null;
				IActualBorderInfo adjacentRightCellInfo = columnIndex != nextToColumntIndex ? GetActualInfo(nextToColumntIndex, rowIndex) : null;
				processBorders(actualInfo, adjacentLeftCellInfo, adjacentRightCellInfo);
			}
		}
		/// <summary>
		/// Returns whether any of the three flags is still on; every caller shown here uses it only
		/// for its side effects.
		/// </summary>
		private bool ProcessLeftRightBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentLeftCellInfo, IActualBorderInfo adjacentRightCellInfo) {
			SetLeftBorder(actualInfo, adjacentLeftCellInfo);
			SetRightBorder(actualInfo, adjacentRightCellInfo);
			SetDiagonalBorder(actualInfo);
			return ShouldProcessLeftBorder || ShouldProcessRightBorder || ShouldProcessDiagonalOrInsideBorder;
		}
		/// <summary>
		/// Mirrors the vertical walk with rows and columns swapped: the rows above and below are
		/// populated up front, and columns are populated per edge cell and for the middle run.
		/// </summary>
		private void ProcessHorizontalRangeVector(int rowIndex, int leftIndex, int rightIndex) {
			int adjacentPrevCellsColumnIndex = Math.Max(0, leftIndex - 1);
			int adjacentPrevCellsRowIndex = Math.Max(0, rowIndex - 1);
			int adjacentNextCellsColumnIndex = Math.Min(IndicesChecker.MaxColumnIndex, rightIndex + 1);
			int adjacentNextCellsRowIndex = Math.Min(IndicesChecker.MaxRowIndex, rowIndex + 1);
			PopulateRowFormatIndexes(adjacentPrevCellsRowIndex, adjacentNextCellsRowIndex);
			// The left cell's extra neighbour is the column to its left and the right cell's is
			// the column to its right. For a two-column range the middle run from leftIndex + 1 to
			// rightIndex - 1 is empty.
			ProcessHorizontalVectorEdgeCell(leftIndex, rowIndex, adjacentPrevCellsRowIndex, adjacentNextCellsRowIndex, adjacentPrevCellsColumnIndex, ProcessTopBottomLeftBorder);
			ProcessHorizontalVectorEdgeCell(rightIndex, rowIndex, adjacentPrevCellsRowIndex, adjacentNextCellsRowIndex, adjacentNextCellsColumnIndex, ProcessTopBottomRightBorder);
			if (ShouldProcessTopBorder || ShouldProcessBottomBorder || ShouldProcessDiagonalOrInsideBorder)
				ProcessHorizontalVectorCells(leftIndex + 1, rightIndex - 1, rowIndex, adjacentPrevCellsRowIndex, adjacentNextCellsRowIndex, ProcessTopBottomBorder);
		}
		/// <summary>
		/// adjacentLeftCellInfo holds the column neighbour from adjacentToColumnIndex, which lies
		/// on the right when this is the right edge cell.
		/// </summary>
		private void ProcessHorizontalVectorEdgeCell(int columnIndex, int rowIndex, int prevToRowIndex, int nextToRowIndex, int adjacentToColumnIndex, Action<IActualBorderInfo, IActualBorderInfo, IActualBorderInfo, IActualBorderInfo> processBorders) {
			PopulateColumnFormatIndexes(columnIndex, columnIndex);
			IActualBorderInfo actualInfo = GetActualInfo(columnIndex, rowIndex);
			IActualBorderInfo adjacentTopCellInfo = rowIndex != prevToRowIndex ? GetActualInfo(columnIndex, prevToRowIndex) : null;
			IActualBorderInfo adjacentBottomCellInfo = rowIndex != nextToRowIndex ? GetActualInfo(columnIndex, nextToRowIndex) : null;
			IActualBorderInfo adjacentLeftCellInfo = columnIndex != adjacentToColumnIndex ? GetActualInfo(adjacentToColumnIndex, rowIndex) : null;
			processBorders(actualInfo, adjacentTopCellInfo, adjacentBottomCellInfo, adjacentLeftCellInfo);
		}
		/// <summary>
		/// Like the vertical loop, this loop visits every middle column regardless of the handler's
		/// result.
		/// </summary>
		private void ProcessHorizontalVectorCells(int leftColumnIndex, int rightColumnIndex, int rowIndex, int prevToRowIndex, int nextToRowIndex, ProcessVectorRangeCellBorders processBorders) {
			if (rightColumnIndex < leftColumnIndex)
				return;
			PopulateColumnFormatIndexes(leftColumnIndex, rightColumnIndex);
			for (int columnIndex = leftColumnIndex; columnIndex <= rightColumnIndex; columnIndex++) {
				IActualBorderInfo actualInfo = GetActualInfo(columnIndex, rowIndex);
				IActualBorderInfo adjacentTopCellInfo = rowIndex != prevToRowIndex ? GetActualInfo(columnIndex, prevToRowIndex) : null;
				IActualBorderInfo adjacentBottomCellInfo = rowIndex != nextToRowIndex ? GetActualInfo(columnIndex, nextToRowIndex) : null;
				processBorders(actualInfo, adjacentTopCellInfo, adjacentBottomCellInfo);
			}
		}
		private bool ProcessTopBottomBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentTopCellInfo, IActualBorderInfo adjacentBottomCellInfo) {
			SetTopBorder(actualInfo, adjacentTopCellInfo);
			SetBottomBorder(actualInfo, adjacentBottomCellInfo);
			SetDiagonalBorder(actualInfo);
			return ShouldProcessTopBorder || ShouldProcessBottomBorder || ShouldProcessDiagonalOrInsideBorder;
		}
		/// <summary>
		/// Order: the two corners given to ProcessCornerCell, then the four edges, then the
		/// interior. The top-right and bottom-left corners are picked up by the edge walks instead.
		/// </summary>
		private void ProcessTableRangeVector(int leftIndex, int rightIndex, int topIndex, int bottomIndex) {
			int adjacentPrevCellsColumnIndex = Math.Max(0, leftIndex - 1);
			int adjacentPrevCellsRowIndex = Math.Max(0, topIndex - 1);
			int adjacentNextCellsColumnIndex = Math.Min(IndicesChecker.MaxColumnIndex, rightIndex + 1);
			int adjacentNextCellsRowIndex = Math.Min(IndicesChecker.MaxRowIndex, bottomIndex + 1);
			// The top-left corner gets its left and upper neighbours, and the bottom-right corner
			// gets its right and lower neighbours, passed in the same argument slots.
			ProcessCornerCell(leftIndex, topIndex, adjacentPrevCellsColumnIndex, adjacentPrevCellsRowIndex, ProcessTopLeftBorder);
			ProcessCornerCell(rightIndex, bottomIndex, adjacentNextCellsColumnIndex, adjacentNextCellsRowIndex, ProcessBottomRightBorder);
			// Example B2:D4 (columns 1..3, rows 1..3): the left edge walks rows 2..3 and the right
			// edge walks rows 1..2; the top edge walks columns 2..3 and the bottom edge walks
			// columns 1..2. Each edge therefore skips only the corner already handled, and D2 and
			// B4 are visited once for each edge they lie on.
			ProcessVerticalBorderCells(topIndex, bottomIndex, leftIndex, adjacentPrevCellsColumnIndex, rightIndex, adjacentNextCellsColumnIndex);
			ProcessHorizontalBorderCells(leftIndex, rightIndex, topIndex, adjacentPrevCellsRowIndex, bottomIndex, adjacentNextCellsRowIndex);
			ProcessInnerCells(leftIndex, rightIndex, topIndex, bottomIndex, ProcessDiagonalBorder);
		}
		/// <summary>
		/// The flags are read once up front, and both sides are skipped when none of them is set.
		/// Middle rows are populated only when at least one exists, that is, when the range has
		/// three or more rows.
		/// </summary>
		private void ProcessVerticalBorderCells(int topIndex, int bottomIndex, int leftIndex, int adjacentToLeftIndex, int rightIndex, int adjacentToRightIndex) {
			bool shouldProcessLeftBorder = ShouldProcessLeftBorder;
			bool shouldProcessRightBorder = ShouldProcessRightBorder;
			bool shouldProcessDiagonalOrInsideBorder = ShouldProcessDiagonalOrInsideBorder;
			if (!shouldProcessLeftBorder && !shouldProcessRightBorder && !shouldProcessDiagonalOrInsideBorder)
				return;
			int topRowIndex = topIndex + 1;
			int bottomRowIndex = bottomIndex - 1;
			if (topRowIndex <= bottomRowIndex)
				PopulateRowFormatIndexes(topRowIndex, bottomRowIndex);
			// The left edge runs from the row below the top-left corner through bottomIndex, so
			// the bottom-left corner is included.
			if (shouldProcessLeftBorder || shouldProcessDiagonalOrInsideBorder)
				ProcessVerticalBorderCellsCore(topRowIndex, bottomIndex, leftIndex, adjacentToLeftIndex, ProcessLeftBorder);
			// The right edge runs from topIndex to the row above the bottom-right corner, so the
			// top-right corner is included.
			if (shouldProcessRightBorder || ShouldProcessDiagonalOrInsideBorder)
				ProcessVerticalBorderCellsCore(topIndex, bottomRowIndex, rightIndex, adjacentToRightIndex, ProcessRightBorder);
		}
		private void ProcessHorizontalBorderCells(int leftIndex, int rightIndex, int topIndex, int adjacentToTopIndex, int bottomIndex, int adjacentToBottomIndex) {
			bool shouldProcessTopBorder = ShouldProcessTopBorder;
			bool shouldProcessBottomBorder = ShouldProcessBottomBorder;
			bool shouldProcessDiagonalOrInsideBorder = ShouldProcessDiagonalOrInsideBorder;
			if (!shouldProcessTopBorder && !shouldProcessBottomBorder && !shouldProcessDiagonalOrInsideBorder)
				return;
			int leftColumnIndex = leftIndex + 1;
			int rightColumnIndex = rightIndex - 1;
			if (leftColumnIndex <= rightColumnIndex)
				PopulateColumnFormatIndexes(leftColumnIndex, rightColumnIndex);
			// The top edge runs from the column after the top-left corner through rightIndex; the
			// bottom edge runs from leftIndex to the column before the bottom-right corner.
			if (shouldProcessTopBorder || shouldProcessDiagonalOrInsideBorder)
				ProcessHorizontalBorderCellsCore(leftColumnIndex, rightIndex, topIndex, adjacentToTopIndex, ProcessTopBorder);
			if (shouldProcessBottomBorder || ShouldProcessDiagonalOrInsideBorder)
				ProcessHorizontalBorderCellsCore(leftIndex, rightColumnIndex, bottomIndex, adjacentToBottomIndex, ProcessBottomBorder);
		}
		/// <summary>
		/// The cell's and the neighbour's columns and rows are populated before reading. A range
		/// starting at column 0 clamps its left neighbour to column 0 itself, so null is passed for
		/// it.
		/// </summary>
		private void ProcessCornerCell(int columnIndex, int rowIndex, int adjacentColumnIndex, int adjacentRowIndex, Action<IActualBorderInfo, IActualBorderInfo, IActualBorderInfo> processBorders) {
			PopulateColumnFormatIndexes(columnIndex, adjacentColumnIndex);
			PopulateRowFormatIndexes(rowIndex, adjacentRowIndex);
			IActualBorderInfo actualInfo = GetActualInfo(columnIndex, rowIndex);
			IActualBorderInfo adjacentLeftCellInfo = columnIndex != adjacentColumnIndex ? GetActualInfo(adjacentColumnIndex, rowIndex) : null;
			IActualBorderInfo adjacentTopCellInfo = rowIndex != adjacentRowIndex ? GetActualInfo(columnIndex, adjacentRowIndex) : null;
			processBorders(actualInfo, adjacentLeftCellInfo, adjacentTopCellInfo);
		}
		/// <summary>
		/// Stops at the first cell whose handler returns false, leaving the rest of this edge
		/// unvisited.
		/// </summary>
		private void ProcessVerticalBorderCellsCore(int topRowIndex, int bottomRowIndex, int columnIndex, int adjacentColumnIndex, ProcessCellBorders processBorders) {
			for (int rowIndex = topRowIndex; rowIndex <= bottomRowIndex; rowIndex++) {
				IActualBorderInfo actualInfo = GetActualInfo(columnIndex, rowIndex);
				IActualBorderInfo adjacentCellInfo = columnIndex != adjacentColumnIndex ? GetActualInfo(adjacentColumnIndex, rowIndex) : null;
				if (!processBorders(actualInfo, adjacentCellInfo))
					break;
			}
		}
		/// <summary>
		/// Same early stop as the vertical edge loop, applied along a row.
		/// </summary>
		private void ProcessHorizontalBorderCellsCore(int leftColumnIndex, int rightColumnIndex, int rowIndex, int adjacentRowIndex, ProcessCellBorders processBorders) {
			for (int columnIndex = leftColumnIndex; columnIndex <= rightColumnIndex; columnIndex++) {
				IActualBorderInfo actualInfo = GetActualInfo(columnIndex, rowIndex);
				IActualBorderInfo adjacentCellInfo = rowIndex != adjacentRowIndex ? GetActualInfo(columnIndex, adjacentRowIndex) : null;
				if (!processBorders(actualInfo, adjacentCellInfo))
					break;
			}
		}
		/// <summary>
		/// Visits only strictly interior cells, with no neighbour passed. For a range only two
		/// cells wide or tall, one of the loop ranges is empty and nothing is visited.
		/// </summary>
		private void ProcessInnerCells(int leftColumnIndex, int rightColumnIndex, int topRowIndex, int bottomRowIndex, ProcessCellBorders processBorders) {
			if (!ShouldProcessDiagonalOrInsideBorder)
				return;
			for (int columnIndex = leftColumnIndex + 1; columnIndex <= rightColumnIndex - 1; columnIndex++)
				for (int rowIndex = topRowIndex + 1; rowIndex <= bottomRowIndex - 1; rowIndex++) {
					IActualBorderInfo actualInfo = GetActualInfo(columnIndex, rowIndex);
					if (!processBorders(actualInfo, null))
						break;
				}
		}
		/// <summary>
		/// The corner's right and bottom sides are handed to SetInsideBorder with the Vertical and
		/// Horizontal accessors before its outer top and left sides are set. In this class
		/// SetInsideBorder is called only for the first cell of each walk.
		/// </summary>
		private void ProcessTopLeftBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentLeftCellInfo, IActualBorderInfo adjacentTopCellInfo) {
			SetInsideBorder(actualInfo, BorderSideAccessor.Right, MergedBorderInfoAccessor.Vertical);
			SetInsideBorder(actualInfo, BorderSideAccessor.Bottom, MergedBorderInfoAccessor.Horizontal);
			SetTopBorder(actualInfo, adjacentTopCellInfo);
			SetLeftBorder(actualInfo, adjacentLeftCellInfo);
			SetDiagonalBorder(actualInfo);
		}
		/// <summary>
		/// Only outer sides and the diagonal are set here; no inside accessor is touched.
		/// </summary>
		private void ProcessBottomRightBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentRightCellInfo, IActualBorderInfo adjacentBottomCellInfo) {
			SetBottomBorder(actualInfo, adjacentBottomCellInfo);
			SetRightBorder(actualInfo, adjacentRightCellInfo);
			SetDiagonalBorder(actualInfo);
		}
		/// <summary>
		/// A single column has no vertical line between its cells, so SetNullBorder is given the
		/// Vertical accessor, and only the bottom side is passed with the Horizontal accessor.
		/// </summary>
		private void ProcessLeftRightTopBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentLeftCellInfo, IActualBorderInfo adjacentRightCellInfo, IActualBorderInfo adjacentTopCellInfo) {
			SetInsideBorder(actualInfo, BorderSideAccessor.Bottom, MergedBorderInfoAccessor.Horizontal);
			SetNullBorder(MergedBorderInfoAccessor.Vertical);
			ProcessLeftRightBorder(actualInfo, adjacentLeftCellInfo, adjacentRightCellInfo);
			SetTopBorder(actualInfo, adjacentTopCellInfo);
		}
		/// <summary>
		/// The fourth argument is the lower neighbour supplied by ProcessVerticalVectorEdgeCell.
		/// </summary>
		private void ProcessLeftRightBottomBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentLeftCellInfo, IActualBorderInfo adjacentRightCellInfo, IActualBorderInfo adjacentBottomCellInfo) {
			ProcessLeftRightBorder(actualInfo, adjacentLeftCellInfo, adjacentRightCellInfo);
			SetBottomBorder(actualInfo, adjacentBottomCellInfo);
		}
		/// <summary>
		/// A single row has no horizontal line between its cells, so SetNullBorder is given the
		/// Horizontal accessor, and only the right side is passed with the Vertical accessor.
		/// </summary>
		private void ProcessTopBottomLeftBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentTopCellInfo, IActualBorderInfo adjacentBottomCellInfo, IActualBorderInfo adjacentLeftCellInfo) {
			SetInsideBorder(actualInfo, BorderSideAccessor.Right, MergedBorderInfoAccessor.Vertical);
			SetNullBorder(MergedBorderInfoAccessor.Horizontal);
			ProcessTopBottomBorder(actualInfo, adjacentTopCellInfo, adjacentBottomCellInfo);
			SetLeftBorder(actualInfo, adjacentLeftCellInfo);
		}
		private void ProcessTopBottomRightBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentTopCellInfo, IActualBorderInfo adjacentBottomCellInfo, IActualBorderInfo adjacentRightCellInfo) {
			ProcessTopBottomBorder(actualInfo, adjacentTopCellInfo, adjacentBottomCellInfo);
			SetRightBorder(actualInfo, adjacentRightCellInfo);
		}
		/// <summary>
		/// Each edge handler returns whether its own side flag or the diagonal/inside flag is still
		/// on; a false result ends the Core loop for that edge.
		/// </summary>
		private bool ProcessLeftBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentCellInfo) {
			SetLeftBorder(actualInfo, adjacentCellInfo);
			SetDiagonalBorder(actualInfo);
			return ShouldProcessLeftBorder || ShouldProcessDiagonalOrInsideBorder;
		}
		private bool ProcessRightBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentCellInfo) {
			SetRightBorder(actualInfo, adjacentCellInfo);
			SetDiagonalBorder(actualInfo);
			return ShouldProcessRightBorder || ShouldProcessDiagonalOrInsideBorder;
		}
		private bool ProcessTopBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentCellInfo) {
			SetTopBorder(actualInfo, adjacentCellInfo);
			SetDiagonalBorder(actualInfo);
			return ShouldProcessTopBorder || ShouldProcessDiagonalOrInsideBorder;
		}
		private bool ProcessBottomBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentCellInfo) {
			SetBottomBorder(actualInfo, adjacentCellInfo);
			SetDiagonalBorder(actualInfo);
			return ShouldProcessBottomBorder || ShouldProcessDiagonalOrInsideBorder;
		}
		/// <summary>
		/// Interior cells have no neighbour to compare against, so only the diagonal is set.
		/// </summary>
		private bool ProcessDiagonalBorder(IActualBorderInfo actualInfo, IActualBorderInfo adjacentCellInfo) {
			SetDiagonalBorder(actualInfo);
			return ShouldProcessDiagonalOrInsideBorder;
		}
		/// <summary>
		/// Used by the block walks, where a false result stops the current edge or interior row
		/// loop.
		/// </summary>
		private delegate bool ProcessCellBorders(IActualBorderInfo actualInfo, IActualBorderInfo adjacentCellInfo);
		/// <summary>
		/// Used by the vector middle-run loops, which call it for each cell without acting on its
		/// result.
		/// </summary>
		private delegate bool ProcessVectorRangeCellBorders(IActualBorderInfo actualInfo, IActualBorderInfo adjacentCellInfo1, IActualBorderInfo adjacentCellInfo2);
	}
}
