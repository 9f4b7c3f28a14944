/*
 * Filters an enumeration of existing cells down to those in a range's last column, with each
 * column measured as an offset from the top-left cell.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class RightRangeSideCellsEnumeratorAdapter : RangeSideCellsEnumeratorAdapter
    {
        readonly int lastRelativeColumnIndex;
        public RightRangeSideCellsEnumeratorAdapter(IEnumerator<ICellBase> innerEnumerator, int lastRelativeColumnIndex, CellPosition topLeft) : base(innerEnumerator, topLeft)
        {
            this.lastRelativeColumnIndex = lastRelativeColumnIndex;
        }
        protected override bool ConditionForValidCells(ICellBase current, CellPosition topLeft)
        {
            // Example: with top-left column 2 and lastRelativeColumnIndex 3, only cells in column
            // 5 pass.
            return current.ColumnIndex - topLeft.Column == lastRelativeColumnIndex;
        }
    }
}
