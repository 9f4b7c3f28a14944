/*
 * Copies only formats and styles (the FormatAndStyle flags) from a source range to a target range
 * and copies no tables. It builds its cell enumeration from format-specific row and cell
 * enumerables. When the source and target overlap at different top-left corners, the source is
 * clipped to the target's size. Row order is reversed when the target starts lower than the
 * source.
 */
using DevExpress.XtraSpreadsheet.Model.CopyOperation;
using System;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class RangeFormatCopyOperation : RangeCopyOperation {
		public RangeFormatCopyOperation(SourceTargetRangesForCopy ranges)
			: base(ranges, ModelPasteSpecialFlags.FormatAndStyle) { }
		protected override CellsForCopyEnumerable GetCellsForCopyEnumerable(CellRange source, CellRange currentTargetRange, ICellsStore newCellsInTargetRowStore, ICellsStore deletedCellsInSourceRowStore) {
			// An overlap with the same top-left cell is a copy onto itself, so it needs neither
			// clipping nor reversed order.
			bool sourceIntersectsCurrentRange = source.Intersects(currentTargetRange) && !source.TopLeft.Equals(currentTargetRange.TopLeft);
			bool intersectReversedOrder = sourceIntersectsCurrentRange && IsReversedVerticalEnumerator(source, currentTargetRange);
			if(sourceIntersectsCurrentRange)
				if(currentTargetRange.Height < source.Height || currentTargetRange.Width < source.Width)
					source = source.GetSubRange(0, 0, currentTargetRange.Width - 1, currentTargetRange.Height - 1);
			RowsForFormatCopyEnumerable rows = new RowsForFormatCopyEnumerable(source, currentTargetRange, intersectReversedOrder, ShouldSkipFilteredRows);
			return new CellsForFormatCopyEnumerable(source, currentTargetRange, CutMode, rows,
				newCellsInTargetRowStore, deletedCellsInSourceRowStore);
		}
		protected override bool ShouldCopyTables() {
			return false;
		}
		protected override bool IsReversedVerticalEnumerator(CellRange sourceRange, CellRange targetRange) {
			// E.g. source top row 2 and target top row 4 give true; equal top rows give false.
			return sourceRange.TopRowIndex < targetRange.TopRowIndex;
		}
		protected override SharedFormulaRangeCopyCalculator CreateCopySharedFormulaCalculator(ITargetRangeCalculatorOwner copyOperation) {
			return new SharedFormulaRangeResizeCalculator(copyOperation, this);
		}
	}
}
