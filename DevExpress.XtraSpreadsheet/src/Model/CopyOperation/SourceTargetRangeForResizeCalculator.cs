/*
 * Works out where a resize copies to. Taking the source out of the target must leave one
 * rectangle. That rectangle is cut into chunks no longer than the source along the growth axis.
 * Calculate then records the growth direction, its axis and the growth size on the range info, and
 * SourceTargetRangesForResize supplies this calculator to the ranges object.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    using System;
    using System.Collections.Generic;

    public class SourceTargetRangesForResize : SourceTargetRangesForCopy {
        public SourceTargetRangesForResize(CellRange source, CellRangeBase target)
            : base(source, target) {
        }
        protected override SourceTargetRangeForCopyCalculator GetCalculator(CellRange sourceRangeAbs) {
            return new SourceTargetRangeForResizeCalculator(sourceRangeAbs);
        }
    }
    public class SourceTargetRangeForResizeCalculator : SourceTargetRangeForCopyCalculator {
        public SourceTargetRangeForResizeCalculator(CellRange sourceRange)
            : base(sourceRange) {
        }
        public override List<RangeCopyInfo> Process(CellRangeBase target) {
            List<RangeCopyInfo> result = new List<RangeCopyInfo>();
            // If excluding the source leaves no single CellRange, the returned list stays empty.
            CellRange target_ = target.ExcludeRange(SourceRange) as CellRange;
            if(target_ != null) {
                RangeCopyInfo rangeInfo = new RangeCopyInfoForResize(SourceRange, target_);
                SplitSourceRange(rangeInfo, target_);
                Calculate(rangeInfo);
                result.Add(rangeInfo);
            }
            return result;
        }
        #region split
        void SplitSourceRange(RangeCopyInfo result, CellRange target) {
            // Equal widths mean growth along rows, so the target is cut into row bands; otherwise
            // it is cut into column bands.
            if(target.Width == SourceRange.Width) {
                Split(result, SourceRange.TopRowIndex, target.TopRowIndex, SourceRange.Height, target.Height,
                      target.GetSubRowRange);
            } else {
                Split(result, SourceRange.LeftColumnIndex, target.LeftColumnIndex, SourceRange.Width, target.Width,
                      target.GetSubColumnRange);
            }
            result.SelectedRanges.Add(target);
        }
        delegate CellRange GetTargetSubRange(int start, int end);
        void Split(RangeCopyInfo result, int sourceRangeStart, int targetRangeStart,
            int sourceRangeLength, int targetRangeLength, GetTargetSubRange getTargetSubRange) {
            // With the target after the source, chunks are counted from the target start; with it
            // before, offsets are mirrored so the first chunk touches the source and any partial
            // chunk lands at the far edge.
            if(sourceRangeStart < targetRangeStart)
                Split(result, sourceRangeLength, targetRangeLength,
                    getTargetSubRange, (x, y) => { return x; }, (x, y) => { return y; });
            else
                Split(result, sourceRangeLength, targetRangeLength,
                    getTargetSubRange, (relativeStart, relativeEnd) => { return targetRangeLength - relativeEnd; }, (x, y) => { return targetRangeLength - x; });
        }
        delegate int RelativeFirstDelegate(int relativeStart, int relativeEnd);
        delegate int RelativeSecondDelegate(int relativeStart, int relativeEnd);
        void Split(RangeCopyInfo result, int sourceRangeLength, int targetRangeLength,
            GetTargetSubRange getTargetSubRange, RelativeFirstDelegate getStart, RelativeSecondDelegate getEnd) {
            // Example: a source height of 3 and a target height of 7 after the source give n = 3
            // and offset pairs 0-2, 3-5 and 6-6; with the target before the source the mirrored
            // pairs are 4-6, 1-3 and 0-0.
            int n = (int)Math.Ceiling((double)targetRangeLength / sourceRangeLength);
            for(int i = 0; i < n; i++) {
                int relativeStart = i * sourceRangeLength;
                int relativeEnd = Math.Min((i + 1) * sourceRangeLength, targetRangeLength);
                // relativeEnd is exclusive, so the -1 makes the end offset inclusive.
                CellRange target = getTargetSubRange(getStart(relativeStart, relativeEnd), getEnd(relativeStart, relativeEnd) - 1);
                result.TargetRanges.Add(target);
            }
        }
        #endregion
        /// <summary>
        /// Sides are tested in a fixed order (right, left, top, bottom), so the first side where
        /// the target passes the source decides; no overrun gives None.
        /// </summary>
        protected override void Calculate(RangeCopyInfo rangeInfo) {
            CellRange source = rangeInfo.SourceRange;
            CellRange target = rangeInfo.TargetBigRange;
            Direction direction;
            GrowthDirectionOfConjugatedRanges direction1;
            if (source.RightColumnIndex < target.RightColumnIndex) {
                direction = Direction.Horizontal;
                direction1 = GrowthDirectionOfConjugatedRanges.HorizontalContinueRight;
            }
            else if (source.LeftColumnIndex > target.LeftColumnIndex) {
                direction = Direction.Horizontal;
                direction1 = GrowthDirectionOfConjugatedRanges.HorizontalContinueLeft;
            }
            else if (source.TopRowIndex > target.TopRowIndex) {
                direction = Direction.Vertical;
                direction1 = GrowthDirectionOfConjugatedRanges.VerticalContinueTop;
            }
            else if (source.BottomRowIndex < target.BottomRowIndex) {
                direction = Direction.Vertical;
                direction1 = GrowthDirectionOfConjugatedRanges.VerticalContinueBottom;
            }
            else {
                direction = Direction.None;
                direction1 = GrowthDirectionOfConjugatedRanges.None;
            }
            // GrowthSize is derived from the chosen direction and the whole target range.
            int growthSize = GetGrowthSize(direction1, target);
            rangeInfo.GrowthDirection = direction1;
            rangeInfo.Direction = direction;
            rangeInfo.GrowthSize = growthSize;
        }
    }
}
