/*
 * Records table indexes in a range format cache for the visible tables the collection returns for
 * the area. Each table's range is clipped to the area's rows and columns and paired with a fresh
 * provider holding the table's collection index and HasTable. The result goes to the updater, with
 * UpdateProvider as the callback.
 */
using System;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class TablesRangeFormatsCacheBuilder {
		public void Build(RangeFormatCache cache, RangeFormatCacheUpdater updater, TableCollection collection, CellPosition topLeft, CellPosition bottomRight) {
			VisibleTablesEnumerator enumerator = new VisibleTablesEnumerator(collection.GetItems(topLeft, bottomRight, true));
			while (enumerator.MoveNext()) {
				Table table = enumerator.Current;
				CellRange range = table.Range;
				CellPosition rangeTopLeft = range.TopLeft;
				CellPosition rangeBottomRight = range.BottomRight;
				// Example: a table over columns 0..10, with an area from column 4 to 30, gives
				// left 4 and right 10.
				int left = Math.Max(rangeTopLeft.Column, topLeft.Column);
				int right = Math.Min(rangeBottomRight.Column, bottomRight.Column);
				int top = Math.Max(rangeTopLeft.Row, topLeft.Row);
				int bottom = Math.Min(rangeBottomRight.Row, bottomRight.Row);
				CellPosition position1 = new CellPosition(left, top);
				CellPosition position2 = new CellPosition(right, bottom);
				FormatProvider provider = new FormatProvider();
				int tableIndex = collection.IndexOf(table);
				provider.UpdateTableIndex(tableIndex);
				RangeFormat rangeFormat = new RangeFormat(position1, position2, provider);
				updater.Update(cache, rangeFormat, UpdateProvider);
			}
		}
		void UpdateProvider(FormatProvider updatable, FormatProvider updating) {
			updatable.UpdateTableIndex(updating.TableIndex);
		}
	}
}
