/*
 * Range copy for dragging that turns off two base checks. The multiple-tables target check reports
 * no error, and the single-cell-to-merged-range check always returns false.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region DragRangeCopyOperation
	public class DragRangeCopyOperation : RangeCopyOperation {
		public DragRangeCopyOperation(SourceTargetRangesForCopy ranges, ModelPasteSpecialFlags pasteSpecialOptions)
			: base(ranges, pasteSpecialOptions) {
		}
		protected override IModelErrorInfo CheckTargetRangeIntersectMultipleTables(CellRange targetRange) {
			return null;
		}
		protected override bool CheckPasteSingleCellToMergedRange(CellRange mergedRange, CellRange targetRange) {
			return false;
		}
	}
	#endregion
}
