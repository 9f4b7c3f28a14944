/*
 * Recreates a source merged range at each paste target during a range copy. The owner maps the
 * source merged range into each target. A target is skipped when that mapped range would overlap a
 * table or existing merged cells. The range-copy part performs the actual merge.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region MergedRangeProcessorForRangeCopyOperation
	public class MergedRangeProcessorForRangeCopyOperation {
		ITargetRangeCalculatorOwner owner;
		IRangeCopyMergedRangePart rangeCopy;
		public MergedRangeProcessorForRangeCopyOperation(ITargetRangeCalculatorOwner rangeCopyOperation, IRangeCopyMergedRangePart rangeCopy) {
			this.owner = rangeCopyOperation;
			this.rangeCopy = rangeCopy;
		}
		protected ITargetRangeCalculatorOwner Owner { get { return owner; } }
		protected IRangeCopyMergedRangePart RangeCopy { get { return rangeCopy; } }
		public virtual void Execute(RangeCopyInfo rangeInfo, CellRange sourceMergedRange) {
			foreach (CellRange targetRange in rangeInfo.TargetRanges) {
				CellRange targetMergedRange = Owner.GetTargetObjectRange(sourceMergedRange, targetRange) as CellRange;
				if (!IntersectsTableOrMergedCells(targetMergedRange))
					RangeCopy.CreateTargetMergedRange(targetMergedRange);
			}
		}
		/// <summary>
		/// Returns false when the range's worksheet is not a Worksheet, so such targets are merged
		/// without any check.
		/// </summary>
		protected bool IntersectsTableOrMergedCells(CellRange targetRange) {
			Worksheet worksheet = targetRange.Worksheet as Worksheet;
			if (worksheet == null)
				return false;
			return worksheet.Tables.ContainsItemsInRange(targetRange, true) || worksheet.HasMergedCells(targetRange);
		}
	}
	#endregion
}
