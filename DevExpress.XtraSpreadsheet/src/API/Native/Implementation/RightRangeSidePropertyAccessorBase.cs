/*
 * Chooses the cells, columns and rows that a border property touches when only the right side of a
 * range changes. Every position down the last column is yielded for modification, while existing
 * cells are filtered through the right-side adapter. Only the last column of the sheet interval is
 * reported as affected, and no rows are reported.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public abstract class RightRangeSidePropertyAccessorBase<T> : RangeBordersPropertyAccessor<T>
    {
        protected RightRangeSidePropertyAccessorBase(CellRangeBase range) : base(range) { }
        protected internal override IEnumerable<ICellBase> GetRangeCellForModifyEnumerator(CellRange range)
        {
            // For a range of width 4 and height 2, columnIndex is 3, so the loop yields relative
            // cells (3,0) and (3,1).
            int columnIndex = range.Width - 1;
            for (int i=0, lastRelativeRow = range.Height; i < lastRelativeRow; i++)
            {
                yield return range.GetCellRelative(columnIndex, i);
            }
        }
        protected internal override IEnumerable<ICellBase> GetRangeExistingCellForModifyEnumerator(CellRange range)
        {
            // Each call of the lambda builds a new adapter over a new inner enumerator, passing
            // Width - 1 as the column offset.
            return new Enumerable<ICellBase>(() => new RightRangeSideCellsEnumeratorAdapter(
                   range.GetExistingCellsEnumerable().GetEnumerator(), range.Width - 1, range.TopLeft));
        }
        protected override IEnumerable<Column> GetAffectedColumns(int firstColumnIndex, int lastColumnIndex)
        {
            // lastColumnIndex is passed as both bounds, so only the rightmost column is returned.
            return ModelWorksheet.Columns.GetColumnRangesEnsureExist(lastColumnIndex, lastColumnIndex);
        }
        protected override IEnumerable<Row> GetAffectedRows(int first, int last)
        {
            yield break;
        }
        protected override void SetValueForSheet(BorderPropertyModifier<T> modifier, CellIntervalRange intervalRange)
        {
            SetValueForColumnInterval(modifier, intervalRange);
        }
        
    }
}
