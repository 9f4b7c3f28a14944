/*
 * Places a copy of a pivot table into the target of a range copy. Calculate first maps the source
 * location into the target area through the owner. This sets two ranges: TargetTableRange, where
 * the new table is anchored, and ActualTargetTableRange, the area it will occupy and that must be
 * free. The target pivot table is created only if the range-copy part allows insertion into that
 * area; otherwise nothing happens.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using System;
	using System.Collections.Generic;
	public class PivotTableProcessorForRangeCopyOperation {
		readonly IRangeCopyPivotTablePart rangeCopy;
		readonly ITargetRangeCalculatorOwner owner;
		public PivotTableProcessorForRangeCopyOperation(ITargetRangeCalculatorOwner rangeCopyOperation, IRangeCopyPivotTablePart rangeCopy) {
			this.owner = rangeCopyOperation;
			this.rangeCopy = rangeCopy;
		}
		protected ITargetRangeCalculatorOwner Owner { get { return owner; } }
		protected IRangeCopyPivotTablePart RangeCopy { get { return rangeCopy; } }
		protected CellRange TargetTableRange { get; set; }
		protected CellRange ActualTargetTableRange { get; set; }
		public virtual void Calculate(RangeCopyInfo rangeInfo, PivotTable sourcePivotTable, IList<string> existingTableNames) {
			CellRange targetBigRange = rangeInfo.TargetBigRange;
			SetupTargetTableRanges(sourcePivotTable.Location, targetBigRange);
			bool canInsert = RangeCopy.CanInsert(this.ActualTargetTableRange);
			if (!canInsert)
				return;
			rangeCopy.CreateTargetPivotTable(sourcePivotTable, TargetTableRange, existingTableNames, targetBigRange);
		}
		protected void SetupTargetTableRanges(PivotTableLocation location, CellRange targetRange) {
			if (location.HasOnlyPageFields) {
				CellRangeBase pageFieldsRange = location.PageFieldsRange;
				CellRange coverRange = pageFieldsRange.GetCoveredRange();
				// A table with only page fields is anchored below its page-field block. For
				// example, if the covered block is 3 rows high, the anchor sits 4 rows below the
				// target row of the first page-field cell, in the same column.
				int differenceBetweenTargetAndSourceRange = coverRange.Height + 1;
				CellRange pageFieldCell = pageFieldsRange.GetFirstInnerCellRange();
				CellRange tableRange = Owner.GetTargetObjectRange(pageFieldCell, targetRange) as CellRange;
				CellPosition targetOffset = new CellPosition(tableRange.LeftColumnIndex, tableRange.TopRowIndex + differenceBetweenTargetAndSourceRange);
				TargetTableRange = new CellRange(tableRange.Worksheet, targetOffset, targetOffset);
				// The area checked for insertion is the whole mapped page-field block, not the
				// single-cell anchor.
				ActualTargetTableRange = Owner.GetTargetObjectRange(coverRange, targetRange) as CellRange;
				return;
			}
			// Otherwise the table's location range maps directly, so the anchor and the occupied
			// area are the same range.
			TargetTableRange = Owner.GetTargetObjectRange(location.Range, targetRange) as CellRange;
			ActualTargetTableRange = TargetTableRange;
		}
	}
}
