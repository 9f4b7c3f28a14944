/*
 * Handles shared formulas in a resize copy; ShouldCreateNewSharedFormula answers false for every
 * range info and source range.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    #region SharedFormulaRangeResizeCalculator
    public class SharedFormulaRangeResizeCalculator : SharedFormulaRangeCopyCalculator {
        public SharedFormulaRangeResizeCalculator(ITargetRangeCalculatorOwner owner, IRangeCopySharedFormulaPart rangeCopy) : base(owner, rangeCopy) {
        }
        protected override bool ShouldCreateNewSharedFormula(RangeCopyInfo targetRangeHas, CellRange sourceObjectRange) {
            return false;
        }
    }
    #endregion
}
