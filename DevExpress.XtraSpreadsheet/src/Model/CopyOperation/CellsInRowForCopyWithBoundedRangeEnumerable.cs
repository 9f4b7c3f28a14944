/*
 * Decides, for copying cells in a row, whether a source cell should be deleted. A cell the base
 * class would delete is kept if it lies inside any of the bounded ranges passed to the
 * constructor. The list of ranges is stored as given and checked on every call.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    public class CellsInRowForCopyWithBoundedRangeEnumerable : CellsInRowForCopyEnumerable {
        IList<IBoundedRange> boundedRanges;
        public CellsInRowForCopyWithBoundedRangeEnumerable(IList<IBoundedRange> boundedRange, CellRange source, CellRange target, Row _sourceRow, Row _targetRow, int _sourceRowIndex, int _targetRowIndex, bool reversedOrder)
            : base(source, target, _sourceRow, _targetRow, _sourceRowIndex, _targetRowIndex, reversedOrder) {
            this.boundedRanges = boundedRange;
        }
        protected override bool ShouldDeleteSourceObject(ICell sourceCell) {
            if (!base.ShouldDeleteSourceObject(sourceCell))
                return false;
            // With an empty list, the result is the same as the base class's decision.
            foreach (IBoundedRange range in boundedRanges) {
                if (range.Range.ContainsCell(sourceCell))
                    return false;
            }
            return true;
        }
    }
}
