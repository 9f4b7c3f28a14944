/*
 * Runs a resize copy that can continue sequences instead of repeating source values.
 * RangeResizeCopyOperationCore takes from the first range info whether growth is leftward or
 * upward, and that flag drives the target offset anchor and sequence direction. Its constructor
 * runs first, so RangeResizeOperationCore can already use Reverse while it maps source cell
 * positions to sequences. Source cells found in that map then yield the sequence's next value
 * instead of a copied one.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class RangeResizeOperationCore : RangeResizeCopyOperationCore {
        /// <summary>
        /// Keyed by source cell position; only sequences that passed IsValidSequence are stored.
        /// </summary>
        Dictionary<CellPosition, ISequence> sequences = new Dictionary<CellPosition, ISequence>();
        public RangeResizeOperationCore(SourceTargetRangesForCopy ranges,
            ModelPasteSpecialFlags pasteSpecialOptions)
            : base(ranges, pasteSpecialOptions) {
            PrepareSequences(ranges.First);
        }
        void PrepareSequences(RangeCopyInfo info) {
            // The clone is adjusted one cell toward each side that the first target range extends
            // past, and serves as the target for this sequence scan.
            CellRange target = info.SourceRange.Clone();
            CellRange current = info.TargetRanges[0];
            if (current.LeftColumnIndex < target.LeftColumnIndex)
                target.Resize(-1, 0, -1, 0);
            if (current.TopRowIndex < target.TopRowIndex)
                target.Resize(0, -1, 0, -1);
            if (current.RightColumnIndex > target.RightColumnIndex)
                target.Resize(1, 0, 1, 0);
            if (current.BottomRowIndex > target.BottomRowIndex)
                target.Resize(0, 1, 0, 1);
            CellsForCopyEnumerable rangeEnumerable = GetCellsForCopyEnumerable(info.SourceRange, target, new EmptyCellsStore(), new EmptyCellsStore());
            IEnumerator<ICell> enumerator = rangeEnumerable.GetEnumerator();
            var lastPosition = info.SourceRange.TopLeft;
            var sequence = default(ISequence);
            while (enumerator.MoveNext()) {
                ICell source = rangeEnumerable.SourceCell;
                CellPosition position = rangeEnumerable.CurrentSourceCellkey.GetPosition();
                // A sequence carries over only while the row or the column matches the previous
                // cell; a change in both drops it.
                if ((position.Column != lastPosition.Column) && (position.Row != lastPosition.Row))
                    sequence = null;
                lastPosition = position;
                // The previous sequence, Reverse and DataContext go in, and the result is carried
                // on to the next cell.
                sequence = SequenceFactory.CreateNewOrContinue(sequence, source, Reverse, DataContext);
                // Dictionary.Add throws if the same position comes up twice.
                if (IsValidSequence(sequence, info))
                    sequences.Add(position, sequence);
            }
        }
        /// <summary>
        /// Non-text sequences are refused when a multi-cell single row is filled vertically or a
        /// multi-cell single column horizontally, so filling A1:C1 downward copies values through
        /// the base path; fills over a filtered range get no sequence at all.
        /// </summary>
        bool IsValidSequence(ISequence sequence, RangeCopyInfo info) {
            if (sequence == null)
                return false;
            if (sequence.Type != SequenceType.Text) {
                if (info.SourceRange.Height == 1 && info.SourceRange.Width > 1 && info.Direction == Direction.Vertical)
                    return false;
                if (info.SourceRange.Width == 1 && info.SourceRange.Height > 1 && info.Direction == Direction.Horizontal)
                    return false;
            }
            return !info.OverFilteredRange;
        }
        protected override VariantValue GetSourceValue(ICell cellSource, bool shouldConvertToTextValue, bool extractOnly) {
            ISequence seq;
            // Cells with a stored sequence get its next value, computed from their current value;
            // all others go through the base copy.
            if (cellSource != null && sequences.TryGetValue(((ICellBase)cellSource).Position, out seq))
                return seq.NextValue(cellSource.Value);
            return base.GetSourceValue(cellSource, shouldConvertToTextValue, extractOnly);
        }
    }
    public class RangeResizeCopyOperationCore : RangeCopyOperation {
        bool reverse;
        public RangeResizeCopyOperationCore(SourceTargetRangesForCopy ranges,
            ModelPasteSpecialFlags pasteSpecialOptions)
            : base(ranges, pasteSpecialOptions) {
            GrowthDirectionOfConjugatedRanges direction = ranges.First.GrowthDirection;
            // Only leftward or upward growth sets the flag.
            reverse = direction == GrowthDirectionOfConjugatedRanges.HorizontalContinueLeft ||
                    direction == GrowthDirectionOfConjugatedRanges.VerticalContinueTop;
        }
        protected bool Reverse { get { return reverse; } }
        protected override bool IsReversedVerticalEnumerator(CellRange sourceRange, CellRange targetRange) {
            return sourceRange.TopRowIndex > targetRange.TopRowIndex;
        }
        protected override CellsForCopyEnumerable GetCellsForCopyEnumerable(CellRange source, CellRange _currentTargetRange,
            ICellsStore newCellsInTargetRowStore, ICellsStore deletedCellsInSourceRowStore) {
            // Vertical order is reversed when the target starts above the source; filtered rows
            // are skipped per ShouldSkipFilteredRows.
            bool reverse = IsReversedVerticalEnumerator(source, _currentTargetRange);
            RowsForResizeEnumerable rowsEnumerable = new RowsForResizeEnumerable(source, _currentTargetRange, reverse, ShouldSkipFilteredRows);
            return new CellsForResizeEnumerable(source, _currentTargetRange, CutMode, rowsEnumerable, newCellsInTargetRowStore, deletedCellsInSourceRowStore);
        }
        protected override bool ShouldCopyTables() {
            return false;
        }
        protected override SharedFormulaRangeCopyCalculator CreateCopySharedFormulaCalculator(ITargetRangeCalculatorOwner copyOperation) {
            return new SharedFormulaRangeResizeCalculator(copyOperation, this);
        }
        /// <summary>
        /// Forward fills measure the offset from the source to the chunk's top-left; reversed fills
        /// measure it to the chunk's bottom-right.
        /// </summary>
        public override CellPositionOffset GetTargetRangeOffset(CellRange currentTargetRange) {
            if (!reverse)
                return this.SourceRange.GetCellPositionOffset(currentTargetRange.TopLeft);
            return this.SourceRange.GetCellPositionOffsetReverse(currentTargetRange.BottomRight);
        }
        protected override void CopySparklines(RangeCopyInfo rangeCopyInfo) {
            // Reverse is switched off while sparklines are copied and restored afterwards, so any
            // GetTargetRangeOffset call in between uses the top-left form.
            bool isReversed = this.reverse;
            this.reverse = false;
            var sourceSparklineInfos = PrepareSourceSparklineInfos();
            // Sparklines in the whole target are cleared before each source group's intersected
            // sparklines are copied into every target chunk.
            this.TargetWorksheet.SparklineGroups.ClearRange(rangeCopyInfo.TargetBigRange);
            for (int i = 0; i < sourceSparklineInfos.Count; i++) {
                SparklinesForCopyInfo sourceSparklineInfo = sourceSparklineInfos[i];
                CopySpaklinesCore(rangeCopyInfo.TargetRanges, sourceSparklineInfo.Parent, sourceSparklineInfo.IntersectedSparklines);
            }
            this.reverse = isReversed;
        }
        protected override bool ShouldCreateTargetSparkline(CellRange targetRange, CellPosition position) {
            return targetRange.ContainsCell(position.Column, position.Row);
        }
    }
}
