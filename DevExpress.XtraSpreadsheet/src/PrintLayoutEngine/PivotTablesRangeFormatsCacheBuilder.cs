/*
 * Writes the table index of each styled pivot table that overlaps a rectangular area into a
 * range-format cache. Tables come from the collection, filtered by VisiblePivotTablesEnumerator,
 * and each one gets a provider carrying its index in the collection. A table's whole range may be
 * a union, which Update flattens recursively. UpdateCore clips each plain rectangle to the area
 * and passes it to the updater with UpdateProvider, which copies only the pivot table index.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PivotTablesRangeFormatsCacheBuilder {
		public void Build(RangeFormatCache cache, RangeFormatCacheUpdater updater, PivotTableCollection collection, CellPosition topLeft, CellPosition bottomRight) {
			List<PivotTable> items = collection.GetUniqueItems(topLeft, bottomRight, true);
			VisiblePivotTablesEnumerator enumerator = new VisiblePivotTablesEnumerator(items);
			while (enumerator.MoveNext()) {
				PivotTable table = enumerator.Current;
				int index = collection.IndexOf(table);
				FormatProvider provider = new FormatProvider();
				provider.UpdatePivotTableIndex(index);
				// The same provider object is shared by every rectangle of this table.
				Update(cache, updater, table.WholeRange, provider, topLeft, bottomRight);
			}
		}
		void Update(RangeFormatCache cache, RangeFormatCacheUpdater updater, CellRangeBase rangeBase, FormatProvider provider, CellPosition topLeft, CellPosition bottomRight) {
			if (rangeBase.RangeType == CellRangeType.UnionRange) {
				List<CellRangeBase> items = ((CellUnion)rangeBase).InnerCellRanges;
				int count = items.Count;
				for (int i = 0; i < count; i++)
					Update(cache, updater, items[i], provider, topLeft, bottomRight);
			}
			else
				UpdateCore(cache, updater, (CellRange)rangeBase, topLeft, bottomRight, provider);
		}
		void UpdateCore(RangeFormatCache cache, RangeFormatCacheUpdater updater, CellRange pivotRange, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
			CellPosition pivotTopLeft = pivotRange.TopLeft;
			CellPosition pivotBottomRight = pivotRange.BottomRight;
			int startColumnIndex = Math.Max(pivotTopLeft.Column, topLeft.Column);
			int endColumnIndex = Math.Min(pivotBottomRight.Column, bottomRight.Column);
			int startRowIndex = Math.Max(pivotTopLeft.Row, topLeft.Row);
			int endRowIndex = Math.Min(pivotBottomRight.Row, bottomRight.Row);
			// Example: table columns 0..3 and rows 0..9 with area columns 2..5 and rows 5..20 give
			// columns 2..3 and rows 5..9. A piece with no overlap on either axis is skipped.
			if (startColumnIndex > endColumnIndex || startRowIndex > endRowIndex)
				return;
			CellPosition updatingTopLeft = new CellPosition(startColumnIndex, startRowIndex);
			CellPosition updatingBottomRight = new CellPosition(endColumnIndex, endRowIndex);
			RangeFormat updating = new RangeFormat(updatingTopLeft, updatingBottomRight, provider);
			updater.Update(cache, updating, UpdateProvider);
		}
		void UpdateProvider(FormatProvider updatable, FormatProvider updating) {
			updatable.UpdatePivotTableIndex(updating.TableIndex);
		}
	}
}
