/*
 * For each merged region that overlaps range, clips the region to range and sends the updater a
 * format marked as merged. UpdateProvider, passed as the callback, ignores the incoming provider
 * and only sets IsMerged on the one it is given to update.
 */
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class MergedCellsFormatsCacheBuilder {
		public void Build(RangeFormatCache cache, RangeFormatCacheUpdater updater, MergedCellCollection mergedCells, CellRange range) {
			List<CellRange> mergedCellsRanges = mergedCells.GetMergedCellRangesIntersectsRange(range);
			foreach (CellRange mergedRange in mergedCellsRanges) {
				CellPosition topLeft = mergedRange.TopLeft;
				CellPosition bottomRight = mergedRange.BottomRight;
				// The four bounds are the intersection of the merged region with range. For
				// example, merged B2:D5 clipped to C1:F3 gives columns max(B,C)=C to min(D,F)=D
				// and rows max(2,1)=2 to min(5,3)=3, which is C2:D3.
				int left = Math.Max(topLeft.Column, range.TopLeft.Column);
				int right = Math.Min(bottomRight.Column, range.BottomRight.Column);
				int top = Math.Max(topLeft.Row, range.TopLeft.Row);
				int bottom = Math.Min(bottomRight.Row, range.BottomRight.Row);
				CellPosition begin = new CellPosition(left, top);
				CellPosition end = new CellPosition(right, bottom);
				FormatProvider provider = new FormatProvider();
				provider.IsMerged = true;
				RangeFormat rangeFormat = new RangeFormat(begin, end, provider);
				updater.Update(cache, rangeFormat, UpdateProvider);
			}
		}
		void UpdateProvider(FormatProvider updatable, FormatProvider updating) {
			updatable.IsMerged = true;
		}
	}
}
