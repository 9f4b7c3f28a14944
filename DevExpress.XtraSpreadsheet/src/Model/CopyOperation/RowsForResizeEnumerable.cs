/*
 * Enumerates row pairs for a resize copy; a target row is accepted only if the base check passes
 * and its index lies between TargetNear and TargetFar inclusive.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    using DevExpress.XtraSpreadsheet.Model;
    #region RowsForResizeEnumerable
    public class RowsForResizeEnumerable : RowsForCopyEnumerable {
        public RowsForResizeEnumerable(CellRange source, CellRange target, bool reversed)
            : base(source, target, reversed) {
        }
        public RowsForResizeEnumerable(CellRange source, CellRange target, bool reversed, bool shouldSkipFilteredRows)
            : base(source, target, reversed, shouldSkipFilteredRows) {
        }
        protected override bool ValidateTargetObject() {
            if (!base.ValidateTargetObject())
                return false;
            return TargetObjectIndexCurrent >= TargetNear && TargetObjectIndexCurrent <= TargetFar;
        }
    }
    #endregion
}
