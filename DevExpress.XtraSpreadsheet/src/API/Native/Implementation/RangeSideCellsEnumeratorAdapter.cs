/*
 * Wraps a cell enumerator and skips the cells that a subclass's side test rejects, so that only
 * cells on one edge of a range are seen. The top-left position is stored once and passed to each
 * test. Current, Dispose and Reset go straight to the inner enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public abstract class RangeSideCellsEnumeratorAdapter : IEnumerator<ICellBase> {
        readonly IEnumerator<ICellBase> innerEnumerator;
        readonly CellPosition topLeft;        
        protected RangeSideCellsEnumeratorAdapter(IEnumerator<ICellBase> innerEnumerator, CellPosition topLeft) {
            this.innerEnumerator = innerEnumerator;
            this.topLeft = topLeft;
        }
        protected abstract bool ConditionForValidCells(ICellBase current, CellPosition topLeft);
        public ICellBase Current { get { return innerEnumerator.Current; } }
        public void Dispose() {
            innerEnumerator.Dispose();
        }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() {
            var result = innerEnumerator.MoveNext();
            // Skipping stops at the end of the inner sequence or at a null Current, so MoveNext
            // can return true with a null Current, which is not tested.
            while (result && Current != null && !ConditionForValidCells(Current, topLeft))
                result = innerEnumerator.MoveNext();
            return result;
        }
        public void Reset() {
            innerEnumerator.Reset();
        }
    }
}
