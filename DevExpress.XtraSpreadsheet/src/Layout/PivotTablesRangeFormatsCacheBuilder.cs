/*
 * Records pivot table indexes in a range format cache for the pivot tables the collection reports
 * for the area. The unique items are filtered through VisiblePivotTablesEnumerator. Each remaining
 * pivot table gets a fresh provider holding its collection index and the pivot flag, and its whole
 * range is split into plain ranges when it is a union. Each piece is clipped to the area, and
 * dropped if it does not overlap, before the updater gets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class PivotTablesRangeFormatsCacheBuilder {
		public void Build(RangeFormatCache cache, RangeFormatCacheUpdater updater, PivotTableCollection collection, CellPosition topLeft, CellPosition bottomRight) {
			List<PivotTable> uniqueItems = collection.GetUniqueItems(topLeft, bottomRight, true);
			VisiblePivotTablesEnumerator enumerator = new VisiblePivotTablesEnumerator(uniqueItems);
			while (enumerator.MoveNext()) {
				PivotTable pivotTable = enumerator.Current;
				// TryGetTable later indexes sheet.PivotTables with this value.
				int tableIndex = collection.IndexOf(pivotTable);
				FormatProvider provider = new FormatProvider();
				provider.UpdatePivotTableIndex(tableIndex);
				Update(cache, updater, pivotTable.WholeRange, provider, topLeft, bottomRight);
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
		void UpdateCore(RangeFormatCache cache, RangeFormatCacheUpdater updater, CellRange pivotRange, CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
			CellPosition rangeTopLeft = pivotRange.TopLeft;
			CellPosition rangeBottomRight = pivotRange.BottomRight;
			int left = Math.Max(rangeTopLeft.Column, topLeft.Column);
			int right = Math.Min(rangeBottomRight.Column, bottomRight.Column);
			int top = Math.Max(rangeTopLeft.Row, topLeft.Row);
			int bottom = Math.Min(rangeBottomRight.Row, bottomRight.Row);
			// Either comparison being true means the pivot range and the area share no cell.
			if ((left > right) || (top > bottom))
				return;
			CellPosition position1 = new CellPosition(left, top);
			CellPosition position2 = new CellPosition(right, bottom);
			RangeFormat rangeFormat = new RangeFormat(position1, position2, provider);
			updater.Update(cache, rangeFormat, UpdateProvider);
		}
		/// <summary>
		/// Sets the pivot index and flag on the target. Because tableIndex is shared, this replaces
		/// any table index stored there.
		/// </summary>
		void UpdateProvider(FormatProvider updatable, FormatProvider updating) {
			updatable.UpdatePivotTableIndex(updating.TableIndex);
		}
	}
}
