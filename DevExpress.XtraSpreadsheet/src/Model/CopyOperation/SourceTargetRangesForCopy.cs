/*
 * Plans a format-only copy. The ranges class supplies a calculator that checks each area of the
 * target against the shape of the source and splits it into tiles the size of the source. Process
 * adds one RangeCopyInfo per area and stops at the first area with an error. It also stops when a
 * multi-tile or union target overlaps the source at a different corner. shouldSplitSourceRange is
 * reset for each area and may be cleared by PrepareRangeInfo, so SplitSourceRange has to run after
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region SourceTargetRangesForFormatCopy
	public class SourceTargetRangesForFormatCopy : SourceTargetRangesForCopy {
		public SourceTargetRangesForFormatCopy(CellRange source, CellRangeBase target)
			: base(source, target) {
		}
		protected override SourceTargetRangeForCopyCalculator GetCalculator(CellRange sourceRangeAbs) {
			return new SourceTargetRangesForFormatCopyCalculator(sourceRangeAbs);
		}
	}
	#endregion
	public class SourceTargetRangesForFormatCopyCalculator : SourceTargetRangeForCopyCalculator {
		bool sourceIsIntervalRange, sourceIsSingleCell;
		bool shouldSplitSourceRange;
		public SourceTargetRangesForFormatCopyCalculator(CellRange sourceRange)
			: base(sourceRange) {
			sourceIsIntervalRange = sourceRange is CellIntervalRange;
			sourceIsSingleCell = (sourceRange.Width == 1 && sourceRange.Height == 1);
		}
		public override List<RangeCopyInfo> Process(CellRangeBase target) {
			List<RangeCopyInfo> result = new List<RangeCopyInfo>();
			bool targetIsUnionRange = target is CellUnion;
			foreach (CellRange targetRange in target.GetAreasEnumerable()) {
				// Reset before PrepareRangeInfo, which clears it when a plain source is pasted
				// onto a row or column interval.
				shouldSplitSourceRange = true;
				RangeCopyInfo rangeInfo = PrepareRangeInfo(targetRange);
				result.Add(rangeInfo);
				// The failing info stays in the result as its last element.
				if (rangeInfo.ErrorType != ModelErrorType.None) return result;
				SplitSourceRange(rangeInfo);
				if (CheckIntersectionWithSource(rangeInfo.TargetRanges, targetIsUnionRange)) {
					rangeInfo.ErrorType = ModelErrorType.CopyAreaCannotOverlapUnlessSameSizeAndShape;
					return result;
				}
			}
			return result;
		}
		RangeCopyInfo PrepareRangeInfo(CellRange targetRange) {
			bool targetIsIntervalRange = targetRange is CellIntervalRange;
			bool targetIsSingleCell = targetRange.Width == 1 && targetRange.Height == 1;
			ModelErrorType errorType = ModelErrorType.None;
			if (sourceIsIntervalRange) {
				// An interval source cannot go into a single cell, and a whole-sheet source fits
				// only a whole-sheet target.
				if (targetIsSingleCell || ((SourceRange.IsWholeWorksheetRange() && !targetRange.IsWholeWorksheetRange()))) {
					errorType = ModelErrorType.CopyAreaCannotBeFitIntoThePasteArea;
				}
				else if (targetIsIntervalRange && !targetRange.IsWholeWorksheetRange()) {
					// The two locals hold swapped values, but the test is symmetric: it fails when
					// exactly one of source and target is a column interval.
					bool sourceIsColumnRangeInterval = targetRange.IsColumnRangeInterval();
					bool targetIsColumnRangeInterval = SourceRange.IsColumnRangeInterval();
					if ((sourceIsColumnRangeInterval && !targetIsColumnRangeInterval) ||
						(!sourceIsColumnRangeInterval && targetIsColumnRangeInterval))
						errorType = ModelErrorType.CopyAreaCannotOverlapUnlessSameSizeAndShape;
				}
			}
			else {
				if (targetIsSingleCell) {
					// A single-cell target grows to the source's size from that cell; e.g. a 3×2
					// source pasted at C5 gives C5:E6. A null subrange is reported as an error.
					targetRange = targetRange.GetSubRange(0, 0, SourceRangeWidth - 1, SourceRangeHeight - 1);
					if (targetRange == null) errorType = ModelErrorType.CopyAreaCannotBeFitIntoThePasteArea;
				}
				else if (targetIsIntervalRange) {
					shouldSplitSourceRange = false;
				}
			}
			RangeCopyInfo rangeInfo = new RangeCopyInfo(SourceRange, targetRange) {
				ErrorType = errorType
			};
			return rangeInfo;
		}
		bool CheckIntersectionWithSource(List<CellRange> targetRanges, bool targetIsUnionRange) {
			// Only multi-tile or union targets are checked; a tile that overlaps the source with
			// the same top-left cell is allowed.
			if (targetRanges.Count > 1 | targetIsUnionRange) {
				foreach (CellRange current in targetRanges) {
					if (current.Intersects(SourceRange))
						if (!current.TopLeft.Equals(SourceRange.TopLeft))
							return true;
				}
			}
			return false;
		}
		void SplitSourceRange(RangeCopyInfo result) {
			CellRange targetRange = result.TargetBigRange;
			if (shouldSplitSourceRange) {
				Split(result, targetRange, SourceRangeWidth, SourceRangeHeight, targetRange.Width, targetRange.Height);
			}
			else {
				// An unsplit area is added whole; either way the area is recorded as selected.
				result.TargetRanges.Add(targetRange);
			}
			result.SelectedRanges.Add(targetRange);
		}
		void Split(RangeCopyInfo result, CellRange target, int sourceWidth, int sourceHeight, int targetWidth, int targetHeight) {
			// E.g. a 2-wide, 3-high source over a 5-wide, 7-high target gives ceil(7/3)=3 row
			// bands (rows 0-2, 3-5 and 6). Each band holds ceil(5/2)=3 column tiles (0-1, 2-3 and
			// 4), so there are 9 tiles, and the last tiles are cut short.
			int height = GetRangesCount(sourceHeight, targetHeight);
			for (int rangeIndex = 0; rangeIndex < height; rangeIndex++) {
				int startRow = rangeIndex * sourceHeight;
				int endRow = Math.Min((rangeIndex + 1) * sourceHeight, targetHeight);
				// Captures this band's rows; endRow is exclusive, so 1 is subtracted.
				Func<int, int, CellRange> getTargetRange = (startCol, endCol) => target.GetSubRange(startCol, startRow, endCol, endRow - 1);
				Split(result, sourceWidth, targetWidth, getTargetRange);
			}
		}
		void Split(RangeCopyInfo result, int sourceSize, int targetSize, Func<int, int, CellRange> getTargetSubRange) {
			int ranges = GetRangesCount(sourceSize, targetSize);
			for (int rangeIndex = 0; rangeIndex < ranges; rangeIndex++) {
				int startCol = rangeIndex * sourceSize;
				int endCol = Math.Min((rangeIndex + 1) * sourceSize, targetSize);
				CellRange targetRange = getTargetSubRange(startCol, endCol - 1);
				result.TargetRanges.Add(targetRange);
			}
		}
		int GetRangesCount(int sourceSize, int targetSize) {
			// Ceiling division counts a partial last tile; e.g. 7 over 3 gives 3.
			return (int)Math.Ceiling((double)targetSize / sourceSize);
		}
	}
}
