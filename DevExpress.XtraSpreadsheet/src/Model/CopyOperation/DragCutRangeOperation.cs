/*
 * Adapts the cut-and-paste range move for dragging by relaxing three base checks. A target
 * spanning several tables reports no error. Pasting a single cell into a merged range is never
 * flagged. The prompt to unmerge cells appears in a narrower case than in the base operation.
 */
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model.HistoryItems;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    #region DragCutRangeOperation
    public class DragCutRangeOperation : CutRangeOperation {
        public DragCutRangeOperation(CellRange sourceRange, CellRange target)
            : base(sourceRange, target) {
        }
        public DragCutRangeOperation(SourceTargetRangesForCopy ranges)
            : base(ranges) {
        }
        protected override IModelErrorInfo CheckTargetRangeIntersectMultipleTables(CellRange targetRange) {
            return null;
        }
        protected override bool ShouldAskToUnmergeCells(List<CellRange> intersectedMergedCellRanges, CellRange targetRange, bool intersectedWithOffsetOrEquals) {
            if (!intersectedWithOffsetOrEquals || intersectedMergedCellRanges.Count == 0)
                return false;
            // Only asks when the target overlaps with an offset or equals the source, at least one
            // merged range intersects, and every intersected merged range lies wholly inside the
            // target.
            return intersectedMergedCellRanges.TrueForAll(mergedRange => targetRange.Includes(mergedRange));
        }
        protected override bool CheckPasteSingleCellToMergedRange(CellRange mergedRange, CellRange targetRange) {
            return false;
        }
    }
    #endregion
}
