/*
 * Chooses the cells, rows and columns that a border property touches when only the bottom side of
 * a range changes. Every position along the last row is yielded for modification. Cells that
 * already exist are filtered through the bottom-side adapter, and derived accessors supply the
 * modifier.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public abstract class BottomRangeSidePropertyAccessorBase<T> : RangeBordersPropertyAccessor<T>
    {
        protected BottomRangeSidePropertyAccessorBase(CellRangeBase range) : base(range)
        {
        }
        protected internal override IEnumerable<ICellBase> GetRangeCellForModifyEnumerator(CellRange range)
        {
            // For a range of width 4 and height 3, rowIndex is 2, so the loop yields relative
            // cells (0,2) through (3,2).
            int rowIndex = range.Height - 1;
            for (int i = 0, lastRelativeColumn = range.Width; i < lastRelativeColumn; i++)
            {
                yield return range.GetCellRelative(i, rowIndex);
            }
        }
        protected internal override IEnumerable<ICellBase> GetRangeExistingCellForModifyEnumerator(CellRange range)
        {
            // Each call of the lambda builds a new adapter over a new inner enumerator, passing
            // Height - 1 as the row offset.
            return new Enumerable<ICellBase>(() => new BottomRangeSideCellsEnumeratorAdapter(
                   range.GetExistingCellsEnumerable().GetEnumerator(), range.Height - 1, range.TopLeft));
        }
        protected override IEnumerable<Column> GetAffectedColumns(int firstColumnIndex, int lastColumnIndex)
        {
            yield break;
        }
        protected override IEnumerable<Row> GetAffectedRows(int first, int last)
        {
            // Only the row at index last, the range's final row, is reported.
            return new List<Row> { ModelWorksheet.Rows[last] };
        }
        protected override void SetValueForSheet(BorderPropertyModifier<T> modifier, CellIntervalRange intervalRange)
        {
            SetValueForColumnInterval(modifier, intervalRange);
        }
    }
}
