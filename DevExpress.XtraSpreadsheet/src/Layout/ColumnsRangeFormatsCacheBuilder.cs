/*
 * Adds a RangeFormat to a range format cache for each visible, formatted column that overlaps the
 * requested area, carrying that column's cell format index. Each column's span is clipped to the
 * area's columns and stretched over all of the area's rows. The updater receives UpdateProvider as
 * its callback, which copies the cell format index and HasCell.
 */
using System;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class ColumnsRangeFormatsCacheBuilder {
		public void Build(RangeFormatCache cache, RangeFormatCacheUpdater updater, ColumnCollection columns, CellPosition topLeft, CellPosition bottomRight) {
			VisibleColumnsEnumerator enumerator = new VisibleColumnsEnumerator(columns, topLeft.Column, bottomRight.Column);
			while (enumerator.MoveNext()) {
				Column column = enumerator.Current;
				// Clipping example: a column covering 3..8, with an area from column 5 to 20,
				// gives left 5 and right 8.
				int left = Math.Max(column.StartIndex, topLeft.Column);
				int right = Math.Min(column.EndIndex, bottomRight.Column);
				CellPosition position1 = new CellPosition(left, topLeft.Row);
				CellPosition position2 = new CellPosition(right, bottomRight.Row);
				FormatProvider provider = new FormatProvider();
				provider.UpdateCellFormatIndex(column.FormatIndex, false);
				RangeFormat rangeFormat = new RangeFormat(position1, position2, provider);
				updater.Update(cache, rangeFormat, UpdateProvider);
			}
		}
		void UpdateProvider(FormatProvider updatable, FormatProvider updating) {
			updatable.UpdateCellFormatIndex(updating.CellFormatIndex, updating.HasCell);
		}
	}
}
