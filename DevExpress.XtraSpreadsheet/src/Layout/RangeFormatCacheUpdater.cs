/*
 * Merges a new formatted rectangle into a RangeFormatCache by splitting overlapping rectangles
 * into pieces listed in row-major order. Update appends or prepends when the new rectangle lies
 * wholly below or above the cached ones. Otherwise it walks groups of consecutive items sharing a
 * top row and cuts the new rectangle and each group into upper, left, center, right and lower
 * pieces. Overlapping cells get a clone of the existing provider, passed with the new provider to
 * the updateProvider callback. The pieces replace the walked items in one splice.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Layout {
	#region RangeFormatCacheUpdater
	public class RangeFormatCacheUpdater {
		#region Public methods
		/// <summary>
		/// With a non-empty cache and the new rectangle not wholly below the last item, that last
		/// item reaches the new top row, so firstIndex is never -1 when the splice runs.
		/// </summary>
		public void Update(RangeFormatCache cache, RangeFormat format, Action<FormatProvider, FormatProvider> updateProvider) {
			int count = cache.Count;
			if (count == 0 || format.IsLower(cache[count - 1].BottomRight.Row)) {
				cache.Add(format);
				return;
			}
			if (format.IsUpper(cache[0].TopLeft.Row)) {
				cache.Insert(0, format);
				return;
			}
			int firstIndex = cache.TryGetUpperFirstFormatIndex(format.TopLeft.Row);
			int numberReplacingItems;
			List<RangeFormat> replacingItems = GetReplacingItems(cache, format, updateProvider, firstIndex, out numberReplacingItems);
			cache.ReplaceItems(replacingItems, firstIndex, numberReplacingItems);
		}
		#endregion
		/// <summary>
		/// Keeps a remainder of the new rectangle, at first the whole of it. Each pass splits the
		/// remainder against one group; the last piece produced becomes the new remainder and the
		/// rest are emitted. The loop ends when a group starts below the new rectangle's bottom row
		/// or the cache ends. The final remainder is then appended, and count reports how many
		/// cache items were consumed so the caller removes exactly those.
		/// </summary>
		List<RangeFormat> GetReplacingItems(RangeFormatCache cache, RangeFormat format, Action<FormatProvider, FormatProvider> updateProvider, int firstIndex, out int count) {
			List<RangeFormat> items = new List<RangeFormat>();
			FormatProvider incomingProvider = format.Provider;
			CellPosition topLeft = format.TopLeft;
			CellPosition bottomRight = format.BottomRight;
			FormatProvider provider = format.Provider;
			int index = firstIndex;
			while (index < cache.Count && !format.IsUpper(cache[index].TopLeft.Row)) {
				int items0Count = cache.FindNumberItemsWithEqualsTop(index);
				List<RangeFormat> items0 = GetPartialReplacingItems(cache, topLeft, bottomRight, provider, updateProvider, index, items0Count);
				index += items0Count;
				int lastItemIndex = items0.Count - 1;
				RangeFormat lastItemOfItems0 = items0[lastItemIndex];
				topLeft = lastItemOfItems0.TopLeft;
				bottomRight = lastItemOfItems0.BottomRight;
				provider = items0[lastItemIndex].Provider;
				items0.RemoveAt(lastItemIndex);
				items.AddRange(items0);
			}
			AddRangeFormatting(items, topLeft, bottomRight, provider);
			count = index - firstIndex;
			return items;
		}
		/// <summary>
		/// A single item is either disjoint from the remainder, handled by Union, or overlapping
		/// it; a group of several goes to GetRangesIntersection.
		/// </summary>
		List<RangeFormat> GetPartialReplacingItems(RangeFormatCache cache, CellPosition topLeft, CellPosition bottomRight,
			FormatProvider provider, Action<FormatProvider, FormatProvider> updateProvider, int index, int count) {
			if (count == 1) {
				RangeFormat existingFormat = cache[index];
				if (existingFormat.IsNotIntersected(topLeft, bottomRight))
					return Union(existingFormat, topLeft, bottomRight, provider);
				return GetRangeIntersection(existingFormat, topLeft, bottomRight, provider, updateProvider);
			}
			return GetRangesIntersection(cache, topLeft, bottomRight, provider, updateProvider, index, count);
		}
		#region GetIntersection methods
		/// <summary>
		/// Splits an overlapping pair into up to five pieces emitted as upper, left, center, right,
		/// lower. The lower piece is found before the side pieces so those span only the shared
		/// rows, but it is added last to keep row order. E.g. with (column,row) corners, existing
		/// (1,1)-(3,5) and new (2,3)-(5,8) give existing (1,1)-(3,2), existing (1,3)-(1,5), merged
		/// (2,3)-(3,5), new (4,3)-(5,5) and new (2,6)-(5,8).
		/// </summary>
		protected List<RangeFormat> GetRangeIntersection(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight,
			FormatProvider provider, Action<FormatProvider, FormatProvider> updateProvider) {
			List<RangeFormat> formats = new List<RangeFormat>();
			CellPosition topLeftCore = topLeft;
			CellPosition bottonRightCore = bottomRight;
			RangeFormat upperRange = TryGetUpperRange(existingFormat, topLeftCore, bottonRightCore, provider);
			if (upperRange != null) {
				formats.Add(upperRange);
				topLeftCore = new CellPosition(topLeftCore.Column, upperRange.BottomRight.Row + 1);
			}
			RangeFormat lowerRange = TryGetLowerRange(existingFormat, topLeftCore, bottonRightCore, provider);
			if (lowerRange != null) {
				bottonRightCore = new CellPosition(bottonRightCore.Column, lowerRange.TopLeft.Row - 1);
			}
			RangeFormat leftRange = TryGetLeftRange(existingFormat, topLeftCore, bottonRightCore, provider);
			if (leftRange != null) {
				formats.Add(leftRange);
				topLeftCore = new CellPosition(leftRange.BottomRight.Column + 1, topLeftCore.Row);
			}
			RangeFormat centerRange;
			RangeFormat rightRange = TryGetRightRange(existingFormat, topLeftCore, bottonRightCore, provider, updateProvider, out centerRange);
			if (centerRange != null) {
				formats.Add(centerRange);
			}
			if (rightRange != null) {
				formats.Add(rightRange);
			}
			if (lowerRange != null) {
				formats.Add(lowerRange);
			}
			return formats;
		}
		/// <summary>
		/// Rows above the shared band come from the existing rectangle, with its provider, when the
		/// new one starts lower, and otherwise from the new rectangle; null when both start on the
		/// same row.
		/// </summary>
		protected RangeFormat TryGetUpperRange(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
			if (topLeft.Row == existingFormat.TopLeft.Row)
				return null;
			if (topLeft.Row > existingFormat.TopLeft.Row)
				return new RangeFormat(existingFormat.TopLeft, new CellPosition(existingFormat.BottomRight.Column, topLeft.Row - 1), existingFormat.Provider);
			return new RangeFormat(topLeft, new CellPosition(bottomRight.Column, existingFormat.TopLeft.Row - 1), provider);
		}
		/// <summary>
		/// Mirror of TryGetUpperRange for the rows below the shared band, taken from whichever
		/// rectangle ends lower.
		/// </summary>
		protected RangeFormat TryGetLowerRange(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
			if (bottomRight.Row == existingFormat.BottomRight.Row)
				return null;
			if (bottomRight.Row < existingFormat.BottomRight.Row)
				return new RangeFormat(new CellPosition(existingFormat.TopLeft.Column, bottomRight.Row + 1), existingFormat.BottomRight, existingFormat.Provider);
			return new RangeFormat(new CellPosition(topLeft.Column, existingFormat.BottomRight.Row + 1), bottomRight, provider);
		}
		/// <summary>
		/// Left strip of the current band, from whichever rectangle starts further left, with that
		/// rectangle's provider; null when both start in the same column.
		/// </summary>
		protected RangeFormat TryGetLeftRange(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
			if (topLeft.Column == existingFormat.TopLeft.Column)
				return null;
			if (topLeft.Column > existingFormat.TopLeft.Column) {
				CellPosition start = new CellPosition(existingFormat.TopLeft.Column, topLeft.Row);
				CellPosition end = new CellPosition(topLeft.Column - 1, bottomRight.Row);
				return new RangeFormat(start, end, existingFormat.Provider);
			}
			return new RangeFormat(topLeft, new CellPosition(existingFormat.TopLeft.Column - 1, bottomRight.Row), provider);
		}
		/// <summary>
		/// The out parameter receives the center piece, from topLeft to the nearer right edge. The
		/// return is what lies right of it: from the new rectangle if it reaches further, from the
		/// existing one if it stops short, or null if both end in the same column. Callers cut the
		/// left strip first, so topLeft starts the shared columns.
		/// </summary>
		protected RangeFormat TryGetRightRange(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, Action<FormatProvider, FormatProvider> updateProvider, out RangeFormat centerFormat) {
			FormatProvider exisitingProvider = existingFormat.Provider;
			// updateProvider works on a clone, so the existing provider object, still used by the
			// pieces keeping the old format, is not handed to it.
			FormatProvider centerProvider = exisitingProvider.Clone();
			updateProvider(centerProvider, provider);
			if (bottomRight.Column > existingFormat.BottomRight.Column) {
				CellPosition start = new CellPosition(existingFormat.BottomRight.Column, bottomRight.Row);
				centerFormat = new RangeFormat(topLeft, start, centerProvider);
				CellPosition topleft0 = new CellPosition(existingFormat.BottomRight.Column + 1, topLeft.Row);
				return new RangeFormat(topleft0, bottomRight, provider);
			}
			centerFormat = new RangeFormat(topLeft, bottomRight, centerProvider);
			if (bottomRight.Column != existingFormat.BottomRight.Column) {
				CellPosition start = new CellPosition(bottomRight.Column + 1, topLeft.Row);
				CellPosition end = new CellPosition(existingFormat.BottomRight.Column, bottomRight.Row);
				return new RangeFormat(start, end, exisitingProvider);
			}
			return null;
		}
		#endregion
		/// <summary>
		/// Handles a disjoint pair. When one lies wholly above the other they are emitted in that
		/// row order. Otherwise their rows overlap while their columns do not, so the unshared rows
		/// are split off and the two middle pieces are emitted left to right. E.g. existing
		/// (1,1)-(2,4) and new (5,3)-(6,6) give (1,1)-(2,2), (1,3)-(2,4), (5,3)-(6,4), then new
		/// (5,5)-(6,6).
		/// </summary>
		protected List<RangeFormat> Union(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
			FormatProvider exisitingProvider = existingFormat.Provider;
			List<RangeFormat> items = new List<RangeFormat>();
			if (existingFormat.IsLower(bottomRight.Row)) {
				AddRangeFormatting(items, topLeft, bottomRight, provider);
				items.Add(existingFormat);
				return items;
			}
			if (existingFormat.IsUpper(topLeft.Row)) {
				items.Add(existingFormat);
				AddRangeFormatting(items, topLeft, bottomRight, provider);
				return items;
			}
			int topRow = existingFormat.TopLeft.Row;
			int bottomRow = existingFormat.BottomRight.Row;
			RangeFormat upperRange = TryGetUpperRange(existingFormat, topLeft, bottomRight, provider);
			if (upperRange != null) {
				items.Add(upperRange);
				topRow = upperRange.BottomRight.Row + 1;
			}
			RangeFormat lowerRange = TryGetLowerRange(existingFormat, topLeft, bottomRight, provider);
			if (lowerRange != null) {
				bottomRow = lowerRange.TopLeft.Row - 1;
			}
			if (existingFormat.TopLeft.Column < topLeft.Column) {
				AddRangeFormatting(items, new CellPosition(existingFormat.TopLeft.Column, topRow), new CellPosition(existingFormat.BottomRight.Column, bottomRow), exisitingProvider);
				AddRangeFormatting(items, new CellPosition(topLeft.Column, topRow), new CellPosition(bottomRight.Column, bottomRow), provider);
			} else {
				AddRangeFormatting(items, new CellPosition(topLeft.Column, topRow), new CellPosition(bottomRight.Column, bottomRow), provider);
				AddRangeFormatting(items, new CellPosition(existingFormat.TopLeft.Column, topRow), new CellPosition(existingFormat.BottomRight.Column, bottomRow), exisitingProvider);
			}
			if (lowerRange != null) {
				items.Add(lowerRange);
			}
			return items;
		}
		void AddRangeFormatting(List<RangeFormat> collection, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
			collection.Add(new RangeFormat(topLeft, bottomRight, provider));
		}
		/// <summary>
		/// Same banding as GetRangeIntersection but against a group sharing a top row, with the
		/// first item's rows used for the whole group; output is upper pieces, then center pieces,
		/// then lower pieces.
		/// </summary>
		protected List<RangeFormat> GetRangesIntersection(RangeFormatCache cache, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, Action<FormatProvider, FormatProvider> updateProvider, int firstIndex, int count) {
			CellPosition topLeftCore = topLeft;
			CellPosition bottomRightCore = bottomRight;
			List<RangeFormat> items;
			items = GetUpperRanges(cache, topLeftCore, bottomRightCore, provider, firstIndex, count);
			if (items.Count != 0) {
				// In both cases of GetUpperRanges, items[0] ends on the last row above the middle
				// band.
				topLeftCore = new CellPosition(topLeftCore.Column, items[0].BottomRight.Row + 1);
			}
			List<RangeFormat> lowerRanges = GetLowerRanges(cache, topLeftCore, bottomRightCore, provider, firstIndex, count);
			if (lowerRanges.Count != 0) {
				bottomRightCore = new CellPosition(bottomRightCore.Column, lowerRanges[0].TopLeft.Row - 1);
			}
			List<RangeFormat> centerRanges = GetCenterRanges(cache, topLeftCore, bottomRightCore, provider, updateProvider, firstIndex, count);
			if (centerRanges.Count != 0) {
				items.AddRange(centerRanges);
			}
			if (lowerRanges.Count != 0) {
				items.AddRange(lowerRanges);
			}
			return items;
		}
		/// <summary>
		/// If the new rectangle starts higher, one piece of it covers the rows above the group; if
		/// it starts lower, each group item contributes its own rows above the new top row, keeping
		/// its provider.
		/// </summary>
		protected List<RangeFormat> GetUpperRanges(RangeFormatCache cache, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, int firstIndex, int count) {
			List<RangeFormat> items = new List<RangeFormat>();
			int upperRow = cache[firstIndex].TopLeft.Row;
			if (topLeft.Row < upperRow) {
				AddRangeFormatting(items, topLeft, new CellPosition(bottomRight.Column, upperRow - 1), provider);
			}
			if (topLeft.Row > upperRow) {
				for (int i = firstIndex + count - 1, j = firstIndex; j <= i; j++) {
					RangeFormat item = cache[j];
					AddRangeFormatting(items, item.TopLeft, new CellPosition(item.BottomRight.Column, topLeft.Row - 1), item.Provider);
				}
			}
			return items;
		}
		/// <summary>
		/// Mirror for the rows below: one new piece when the new rectangle ends lower, otherwise
		/// each item's rows below the new bottom row.
		/// </summary>
		protected List<RangeFormat> GetLowerRanges(RangeFormatCache cache, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, int firstIndex, int count) {
			List<RangeFormat> items = new List<RangeFormat>();
			int lowerRow = cache[firstIndex].BottomRight.Row;
			if (bottomRight.Row > lowerRow) {
				AddRangeFormatting(items, new CellPosition(topLeft.Column, lowerRow + 1), bottomRight, provider);
			}
			if (bottomRight.Row < lowerRow) {
				for (int i = firstIndex + count - 1, j = firstIndex; j <= i; j++) {
					RangeFormat item = cache[j];
					AddRangeFormatting(items, new CellPosition(item.TopLeft.Column, bottomRight.Row + 1), item.BottomRight, item.Provider);
				}
			}
			return items;
		}
		/// <summary>
		/// Walks the group left to right over the middle band, holding the not yet emitted part of
		/// the new rectangle in cachedLastFormat. Items wholly left are clipped to the band and
		/// copied. An item wholly right first flushes the pending part so it stays in column order.
		/// An overlapping item is cut with TryGetLeftRange and TryGetRightRange, and the returned
		/// right piece becomes the pending part. E.g. band rows 3-4, items at columns 1-2 and 4-6
		/// and new columns 2-7 give columns 1 old, 2 merged, 3 new, 4-6 merged, 7 new.
		/// </summary>
		protected List<RangeFormat> GetCenterRanges(RangeFormatCache cache, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, Action<FormatProvider, FormatProvider> updateProvider, int firstIndex, int count) {
			List<RangeFormat> items = new List<RangeFormat>();
			int lastIndex = firstIndex + count - 1;
			CellPosition lastTopLeft = topLeft;
			CellPosition lastBottomRight = bottomRight;
			RangeFormat cachedLastFormat = new RangeFormat(topLeft, bottomRight, provider);
			for (int i = firstIndex; i <= lastIndex; i++) {
				RangeFormat existingFormat = cache[i];
				RangeFormat leftRange, rightRange;
				if (existingFormat.BottomRight.Column < topLeft.Column) {
					AddRangeFormatting(items, new CellPosition(existingFormat.TopLeft.Column, lastTopLeft.Row), new CellPosition(existingFormat.BottomRight.Column, lastBottomRight.Row), existingFormat.Provider);
				} else if (bottomRight.Column < existingFormat.TopLeft.Column) {
					if (cachedLastFormat != null) {
						items.Add(cachedLastFormat);
						cachedLastFormat = null;
					}
					AddRangeFormatting(items, new CellPosition(existingFormat.TopLeft.Column, lastTopLeft.Row), new CellPosition(existingFormat.BottomRight.Column, lastBottomRight.Row), existingFormat.Provider);
				} else {
					leftRange = TryGetLeftRange(existingFormat, lastTopLeft, lastBottomRight, provider);
					if (leftRange != null) {
						items.Add(leftRange);
						lastTopLeft = new CellPosition(leftRange.BottomRight.Column + 1, lastTopLeft.Row);
					}
					// The out value stored in rightRange is the merged center piece; the returned
					// piece is what lies right of it.
					cachedLastFormat = TryGetRightRange(existingFormat, lastTopLeft, lastBottomRight, provider, updateProvider, out rightRange);
					Guard.ArgumentNotNull(rightRange, "centerRange");
					items.Add(rightRange);
					if (cachedLastFormat != null) {
						lastTopLeft = cachedLastFormat.TopLeft;
						lastBottomRight = cachedLastFormat.BottomRight;
					}
				}
			}
			// Flushes the part still pending after the last item.
			if (cachedLastFormat != null) {
				items.Add(cachedLastFormat);
			}
			return items;
		}
		#endregion
	}
}
