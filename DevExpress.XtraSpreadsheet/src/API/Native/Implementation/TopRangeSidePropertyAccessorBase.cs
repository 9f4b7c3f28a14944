/*
 * Limits range border changes to the top edge of a range. Only the cells of the range's first row
 * and the row at the first index are passed on, no columns are affected, and sheet intervals go
 * through the column-interval path.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	public abstract class TopRangeSidePropertyAccessorBase<T> : RangeBordersPropertyAccessor<T> {
		protected TopRangeSidePropertyAccessorBase(CellRangeBase range) : base(range) {
		}
		protected internal override IEnumerable<ICellBase> GetRangeCellForModifyEnumerator(CellRange range) {
			int rowIndex = 0;
			// Yields the top row's cells left to right, at row offset 0 and column offsets 0 to
			// Width-1; a range three columns wide gives three cells.
			for (int column = 0, lastRelativeColumn = range.Width; column < lastRelativeColumn; column++) 
				yield return range.GetCellRelative(column, rowIndex);
		}
		protected internal override IEnumerable<ICellBase> GetRangeExistingCellForModifyEnumerator(CellRange range) {
			// The delegate wraps the range's existing-cells enumerator, called with false, in an
			// adapter given the top-left cell, and builds a new one each time it is invoked.
			return new Utils.Enumerable<ICellBase>(delegate() {
				 return new TopRangeSideCellsEnumeratorAdapter(range.GetExistingCellsEnumerator(false), range.TopLeft);
			 }
			);
		}
		protected override IEnumerable<Column> GetAffectedColumns(int firstColumnIndex, int lastColumnIndex) {
			yield break;
		}
		protected override IEnumerable<Row> GetAffectedRows(int first, int last) {
			// Only the row at first is returned; last is ignored.
			return new List<Row>() { ModelWorksheet.Rows[first] };
		}
		protected override void SetValueForSheet(BorderPropertyModifier<T> modifier, CellIntervalRange intervalRange) {
			SetValueForColumnInterval(modifier, intervalRange);
		}
	}
}
