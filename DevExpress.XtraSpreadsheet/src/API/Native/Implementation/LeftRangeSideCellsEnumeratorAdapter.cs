/*
 * Filters an enumeration of existing cells down to those whose column equals the range's top-left
 * column, that is, the range's left edge.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class LeftRangeSideCellsEnumeratorAdapter : RangeSideCellsEnumeratorAdapter
    {
        public LeftRangeSideCellsEnumeratorAdapter(IEnumerator<ICellBase> innerEnumerator, CellPosition topLeft) : base(innerEnumerator, topLeft)
        {
        }
        protected override bool ConditionForValidCells(ICellBase current, CellPosition topLeft)
        {
            return current.ColumnIndex == topLeft.Column;
        }
    }

}
