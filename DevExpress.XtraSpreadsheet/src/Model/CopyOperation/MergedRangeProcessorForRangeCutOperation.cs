/*
 * For a cut, maps the merged range once against the whole target block rather than once per
 * target, and skips it if the result would hit a table or merged cells.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region MergedRangeProcessorForRangeCutOperation
	public class MergedRangeProcessorForRangeCutOperation : MergedRangeProcessorForRangeCopyOperation {
		public MergedRangeProcessorForRangeCutOperation(ITargetRangeCalculatorOwner rangeCopyOperation, IRangeCopyMergedRangePart rangeCopy)
			: base(rangeCopyOperation, rangeCopy) {
		}
		public override void Execute(RangeCopyInfo rangeInfo, CellRange sourceMergedRange) {
			CellRange targetMergedRange = Owner.GetTargetObjectRange(sourceMergedRange, rangeInfo.TargetBigRange) as CellRange;
			if (IntersectsTableOrMergedCells(targetMergedRange))
				return;
			// Inside this branch the source range includes the merged range, so unmerge is true
			// here. The source is unmerged, and the target merge is created only when the merged
			// range lies outside the target block.
			if (rangeInfo.IntersectionType == SourceRangeIntersectsTargetRangeType.WithOffet_Case2OrEquals && rangeInfo.SourceRange.Includes(sourceMergedRange)) {
				bool sourceRangeIncludesSourceMergedRange = rangeInfo.SourceRange.Includes(sourceMergedRange);
				bool sourceMergedRangeOutside = !rangeInfo.TargetBigRange.Intersects(sourceMergedRange);
				bool unmerge = sourceRangeIncludesSourceMergedRange || !rangeInfo.TargetBigRange.Intersects(sourceMergedRange);
				if (unmerge) {
					RangeCopy.UnmergeWholeMergedRangesInTargetRange(sourceMergedRange);
					if (!sourceMergedRangeOutside)
						return;
				}
			}
			RangeCopy.CreateTargetMergedRange(targetMergedRange);
		}
	}
	#endregion
}
