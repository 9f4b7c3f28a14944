/*
 * Handles pivot tables during a cut. Across worksheets it behaves like a copy. On the same
 * worksheet it moves the existing table instead of creating a new one, and only when the cut
 * source fully contains the table.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using System.Collections.Generic;
	public class PivotTableProcessorForRangeCutOperation: PivotTableProcessorForRangeCopyOperation {
		public PivotTableProcessorForRangeCutOperation(ITargetRangeCalculatorOwner rangeCopyOperation, IRangeCopyPivotTablePart rangeCopy) : base(rangeCopyOperation, rangeCopy) { }
		public override void Calculate(RangeCopyInfo rangeInfo, PivotTable sourceTable, IList<string> existingTableNames) {
			if (!Owner.IsEqualWorksheets) {
				base.Calculate(rangeInfo, sourceTable, existingTableNames);
				return;
			}
			// Cutting a range onto itself leaves the table where it is.
			if (rangeInfo.SourceAndTargetEquals)
				return;
			CellRange sourceRange = rangeInfo.SourceRange;
			CellRange targetRange = rangeInfo.TargetBigRange;
			CellRangeBase sourceTableRange = sourceTable.WholeRange;
			SetupTargetTableRanges(sourceTable.Location, targetRange);
			if (sourceRange.Includes(sourceTableRange)) {
				// Only the parts of the new area outside the table's current range are checked,
				// because those cells are freed by the move. A single blocked piece cancels the
				// move.
				CellRangeBase range = ActualTargetTableRange.ExcludeRange(sourceTableRange);
				bool canTableInsert = true;
				range.ForEach(r => {
					canTableInsert &= RangeCopy.CanInsert(r);
				});
				if (canTableInsert)
					RangeCopy.ChangeExistingPivotTableRange(sourceTable, TargetTableRange);
			}
		}
	}
}
