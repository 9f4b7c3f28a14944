/*
 * Adjusts a hyperlink for a cut within one worksheet; cuts to another worksheet fall back to the
 * base class behavior. A hyperlink wholly inside an offset-overlapping source is repositioned. One
 * crossing the cut border is trimmed or extended by the two helper cases. Any other is recreated
 * at its target position. All edits go through the range-copy part.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using System;
	#region SourceHyperlinkProcessorForRangeCutOperation
	public class SourceHyperlinkProcessorForRangeCutOperation : SourceHyperlinkProcessorForRangeCopyOperation {
		public SourceHyperlinkProcessorForRangeCutOperation(ITargetRangeCalculatorOwner rangeCopyOperation, IRangeCopyHyperlinkPart rangeCopy)
			: base(rangeCopyOperation, rangeCopy) {
		}
		public override void Execute(RangeCopyInfo rangeInfo, ModelHyperlink sourceHyperlink) {
			if (!Owner.IsEqualWorksheets) {
				base.Execute(rangeInfo, sourceHyperlink);
				return;
			}
			CellRange sourceHyperlinkRange = sourceHyperlink.Range;
			CellRange targetBigRange = rangeInfo.TargetBigRange;
			CellRange targetHyperlinkRange = Owner.GetTargetObjectRange(sourceHyperlinkRange, targetBigRange) as CellRange;
			if (rangeInfo.SourceAndTargetEquals)
				return;
			CellRange sourceRange = rangeInfo.SourceRange;
			CellRange intersectRange = sourceRange.Intersection(targetBigRange);
			// Whole hyperlink cut while source and target overlap with offset: it moves to the
			// target. If it lay in the overlap of source and target, it is also passed to
			// RetrieveSourceHyperlinkRange.
			if (rangeInfo.IntersectionType == SourceRangeIntersectsTargetRangeType.WithOffet_Case2OrEquals && sourceRange.Includes(sourceHyperlinkRange)) {
				RangeCopy.ModifySourceHyperlinkRange(sourceHyperlink, targetHyperlinkRange);
				if (intersectRange != null && intersectRange.Includes(sourceHyperlinkRange))
					RangeCopy.RetrieveSourceHyperlinkRange(sourceHyperlink);
				return;
			}
			// Hyperlink straddles the cut border; cuttedPart is its uncut remainder.
			if (rangeInfo.ObjectRangeIntersectsRangeBorder(sourceRange, sourceHyperlinkRange)) {
				CellRangeBase cuttedPart = sourceHyperlinkRange.ExcludeRange(sourceRange);
				// A multi-piece remainder is handled separately only for the Simple intersection
				// type; every other remainder goes to the cell-range case.
				if (cuttedPart.RangeType == CellRangeType.UnionRange && rangeInfo.IntersectionType == SourceRangeIntersectsTargetRangeType.Simple) {
					CuttedPartIsUnionCase(sourceHyperlink, sourceHyperlinkRange, targetBigRange, cuttedPart as CellUnion);
					return;
				}
				CuttedPartIsCellRangeCase(rangeInfo, sourceHyperlink, targetHyperlinkRange, cuttedPart);
				return;
			}
			RangeCopy.CreateTargetHyperlink(targetHyperlinkRange, sourceHyperlink);
		}
		/// <summary>
		/// Finds the first remainder piece lying fully inside the target, using Int32.MinValue as
		/// the not-found mark. The hyperlink shrinks by that piece. It stays unchanged if no piece
		/// qualifies or the result is not a single rectangle.
		/// </summary>
		void CuttedPartIsUnionCase(ModelHyperlink sourceHyperlink, CellRange sourceHyperlinkRange, CellRange targetRange, CellUnion cuttedPartAsUnion) {
			int maxLevelCuttedPartIndex = Int32.MinValue;
			for (int i = 0; i < cuttedPartAsUnion.InnerCellRanges.Count; i++) {
				CellRangeBase range = cuttedPartAsUnion.InnerCellRanges[i];
				CellRange cellRange = range as CellRange;
				if (cellRange != null && targetRange.Includes(cellRange)) {
					maxLevelCuttedPartIndex = i;
					break;
				}
			}
			if (maxLevelCuttedPartIndex != Int32.MinValue) {
				CellRangeBase maxLevelCuttedPart = cuttedPartAsUnion.InnerCellRanges[maxLevelCuttedPartIndex];
				CellRange newSourceHyperlinkRange = sourceHyperlinkRange.ExcludeRange(maxLevelCuttedPart) as CellRange;
				if (newSourceHyperlinkRange != null)
					RangeCopy.ModifySourceHyperlinkRange(sourceHyperlink, newSourceHyperlinkRange);
			}
		}
		/// <summary>
		/// When the remainder lies inside the target, the hyperlink takes the moved range. That
		/// range is extended by the remainder unless the overlap is the offset kind or
		/// CanAddPartToRange refuses.
		/// </summary>
		void CuttedPartIsCellRangeCase(RangeCopyInfo rangeInfo, ModelHyperlink sourceHyperlink, CellRange targetHyperlinkRange, CellRangeBase cuttedPart) {
			CellRange cuttedPartCellRange = cuttedPart as CellRange;
			CellRange sourceHyperlinkRange = sourceHyperlink.Range;
			CellRange targetRange = rangeInfo.TargetBigRange;
			CellRange sourceRange = rangeInfo.SourceRange;
			bool cutPartInTargetRange = targetRange.Includes(cuttedPart);
			if (cutPartInTargetRange) {
				CellRange expandedTargetHyperlinkRange = targetHyperlinkRange;
				if (rangeInfo.IntersectionType != SourceRangeIntersectsTargetRangeType.WithOffet_Case2OrEquals && rangeInfo.CanAddPartToRange(targetHyperlinkRange, cuttedPartCellRange, true))
					expandedTargetHyperlinkRange = targetHyperlinkRange.Expand(cuttedPartCellRange);
				RangeCopy.ModifySourceHyperlinkRange(sourceHyperlink, expandedTargetHyperlinkRange);
				return;
			}
			// Otherwise, a remainder touching the target leaves the hyperlink unchanged.
			CellRange intersectRange = sourceHyperlinkRange.Intersection(sourceRange);
			CellRange expandedTargetHyperlinkRangeIntersectRange = targetHyperlinkRange.Expand(intersectRange);
			bool cutPartInIntersectRange = targetRange.Intersects(cuttedPart);
			if (cutPartInIntersectRange)
				return;
			// Otherwise the source hyperlink is stretched to cover its moved range when
			// CanAddPartToRange accepts the remainder beside the moved part.
			if (rangeInfo.CanAddPartToRange(expandedTargetHyperlinkRangeIntersectRange, cuttedPartCellRange, false)) {
				CellRange expandedSourceHyperlinkRange = sourceHyperlinkRange.Expand(targetHyperlinkRange);
				RangeCopy.ModifySourceHyperlinkRange(sourceHyperlink, expandedSourceHyperlinkRange);
			}
		}
	}
	#endregion
}
