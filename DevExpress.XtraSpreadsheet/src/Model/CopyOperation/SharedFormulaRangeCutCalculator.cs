/*
 * Decides what happens to a shared formula touched by a cut. Execute classifies the formula by
 * whether its references are relative and whether they reach the cut source range. It then keeps
 * the formula in place, drops the cut cells, removes the formula, or moves its range.
 * RelativeReferenceCase handles the remaining case by dropping the cut cells and shrinking the
 * range to what is left outside the target. All edits go through the range-copy part.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using System;
	using System.Collections.Generic;
	#region SharedFormulaRangeCutCalculator
	public class SharedFormulaRangeCutCalculator : SharedFormulaRangeCopyCalculator {
		public SharedFormulaRangeCutCalculator(ITargetRangeCalculatorOwner owner, IRangeCopySharedFormulaPart rangeCopy)
			: base(owner, rangeCopy) {
		}
		public override void Execute(RangeCopyInfo rangeInfo, SharedFormula sourceSharedFormula, int existingSharedFormulaIndex, CellRange sourceSharedFormulaRange) {
			// Cutting onto itself changes nothing, so the existing formula index is reused.
			if (rangeInfo.SourceAndTargetEquals) {
				RangeCopy.UseExistingSharedFormula(sourceSharedFormula, existingSharedFormulaIndex);
				return;
			}
			CellRange targetSharedFormulaRange = Owner.GetTargetObjectRange(sourceSharedFormulaRange, rangeInfo.TargetBigRange) as CellRange;
			CellRange sourceRange = rangeInfo.SourceRange;
			List<CellRange> refRanges = RangeCopy.SharedFormulaGetReferencedRangesInSourceWorksheet(sourceSharedFormula, sourceSharedFormulaRange);
			bool hasRefRanges = refRanges.Count > 0;
			// A reference counts as relative if either corner is relative; both flags are false
			// when nothing is referenced.
			bool hasRelativeReference = hasRefRanges && refRanges.Exists(r => r.TopLeft.IsRelative || r.BottomRight.IsRelative);
			bool referenceSourceRange = hasRefRanges && refRanges.Exists(r => sourceRange.Intersects(r));
			bool formulaReferencesSelfObjectRange = Owner.IsEqualWorksheets && referenceSourceRange && sourceRange.ContainsRange(sourceSharedFormulaRange);
			// Absolute references into the cut area: the formula's cut cells are dropped and the
			// source formula is removed.
			if (referenceSourceRange && !hasRelativeReference) {
				RangeCopy.RemoveCellsFromAffectedRange(sourceSharedFormula, sourceSharedFormulaRange);
				RangeCopy.RemoveSourceSharedFormula(sourceSharedFormulaRange, existingSharedFormulaIndex);
				return;
			}
			// Absolute references outside the cut area, same worksheet: the formula is kept, with
			// its range set to the target position widened by any uncut leftover.
			if (!hasRelativeReference && Owner.IsEqualWorksheets) {
				CellRange newRange = AbsoluteReferencesCase(rangeInfo, sourceSharedFormulaRange, targetSharedFormulaRange);
				RangeCopy.ModifyExistingSharedFormulaRange(sourceSharedFormula, newRange);
				RangeCopy.UseExistingSharedFormula(sourceSharedFormula, existingSharedFormulaIndex);
				return;
			}
			// Same worksheet, the formula lies wholly in the cut source, and its references reach
			// that source: the whole formula moves with the block.
			if (formulaReferencesSelfObjectRange) {
				RangeCopy.ModifyExistingSharedFormulaRange(sourceSharedFormula, targetSharedFormulaRange);
				RangeCopy.UseExistingSharedFormula(sourceSharedFormula, existingSharedFormulaIndex);
				return;
			}
			RelativeReferenceCase(sourceSharedFormula, existingSharedFormulaIndex, sourceSharedFormulaRange, rangeInfo);
		}
		/// <summary>
		/// cuttedPart is the formula range minus the cut source; a null result means nothing is
		/// left, which counts as lying inside the target.
		/// </summary>
		CellRange AbsoluteReferencesCase(RangeCopyInfo rangeInfo, CellRange objectRange, CellRange targetObjectRange) {
			CellRangeBase cuttedPart = objectRange.ExcludeRange(rangeInfo.SourceRange);
			CellRange targetRange = rangeInfo.TargetBigRange;
			Predicate<CellRange> targetContains = cuttedPartItem => targetRange.ContainsRange(cuttedPartItem);
			bool cuttedPartIsInsideTargetRange = cuttedPart == null || cuttedPart.ForAll(targetContains);
			CellRange newRange = targetObjectRange;
			if (!cuttedPartIsInsideTargetRange) {
				// Each leftover piece is folded into the new range with Expand.
				cuttedPart.ForEach(range => newRange = range.Expand(newRange));
			}
			return newRange;
		}
		/// <summary>
		/// Returns without changes when the formula range does not overlap the cut source. Across
		/// worksheets the whole formula range is treated as cut before deciding what remains.
		/// </summary>
		void RelativeReferenceCase(SharedFormula sourceSharedFormula, int existingSharedFormulaIndex, CellRange sourceSharedFormulaRange, RangeCopyInfo rangeInfo) {
			CellRange sourceRange = rangeInfo.SourceRange;
			VariantValue intersect = sourceSharedFormulaRange.IntersectionWith(sourceRange);
			if (!intersect.IsCellRange)
				return;
			bool sourceAndTargetInDifferentWorksheets = !Owner.IsEqualWorksheets;
			CellRangeBase intersection = sourceAndTargetInDifferentWorksheets ? sourceSharedFormulaRange : intersect.CellRangeValue;
			RangeCopy.RemoveCellsFromAffectedRange(sourceSharedFormula, intersection);
			CellRangeBase cuttedPart = sourceSharedFormulaRange.ExcludeRange(intersection);
			CellUnion cuttedPartAsUnion = cuttedPart as CellUnion;
			// Formula wholly inside the cut, or moved to another sheet: its cells were already
			// dropped, so the source formula is removed.
			if (sourceRange.ContainsRange(sourceSharedFormulaRange) | sourceAndTargetInDifferentWorksheets ) {
				RangeCopy.RemoveSourceSharedFormula(sourceSharedFormulaRange, existingSharedFormulaIndex);
				return;
			}
			// Leftover split into several pieces: the formula keeps the covering range of the
			// parts lying outside the target.
			if (cuttedPartAsUnion != null && cuttedPartAsUnion.InnerCellRanges.Count > 1) {
				CellRangeBase targetRangeOutside = cuttedPartAsUnion.ExcludeRange(rangeInfo.TargetBigRange);
				CellRange newRange = targetRangeOutside.GetCoveredRange();
				RangeCopy.ModifyExistingSharedFormulaRange(sourceSharedFormula, newRange);
				return;
			}
			// Single leftover rectangle: cells of it that the target overwrites are dropped. If
			// nothing stays outside the target, the formula is removed; otherwise it shrinks to
			// the covering range of what stays.
			if (cuttedPart != null && cuttedPart.RangeType == CellRangeType.CellRange) {
				CellRange cuttedPartAsRange = cuttedPart.GetCoveredRange();
				CellRange affectedRange = cuttedPartAsRange.Intersection(rangeInfo.TargetBigRange);
				CellRangeBase targetNotIntersectsRange = cuttedPartAsRange.ExcludeRange(rangeInfo.TargetBigRange);
				if (affectedRange!=null)
					RangeCopy.RemoveCellsFromAffectedRange(sourceSharedFormula, affectedRange);
				if (targetNotIntersectsRange == null) {
					RangeCopy.RemoveSourceSharedFormula(sourceSharedFormulaRange, existingSharedFormulaIndex);
					return;
				}
				RangeCopy.ModifyExistingSharedFormulaRange(sourceSharedFormula, targetNotIntersectsRange.GetCoveredRange());
			}
		}
	}
	#endregion
}
