/*
 * Filters an enumeration of existing cells down to those whose row equals the range's top-left
 * row, that is, the range's top edge.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class TopRangeSideCellsEnumeratorAdapter : RangeSideCellsEnumeratorAdapter
    {
        public TopRangeSideCellsEnumeratorAdapter(IEnumerator<ICellBase> innerEnumerator, CellPosition topLeft) : base(innerEnumerator, topLeft)
        {
        }
        protected override bool ConditionForValidCells(ICellBase current, CellPosition topLeft)
        {
            return current.RowIndex == topLeft.Row;
        }
    }
}
