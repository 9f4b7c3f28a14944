/*
 * Records conditional formatting indexes in a range format cache for each conditional formatting
 * that the collection returns for the area. Each formatting gets its own provider holding its
 * collection index. Update walks union ranges recursively, so every plain piece reaches
 * UpdateCore, where it is clipped and handed to the updater. All pieces of one formatting share
 * that single provider instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class ConditionalFormattingsRangeFormatsCacheBuilder {
		public void Build(RangeFormatCache cache, RangeFormatCacheUpdater updater, ConditionalFormattingCollection collection, CellPosition topLeft, CellPosition bottomRight) {
			List<ConditionalFormatting> formattings = collection.GetConditionalFormattings(topLeft, bottomRight);
			for (int i = formattings.Count, count = 0; count < i; count++) {
				ConditionalFormatting conditionalFormatting = formattings[count];
				// The stored value is the position in the whole collection, not in the filtered
				// list.
				int collectionIndex = collection.IndexOf(conditionalFormatting);
				FormatProvider provider = new FormatProvider();
				provider.UpdateConditionalFormattingIndexes(collectionIndex);
				Update(cache, updater, conditionalFormatting.CellRange, provider, topLeft, bottomRight);
			}
		}
		void Update(RangeFormatCache cache, RangeFormatCacheUpdater updater, CellRangeBase rangeBase, FormatProvider provider, CellPosition topLeft, CellPosition bottomRight) {
			if (rangeBase.RangeType == CellRangeType.UnionRange) {
				List<CellRangeBase> cellRanges = ((CellUnion)rangeBase).InnerCellRanges;
				for (int i = cellRanges.Count, k = 0; k < i; k++) {
					Update(cache, updater, cellRanges[k], provider, topLeft, bottomRight);
				}
				return;
			}
			UpdateCore(cache, updater, (CellRange)rangeBase, topLeft, bottomRight, provider);
		}
		void UpdateCore(RangeFormatCache cache, RangeFormatCacheUpdater updater, CellRange cfRange, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
			CellPosition rangeTopLeft = cfRange.TopLeft;
			CellPosition rangeBottomRight = cfRange.BottomRight;
			int left = Math.Max(rangeTopLeft.Column, topLeft.Column);
			int right = Math.Min(rangeBottomRight.Column, bottomRight.Column);
			int top = Math.Max(rangeTopLeft.Row, topLeft.Row);
			int bottom = Math.Min(rangeBottomRight.Row, bottomRight.Row);
			// Example: a range over columns 1..3 and rows 1..9, against an area of columns 2..5
			// and rows 5..20, clips to columns 2..3 and rows 5..9. A range lying wholly left of
			// the area gives left greater than right and is dropped.
			if ((left > right) || (top > bottom))
				return;
			CellPosition position1 = new CellPosition(left, top);
			CellPosition position2 = new CellPosition(right, bottom);
			RangeFormat rangeFormat = new RangeFormat(position1, position2, provider);
			updater.Update(cache, rangeFormat, UpdateProvider);
		}
		/// <summary>
		/// Appends the source's indexes rather than replacing them, so a cell covered by several
		/// formattings collects several indexes.
		/// </summary>
		void UpdateProvider(FormatProvider updatable, FormatProvider updating) {
			updatable.UpdateConditionalFormattingIndexes(updating);
		}
	}
}
