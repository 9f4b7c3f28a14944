/*
 * For a cut within one worksheet, the existing table is moved or resized rather than copied, so
 * Calculate returns null on that path. Cuts to another sheet use the copy logic instead. A table
 * wholly in the source moves if the cells it newly covers accept it; otherwise it is removed and
 * formula references are updated. A partly cut table whose moved position overlaps itself may grow
 * downward.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using System;
	using System.Collections.Generic;
	#region TableProcessorForRangeCutOperation
	public class TableProcessorForRangeCutOperation : TableProcessorForRangeCopyOperation {
		public TableProcessorForRangeCutOperation(ITargetRangeCalculatorOwner rangeCopyOperation, IRangeCopyTablePart rangeCopy)
			: base(rangeCopyOperation, rangeCopy) {
		}
		public override Table Calculate(RangeCopyInfo rangeInfo, Table sourceTable, ISet<string> existingTableNames) {
			if (!Owner.IsEqualWorksheets)
				return base.Calculate(rangeInfo, sourceTable, existingTableNames);
			if (rangeInfo.SourceAndTargetEquals)
				return null;
			CellRange sourceRange = rangeInfo.SourceRange;
			CellRange targetRange = rangeInfo.TargetBigRange;
			CellRange sourceTableRange = sourceTable.Range;
			CellRange targetTableRange = Owner.GetTargetObjectRange(sourceTableRange, targetRange) as CellRange;
			if (sourceRange.Includes(sourceTableRange)) {
				CellRange intersect = sourceRange.Intersection(targetRange);
				// A table lying in the overlap of source and target is passed to
				// RetrieveSourceTableBackInCollection before moving.
				if (rangeInfo.IntersectionType == SourceRangeIntersectsTargetRangeType.WithOffet_Case2OrEquals && intersect != null && intersect.Includes(sourceTableRange))
					RangeCopy.RetrieveSourceTableBackInCollection(sourceTable);
				// Only the newly covered cells, the target table minus the old table, are checked
				// with CanInsert.
				CellRangeBase cuttedPart = targetTableRange.ExcludeRange(sourceTableRange);
				bool canTableInsert = true;
				cuttedPart.ForEach(r => { canTableInsert &= RangeCopy.CanInsert(r); });
				if (canTableInsert) {
					DisableAutoFilterIfIntersects(targetTableRange);
					RangeCopy.ChangeExistingTableRange(sourceTable, targetTableRange);
				}
				else
					RangeCopy.RemoveTableAndUpdateFormulaReferences(sourceTable);
			}
			else if (sourceRange.Intersects(sourceTableRange) && targetTableRange.Intersects(sourceTableRange)) {
				// Partly cut table: it grows only if the target's top-left cell is in the table,
				// by the rows the target reaches below it. For example, a table ending at row 10
				// and a target ending at row 13 give delta 3, and the added cells are checked
				// first.
				bool sourceTableContainsTargetFirstCell = sourceTableRange.ContainsCell(targetRange.TopLeft.Column, targetRange.TopLeft.Row);
				if (!sourceTableContainsTargetFirstCell)
					return null;
				int delta = Math.Max(0, targetRange.BottomRowIndex - sourceTableRange.BottomRowIndex);
				if (delta == 0)
					return null;
				CellRange futureCell = sourceTable.Range.GetResized(0, 0, 0, delta);
				CellRange futureCells = futureCell.ExcludeRange(sourceTable.Range) as CellRange;
				bool canTableInsert = RangeCopy.CanInsert(futureCells);
				if (canTableInsert)
					RangeCopy.ResizeExistingTableRange(sourceTable, delta);
			}
			return null;
		}
	}
	#endregion
}
