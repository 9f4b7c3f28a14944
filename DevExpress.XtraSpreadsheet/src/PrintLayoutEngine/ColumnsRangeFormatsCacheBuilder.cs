/*
 * Writes each qualifying worksheet column's format into a range-format cache for a rectangular
 * area. Columns come from VisibleColumnsEnumerator. Each column's span is clipped to the area,
 * stretched over all of the area's rows, and passed to the updater with UpdateProvider, which
 * copies the cell format index and HasCell flag.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class ColumnsRangeFormatsCacheBuilder {
		public void Build(RangeFormatCache cache, RangeFormatCacheUpdater updater, ColumnCollection columns, CellPosition topLeft, CellPosition bottomRight) {
			VisibleColumnsEnumerator enumerator = new VisibleColumnsEnumerator(columns, topLeft.Column, bottomRight.Column);
			while (enumerator.MoveNext()) {
				Column column = enumerator.Current;
				// A column item can cover several indices, so it is clipped to the area:
				// StartIndex 3 and EndIndex 10 with area columns 5..8 give columns 5..8.
				int startColumnIndex = Math.Max(column.StartIndex, topLeft.Column);
				int endColumnIndex = Math.Min(column.EndIndex, bottomRight.Column);
				CellPosition updatingTopLeft = new CellPosition(startColumnIndex, topLeft.Row);
				CellPosition updatingBottomRight = new CellPosition(endColumnIndex, bottomRight.Row);
				FormatProvider provider = new FormatProvider();
				provider.UpdateCellFormatIndex(column.FormatIndex, false);
				RangeFormat updating = new RangeFormat(updatingTopLeft, updatingBottomRight, provider);
				updater.Update(cache, updating, UpdateProvider);
			}
		}
		void UpdateProvider(FormatProvider updatable, FormatProvider updating) {
			updatable.UpdateCellFormatIndex(updating.CellFormatIndex, updating.HasCell);
		}
	}
}
