/*
 * Merges the conditional formats and tables that fall inside a print region into a
 * RangeFormatCache as rectangles, each carrying a FormatProvider tagged with collection indexes.
 * The two source builders clip each source range to the region and tag a fresh provider with the
 * source's index. They hand it to RangeFormatCacheUpdater.Update with a callback that folds an
 * incoming provider into an existing one. The updater appends or prepends when the new rectangle
 * clears the cache. Otherwise it splits the rectangle against each run of cached items sharing a
 * top row into upper, left, centre, right and lower pieces. Centre pieces get a clone of the
 * cached provider, and the callback changes that clone rather than the cached provider.
 */
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
    using System;
    using System.Collections.Generic;
    using DevExpress.Utils;
    using DevExpress.XtraSpreadsheet.Model;

    public class ConditionalFormattingsRangeFormatsCacheBuilder {
        /// <summary>
        /// The index given to the provider is the formatting's position in the full collection,
        /// found with IndexOf, not the loop position in the filtered list returned for the region.
        /// </summary>
        public void Build(RangeFormatCache cache, RangeFormatCacheUpdater updater, ConditionalFormattingCollection collection, CellPosition topLeft, CellPosition bottomRight) {
            List<ConditionalFormatting> conditionalFormattings = collection.GetConditionalFormattings(topLeft, bottomRight);
            int count = conditionalFormattings.Count;
            for (int i = 0; i < count; i++) {
                ConditionalFormatting cf = conditionalFormattings[i];
                int index = collection.IndexOf(cf);
                // One provider per formatting, shared by every rectangle of its range; pieces that
                // overlap nothing in the cache keep this same instance.
                FormatProvider provider = new FormatProvider();
                provider.UpdateConditionalFormattingIndexes(index);
                this.Update(cache, updater, cf.CellRange, provider, topLeft, bottomRight);
            }
        }
        /// <summary>
        /// Flattens a union range recursively, so nested unions reach UpdateCore as plain CellRange
        /// rectangles, each merged into the cache on its own.
        /// </summary>
        void Update(RangeFormatCache cache, RangeFormatCacheUpdater updater, CellRangeBase rangeBase, FormatProvider provider, CellPosition topLeft, CellPosition bottomRight) {
            if (rangeBase.RangeType == CellRangeType.UnionRange) {
                var ranges = ((CellUnion)rangeBase).InnerCellRanges;
                int count = ranges.Count;
                for (int i = 0; i < count; i++)
                    this.Update(cache, updater, ranges[i], provider, topLeft, bottomRight);
            }
            else
                this.UpdateCore(cache, updater, (CellRange)rangeBase, topLeft, bottomRight, provider);
        }
        void UpdateCore(RangeFormatCache cache, RangeFormatCacheUpdater updater, CellRange cfRange, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
            CellPosition cfTopLeft = cfRange.TopLeft;
            CellPosition cfBottomRight = cfRange.BottomRight;
            // Clips the formatting rectangle to the region: a formatting over columns 2-9, rows
            // 5-40 with a region of columns 0-6, rows 10-20 gives columns 2-6, rows 10-20.
            int left = Math.Max(cfTopLeft.Column, topLeft.Column);
            int right = Math.Min(cfBottomRight.Column, bottomRight.Column);
            int top = Math.Max(cfTopLeft.Row, topLeft.Row);
            int bottom = Math.Min(cfBottomRight.Row, bottomRight.Row);
            // An empty intersection, such as one rectangle of a union lying outside the region, is
            // skipped so no inverted rectangle reaches the cache.
            if (left > right || top > bottom)
                return;
            CellPosition newTopLeft = new CellPosition(left, top);
            CellPosition newBottomRight = new CellPosition(right, bottom);
            RangeFormat format = new RangeFormat(newTopLeft, newBottomRight, provider);
            updater.Update(cache, format, UpdateProvider);
        }
        /// <summary>
        /// Merge callback for overlaps: the whole incoming provider goes to
        /// UpdateConditionalFormattingIndexes of the cloned existing provider, unlike the table
        /// callback, which copies a single index.
        /// </summary>
        void UpdateProvider(FormatProvider updatable, FormatProvider updating) {
            updatable.UpdateConditionalFormattingIndexes(updating);
        }
    }

    public class TablesRangeFormatsCacheBuilder {
        public void Build(RangeFormatCache cache, RangeFormatCacheUpdater updater, TableCollection collection, CellPosition topLeft, CellPosition bottomRight) {
            VisibleTablesEnumerator tablesEnumerator = new VisibleTablesEnumerator(collection.GetItems(topLeft, bottomRight, true));
            while (tablesEnumerator.MoveNext()) {
                Table table = tablesEnumerator.Current;
                CellRange range = table.Range;
                CellPosition tableTopLeft = range.TopLeft;
                CellPosition tableBottomRight = range.BottomRight;
                // Same clipping as the conditional formatting path, from the table's range to the
                // region.
                int left = Math.Max(tableTopLeft.Column, topLeft.Column);
                int right = Math.Min(tableBottomRight.Column, bottomRight.Column);
                int top = Math.Max(tableTopLeft.Row, topLeft.Row);
                int bottom = Math.Min(tableBottomRight.Row, bottomRight.Row);
                CellPosition newTopLeft = new CellPosition(left, top);
                CellPosition newBottomRight = new CellPosition(right, bottom);
                FormatProvider provider = new FormatProvider();
                int index = collection.IndexOf(table);
                provider.UpdateTableIndex(index);
                RangeFormat format = new RangeFormat(newTopLeft, newBottomRight, provider);
                updater.Update(cache, format, this.UpdateProvider);
            }
        }
        /// <summary>
        /// Only the incoming provider's TableIndex is read; the clone of the cached piece receives
        /// it through UpdateTableIndex, the same call Build uses to tag a new provider.
        /// </summary>
        void UpdateProvider(FormatProvider updatable, FormatProvider updating) {
            updatable.UpdateTableIndex(updating.TableIndex);
        }
    }

    /// <summary>
    /// Holds no state of its own; the cache passed in is the shared state, kept in row order by
    /// appending, prepending or replacing a contiguous slice of items.
    /// </summary>
    public class RangeFormatCacheUpdater {
        public void Update(RangeFormatCache cache, RangeFormat format, Action<FormatProvider, FormatProvider> updateProvider) {
            int count = cache.Count;
            // Fast path: with an empty cache, or a format that IsLower places past the last item's
            // bottom row, the format is appended without any splitting.
            if (count == 0 || format.IsLower(cache[count - 1].BottomRight.Row)) {
                cache.Add(format);
                return;
            }
            // Likewise a format wholly above the first item's top row goes to the front unsplit.
            if (format.IsUpper(cache[0].TopLeft.Row)) {
                cache.Insert(0, format);
                return;
            }
            // Otherwise the format meets cached rows: firstIndex is where merging starts, and
            // ReplaceItems swaps numberReplacing cached items from there for the split pieces.
            int firstIndex = cache.TryGetUpperFirstFormatIndex(format.TopLeft.Row);
            int numberReplacing;
            List<RangeFormat> replacingItems = this.GetReplacingItems(cache, format, updateProvider, firstIndex, out numberReplacing);
            cache.ReplaceItems(replacingItems, firstIndex, numberReplacing);
        }
        /// <summary>
        /// Walks the cache from firstIndex one group of same-top-row items at a time, until the end
        /// or until a group starts below the new format. Each group is merged with the rectangle
        /// carried so far. The last piece of that merge is held back as the new carried rectangle
        /// and provider, because it may still meet later groups; the others are emitted. After the
        /// loop the carried piece is emitted, and count reports how many cached items the list
        /// replaces.
        /// </summary>
        List<RangeFormat> GetReplacingItems(RangeFormatCache cache, RangeFormat format, Action<FormatProvider, FormatProvider> updateProvider, int firstIndex, out int count) {
            List<RangeFormat> items = new List<RangeFormat>();
            FormatProvider formatProvider = format.Provider;
            CellPosition topLeft = format.TopLeft;
            CellPosition bottomRight = format.BottomRight;
            FormatProvider contractProvider = format.Provider;
            int i = firstIndex;
            while (i < cache.Count && !format.IsUpper(cache[i].TopLeft.Row)) {
                // i advances by the whole group: firstIndex 3 followed by groups of 2 and 1 items
                // ends with i = 6, so count is 3.
                int formatsNumberWithEqualsTopRow = cache.FindNumberItemsWithEqualsTop(i);
                List<RangeFormat> rangesIntersection = this.GetPartialReplacingItems(cache, topLeft, bottomRight, contractProvider, updateProvider, i, formatsNumberWithEqualsTopRow);
                i += formatsNumberWithEqualsTopRow;
                // Every merge path returns at least one piece (a centre piece or a union piece),
                // so lastIndex is never negative.
                int lastIndex = rangesIntersection.Count - 1;
                RangeFormat lastFormat = rangesIntersection[lastIndex];
                topLeft = lastFormat.TopLeft;
                bottomRight = lastFormat.BottomRight;
                contractProvider = rangesIntersection[lastIndex].Provider;
                rangesIntersection.RemoveAt(lastIndex);
                items.AddRange(rangesIntersection);
            }
            this.AddRangeFormatting(items, topLeft, bottomRight, contractProvider);
            count = i - firstIndex;
            return items;
        }
        /// <summary>
        /// A single cached item goes to Union when IsNotIntersected reports no overlap, else to
        /// GetRangeIntersection; a group of several items sharing the top row goes to
        /// GetRangesIntersection.
        /// </summary>
        List<RangeFormat> GetPartialReplacingItems(RangeFormatCache cache, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, Action<FormatProvider, FormatProvider> updateProvider, int index, int count) {
            if (count == 1) {
                RangeFormat existingFormat = cache[index];
                if (existingFormat.IsNotIntersected(topLeft, bottomRight))
                    return this.Union(existingFormat, topLeft, bottomRight, provider);
                return this.GetRangeIntersection(existingFormat, topLeft, bottomRight, provider, updateProvider);
            }
            return this.GetRangesIntersection(cache, topLeft, bottomRight, provider, updateProvider, index, count);
        }
        /// <summary>
        /// Cuts the carried rectangle and one overlapping cached item into up to five pieces: upper
        /// band, left strip, centre, right strip, lower band. Example with existing columns 2-4,
        /// rows 5-10, provider P and new columns 3-6, rows 3-8, provider N. Upper is N at columns
        /// 3-6, rows 3-4, and lower is P at columns 2-4, rows 9-10. Left is P at column 2, rows
        /// 5-8; centre is P merged with N at columns 3-4, rows 5-8; right is N at columns 5-6, rows
        /// 5-8.
        /// </summary>
        protected List<RangeFormat> GetRangeIntersection(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, Action<FormatProvider, FormatProvider> updateProvider) {
            List<RangeFormat> result = new List<RangeFormat>();
            CellPosition contractTopLeft = topLeft;
            CellPosition contractBottomRight = bottomRight;
            RangeFormat upperRange = TryGetUpperRange(existingFormat, contractTopLeft, contractBottomRight, provider);
            if (upperRange != null) {
                result.Add(upperRange);
                // The left, centre and right splits must only see the rows both rectangles share,
                // so the contract top moves below the upper band and, next, the contract bottom
                // above the lower band.
                contractTopLeft = new CellPosition(contractTopLeft.Column, upperRange.BottomRight.Row + 1);
            }
            RangeFormat lowerRange = TryGetLowerRange(existingFormat, contractTopLeft, contractBottomRight, provider);
            if (lowerRange != null)
                contractBottomRight = new CellPosition(contractBottomRight.Column, lowerRange.TopLeft.Row - 1);
            RangeFormat leftRange = TryGetLeftRange(existingFormat, contractTopLeft, contractBottomRight, provider);
            if (leftRange != null) {
                result.Add(leftRange);
                contractTopLeft = new CellPosition(leftRange.BottomRight.Column + 1, contractTopLeft.Row);
            }
            RangeFormat centerRange;
            RangeFormat rightRange = TryGetRightRange(existingFormat, contractTopLeft, contractBottomRight, provider, updateProvider, out centerRange);
            if (centerRange != null)
                result.Add(centerRange);
            if (rightRange != null)
                result.Add(rightRange);
            // The lower band is computed second but added last, keeping the list in top-to-bottom,
            // then left-to-right order.
            if (lowerRange != null)
                result.Add(lowerRange);
            return result;
        }
        /// <summary>
        /// Returns the rows above the later of the two tops, owned by whichever rectangle starts
        /// higher, with that rectangle's own columns and provider; equal tops give null.
        /// </summary>
        protected RangeFormat TryGetUpperRange(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
            if (topLeft.Row == existingFormat.TopLeft.Row)
                return null;
            if (topLeft.Row > existingFormat.TopLeft.Row) {
                return new RangeFormat(existingFormat.TopLeft, new CellPosition(existingFormat.BottomRight.Column, topLeft.Row - 1), existingFormat.Provider);
            }
            return new RangeFormat(topLeft, new CellPosition(bottomRight.Column, existingFormat.TopLeft.Row - 1), provider);
        }
        /// <summary>
        /// Mirror of TryGetUpperRange for the rows below the earlier bottom: new bottom 8 and
        /// existing bottom 10 give rows 9-10 of the existing item with its provider.
        /// </summary>
        protected RangeFormat TryGetLowerRange(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
            if (bottomRight.Row == existingFormat.BottomRight.Row)
                return null;
            if (bottomRight.Row < existingFormat.BottomRight.Row) {
                return new RangeFormat(new CellPosition(existingFormat.TopLeft.Column, bottomRight.Row + 1), existingFormat.BottomRight, existingFormat.Provider);
            }
            return new RangeFormat(new CellPosition(topLeft.Column, existingFormat.BottomRight.Row + 1), bottomRight, provider);
        }
        /// <summary>
        /// Within the shared rows, returns the columns left of the later left edge, owned by
        /// whichever rectangle starts further left; equal left columns give null.
        /// </summary>
        protected RangeFormat TryGetLeftRange(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
            if (topLeft.Column == existingFormat.TopLeft.Column)
                return null;
            if (topLeft.Column > existingFormat.TopLeft.Column) {
                CellPosition newTopLeft = new CellPosition(existingFormat.TopLeft.Column, topLeft.Row);
                CellPosition newBottomRight = new CellPosition(topLeft.Column - 1, bottomRight.Row);
                return new RangeFormat(newTopLeft, newBottomRight, existingFormat.Provider);
            }
            else
                return new RangeFormat(topLeft, new CellPosition(existingFormat.TopLeft.Column - 1, bottomRight.Row), provider);
        }
        /// <summary>
        /// Always sets centerFormat to the overlap, from the contract's left column to the earlier
        /// right edge, with a clone of the cached provider that updateProvider then updates from
        /// the new one. Returns the strip right of the earlier right edge with its owner's
        /// provider, or null when both right edges match.
        /// </summary>
        protected RangeFormat TryGetRightRange(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, Action<FormatProvider, FormatProvider> updateProvider, out RangeFormat centerFormat) {
            FormatProvider existingProvider = existingFormat.Provider;
            FormatProvider centerProvider = existingProvider.Clone();
            updateProvider(centerProvider, provider);
            // The new rectangle reaches further right: existing right edge 4 with contract columns
            // 3-6 gives centre 3-4 and a right strip 5-6 with the new provider.
            if (bottomRight.Column > existingFormat.BottomRight.Column) {
                CellPosition centerBottomRight = new CellPosition(existingFormat.BottomRight.Column, bottomRight.Row);
                centerFormat = new RangeFormat(topLeft, centerBottomRight, centerProvider);
                CellPosition rightTopLeft = new CellPosition(existingFormat.BottomRight.Column + 1, topLeft.Row);
                return new RangeFormat(rightTopLeft, bottomRight, provider);
            }
            centerFormat = new RangeFormat(topLeft, bottomRight, centerProvider);
            // The contract ends at or before the existing right edge; any columns of the existing
            // item beyond it stay with the existing provider.
            if (bottomRight.Column != existingFormat.BottomRight.Column) {
                CellPosition rightTopLeft = new CellPosition(bottomRight.Column + 1, topLeft.Row);
                CellPosition rightBottomRight = new CellPosition(existingFormat.BottomRight.Column, bottomRight.Row);
                return new RangeFormat(rightTopLeft, rightBottomRight, existingProvider);
            }
            return null;
        }
        /// <summary>
        /// Orders two rectangles that do not overlap. If one lies wholly above the other, both are
        /// returned unchanged, upper first. Otherwise rows overlap but columns do not, so the
        /// shared rows become two side-by-side pieces, left one first, between the bands. Example:
        /// existing columns 1-2, rows 1-4 and new columns 5-6, rows 3-6 give existing rows 1-2,
        /// existing rows 3-4, new rows 3-4, new rows 5-6.
        /// </summary>
        protected List<RangeFormat> Union(RangeFormat existingFormat, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
            FormatProvider existingProvider = existingFormat.Provider;
            List<RangeFormat> items = new List<RangeFormat>();
            if (existingFormat.IsLower(bottomRight.Row)) {
                this.AddRangeFormatting(items, topLeft, bottomRight, provider);
                items.Add(existingFormat);
                return items;
            }
            if (existingFormat.IsUpper(topLeft.Row)) {
                items.Add(existingFormat);
                this.AddRangeFormatting(items, topLeft, bottomRight, provider);
                return items;
            }
            // Without an upper band the tops are equal, so the existing top is already the shared
            // top; the same holds for the bottom.
            int top = existingFormat.TopLeft.Row;
            int bottom = existingFormat.BottomRight.Row;
            RangeFormat upperRange = this.TryGetUpperRange(existingFormat, topLeft, bottomRight, provider);
            if (upperRange != null) {
                items.Add(upperRange);
                top = upperRange.BottomRight.Row + 1;
            }
            RangeFormat lowerRange = this.TryGetLowerRange(existingFormat, topLeft, bottomRight, provider);
            if (lowerRange != null)
                bottom = lowerRange.TopLeft.Row - 1;
            if (existingFormat.TopLeft.Column < topLeft.Column) {
                this.AddRangeFormatting(items, new CellPosition(existingFormat.TopLeft.Column, top), new CellPosition(existingFormat.BottomRight.Column, bottom), existingProvider);
                this.AddRangeFormatting(items, new CellPosition(topLeft.Column, top), new CellPosition(bottomRight.Column, bottom), provider);
            }
            else {
                this.AddRangeFormatting(items, new CellPosition(topLeft.Column, top), new CellPosition(bottomRight.Column, bottom), provider);
                this.AddRangeFormatting(items, new CellPosition(existingFormat.TopLeft.Column, top), new CellPosition(existingFormat.BottomRight.Column, bottom), existingProvider);
            }
            if (lowerRange != null)
                items.Add(lowerRange);
            return items;
        }
        void AddRangeFormatting(List<RangeFormat> collection, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
            collection.Add(new RangeFormat(topLeft, bottomRight, provider));
        }
        /// <summary>
        /// Handles a group of cached items sharing one top row. The rows above and then the rows
        /// below are split off first, and GetCenterRanges merges the remaining middle band item by
        /// item. The result holds upper pieces, then centre pieces, then lower pieces.
        /// </summary>
        protected List<RangeFormat> GetRangesIntersection(RangeFormatCache cache, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, Action<FormatProvider, FormatProvider> updateProvider, int firstIndex, int count) {
            CellPosition contractTopLeft = topLeft;
            CellPosition contractBottomRight = bottomRight;
            List<RangeFormat> result = this.GetUpperRanges(cache, contractTopLeft, contractBottomRight, provider, firstIndex, count);
            // Every upper piece ends on the same row, just above the later top, so the first one's
            // bottom row is enough to move the contract down.
            if (result.Count != 0)
                contractTopLeft = new CellPosition(contractTopLeft.Column, result[0].BottomRight.Row + 1);
            List<RangeFormat> lowerRanges = this.GetLowerRanges(cache, contractTopLeft, contractBottomRight, provider, firstIndex, count);
            if (lowerRanges.Count != 0)
                contractBottomRight = new CellPosition(contractBottomRight.Column, lowerRanges[0].TopLeft.Row - 1);
            List<RangeFormat> centerRanges = this.GetCenterRanges(cache, contractTopLeft, contractBottomRight, provider, updateProvider, firstIndex, count);
            if (centerRanges.Count != 0)
                result.AddRange(centerRanges);
            if (lowerRanges.Count != 0)
                result.AddRange(lowerRanges);
            return result;
        }
        /// <summary>
        /// The group's top row comes from its first item, as all items share it. If the contract
        /// starts higher, one piece of it covers the rows above the group. If it starts lower, each
        /// cached item gives its rows above the contract top with its own provider: group top 2 and
        /// contract top 5 give rows 2-4 of each item.
        /// </summary>
        protected List<RangeFormat> GetUpperRanges(RangeFormatCache cache, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, int firstIndex, int count) {
            List<RangeFormat> result = new List<RangeFormat>();
            int upperIndexRow = cache[firstIndex].TopLeft.Row;
            if (topLeft.Row < upperIndexRow) {
                this.AddRangeFormatting(result, topLeft, new CellPosition(bottomRight.Column, upperIndexRow - 1), provider);
            }
            if (topLeft.Row > upperIndexRow) {
                int endIndex = firstIndex + count - 1;
                for (int i = firstIndex; i <= endIndex; i++) {
                    RangeFormat rangeFormat = cache[i];
                    this.AddRangeFormatting(result, rangeFormat.TopLeft, new CellPosition(rangeFormat.BottomRight.Column, topLeft.Row - 1), rangeFormat.Provider);
                }
            }
            return result;
        }
        /// <summary>
        /// The bottom row is read from the first item only and applied to every item of the group.
        /// If the contract reaches lower, one piece of it covers the rows below; if it ends higher,
        /// each cached item keeps its rows below the contract bottom with its own provider.
        /// </summary>
        protected List<RangeFormat> GetLowerRanges(RangeFormatCache cache, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, int firstIndex, int count) {
            List<RangeFormat> result = new List<RangeFormat>();
            int upperIndexRow = cache[firstIndex].BottomRight.Row;
            if (bottomRight.Row > upperIndexRow) {
                this.AddRangeFormatting(result, new CellPosition(topLeft.Column, upperIndexRow + 1), bottomRight, provider);
            }
            if (bottomRight.Row < upperIndexRow) {
                int endIndex = firstIndex + count - 1;
                for (int i = firstIndex; i <= endIndex; i++) {
                    RangeFormat rangeFormat = cache[i];
                    this.AddRangeFormatting(result, new CellPosition(rangeFormat.TopLeft.Column, bottomRight.Row + 1), rangeFormat.BottomRight, rangeFormat.Provider);
                }
            }
            return result;
        }
        /// <summary>
        /// Merges the middle band with each group item in cache order. Items left of the new
        /// columns are copied to the band's rows, and the pending new piece is emitted before the
        /// first item to the right. Overlapping items are split by TryGetLeftRange and
        /// TryGetRightRange; the right remainder becomes the pending piece and serves as the
        /// contract for the next item. A pending piece left over at the end is emitted last.
        /// </summary>
        protected List<RangeFormat> GetCenterRanges(RangeFormatCache cache, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider, Action<FormatProvider, FormatProvider> updateProvider, int firstIndex, int count) {
            List<RangeFormat> result = new List<RangeFormat>();
            int endIndex = firstIndex + count - 1;
            CellPosition contractTopLeft = topLeft;
            CellPosition contractBottomRight = bottomRight;
            // rangeFormat is the pending piece: it starts as the whole band with the new provider
            // and is set to null once emitted, so it is not added twice.
            RangeFormat rangeFormat = new RangeFormat(topLeft, bottomRight, provider);
            for (int i = firstIndex; i <= endIndex; i++) {
                RangeFormat format = cache[i];
                // The left and right tests use the band's original columns, while copied pieces
                // take their rows from the contract, whose rows stay those of the band.
                if (format.BottomRight.Column < topLeft.Column)
                    this.AddRangeFormatting(result, new CellPosition(format.TopLeft.Column, contractTopLeft.Row), new CellPosition(format.BottomRight.Column, contractBottomRight.Row), format.Provider);
                else if (bottomRight.Column < format.TopLeft.Column) {
                    if (rangeFormat != null) {
                        result.Add(rangeFormat);
                        rangeFormat = null;
                    }
                    this.AddRangeFormatting(result, new CellPosition(format.TopLeft.Column, contractTopLeft.Row), new CellPosition(format.BottomRight.Column, contractBottomRight.Row), format.Provider);
                }
                else {
                    RangeFormat leftFormat = this.TryGetLeftRange(format, contractTopLeft, contractBottomRight, provider);
                    if (leftFormat != null) {
                        result.Add(leftFormat);
                        contractTopLeft = new CellPosition(leftFormat.BottomRight.Column + 1, contractTopLeft.Row);
                    }
                    rangeFormat = this.TryGetRightRange(format, contractTopLeft, contractBottomRight, provider, updateProvider, out RangeFormat centerRange);
                    // TryGetRightRange sets centerRange on both of its paths, so this guard does
                    // not throw here.
                    Guard.ArgumentNotNull(centerRange, "centerRange");
                    result.Add(centerRange);
                    // If the new rectangle ended inside this item, the pending piece is the item's
                    // own right remainder with its provider, emitted before a later item to its
                    // right or after the loop.
                    if (rangeFormat != null) {
                        contractTopLeft = rangeFormat.TopLeft;
                        contractBottomRight = rangeFormat.BottomRight;
                    }
                }
            }
            if (rangeFormat != null)
                result.Add(rangeFormat);
            return result;
        }
    }
}
