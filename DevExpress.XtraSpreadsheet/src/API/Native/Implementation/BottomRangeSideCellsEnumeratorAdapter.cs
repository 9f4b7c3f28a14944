/*
 * Filters an enumeration of existing cells down to those in the bottom row of a range, with each
 * row measured as an offset from the range's top-left cell.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class BottomRangeSideCellsEnumeratorAdapter : RangeSideCellsEnumeratorAdapter
    {
        private readonly int lastRelativeRowIndex;

        public BottomRangeSideCellsEnumeratorAdapter(IEnumerator<ICellBase> innerEnumerator, int lastRelativeRowIndex, CellPosition topLeft) : base(innerEnumerator, topLeft)
        {
            this.lastRelativeRowIndex = lastRelativeRowIndex;
        }
        protected override bool ConditionForValidCells(ICellBase current, CellPosition topLeft)
        {
            // Example: with top-left row 5 and lastRelativeRowIndex 2, only cells in row 7 pass.
            return current.RowIndex - topLeft.Row == lastRelativeRowIndex;
        }
    }
}
