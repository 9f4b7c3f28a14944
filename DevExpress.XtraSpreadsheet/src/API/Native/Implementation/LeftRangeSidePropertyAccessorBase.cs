/*
 * Chooses the cells, columns and rows that a border property touches when only the left side of a
 * range changes. Every position down the first column is yielded for modification, while existing
 * cells are filtered through the left-side adapter. Only the first column of the sheet interval is
 * reported as affected, and no rows are reported.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public abstract class LeftRangeSidePropertyAccessorBase<T> : RangeBordersPropertyAccessor<T> {
        protected LeftRangeSidePropertyAccessorBase(CellRangeBase range) : base(range) {
        }
        /// <summary>
        /// Both offsets are fixed at zero, pinning the walk to the range's first column, starting
        /// at its first row.
        /// </summary>
        int RelativeColumnIndex { get { return 0; } }
        int RelativeFirstRelativeRow { get { return 0; } }
        protected internal override IEnumerable<ICellBase> GetRangeCellForModifyEnumerator(CellRange range) {
            // For a range of height 3, the loop yields relative cells (0,0), (0,1) and (0,2).
            for (int lastRelativeRow = range.Height, row = RelativeFirstRelativeRow; row < lastRelativeRow; row++) {
                yield return range.GetCellRelative(RelativeColumnIndex, row);
            }
        }
        protected internal override IEnumerable<ICellBase> GetRangeExistingCellForModifyEnumerator(CellRange range) {
            // Each call of the lambda builds a new adapter over a new inner enumerator, keeping
            // only cells in the top-left column.
            return new Enumerable<ICellBase>(() => new LeftRangeSideCellsEnumeratorAdapter(range.GetExistingCellsEnumerator(false), range.TopLeft));
        }
        protected override IEnumerable<Column> GetAffectedColumns(int firstColumnIndex, int lastColumnIndex) {
            // firstColumnIndex is passed as both bounds, so only the leftmost column is returned.
            return ModelWorksheet.Columns.GetColumnRangesEnsureExist(firstColumnIndex, firstColumnIndex);
        }
        protected override IEnumerable<Row> GetAffectedRows(int first, int last) {
            yield break;
        }
        protected override void SetValueForSheet(BorderPropertyModifier<T> modifier, CellIntervalRange intervalRange) {
            SetValueForColumnInterval(modifier, intervalRange);
        }
    }
}
