/*
 * Marks a range copy as a resize and returns its target ranges as they are for any direction,
 * since the resize calculator has already split them.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    using System.Collections.Generic;
    #region RangeCopyInfoForResize
    public class RangeCopyInfoForResize : RangeCopyInfo {
        public RangeCopyInfoForResize(CellRange sourceRange, CellRange targetBigRange)
            : base(sourceRange, targetBigRange) {
        }
        public override bool ResizeRangeOperation { get { return true; } }
        public override List<CellRange> SplitTargetRangeBy(Direction sourceObjectDirection) {
            return TargetRanges;
        }
    }
    #endregion
}
