/*
 * Temporarily swaps a source row's cell collection for a proxy that records the column indexes of
 * removed cells, then restores the original collection and clears those cells. Begin must come
 * before End for the same row.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    #region DeletedCellsInSourceRowStore
    public class DeletedCellsInSourceRowStore : ICellsStore {
        #region Fields
        CellCollectionProxyThatStoreRemovedItems proxy;
        /// <summary>
        /// The same list object is passed to the proxy, which adds removed indexes to it. Clearing
        /// it here also resets what the proxy has recorded.
        /// </summary>
        List<int> cellColumnIndexesToDelete;
        ICellCollection originalCollection;
        Row sourceRow;
        #endregion
        #region Create
        public DeletedCellsInSourceRowStore(bool isHistoryEnabled) {
            this.cellColumnIndexesToDelete = new List<int>();
            this.proxy = new CellCollectionProxyThatStoreRemovedItems(cellColumnIndexesToDelete, isHistoryEnabled);
        }
        #endregion
        #region ICellsStore Members
        public void Begin(Row row) {
            this.sourceRow = row;
            ICellCollection collection = this.sourceRow.Cells;
            ShiftableCellCollection sourceCollection = null;

            // A composite collection is unwrapped to its underlying shiftable collection. Any
            // other type is cast directly and throws InvalidCastException if it is not shiftable.
            CompositeCellCollection compositeCells = collection as CompositeCellCollection;
            if (compositeCells != null) {
                sourceCollection = compositeCells.OriginalCollection;
            }
            else {
                sourceCollection = (ShiftableCellCollection)collection;
            }
            proxy.Initialize(sourceCollection);

            cellColumnIndexesToDelete.Clear();
            this.originalCollection = this.sourceRow.ReplaceCellCollection(this.proxy);

            // With removal mode off, the proxy only records indexes while the row is in use.
            proxy.RemoveItemsFromCollectionMode = false;
        }
        public void End(CellRange targetRange) {
            // Removal is switched on before the original collection is restored, and recorded
            // cells are then cleared from that original.
            proxy.RemoveItemsFromCollectionMode = true;
            this.sourceRow.ReplaceCellCollection(this.originalCollection);

            RemoveDeletedCellsFromSourceRow(originalCollection);
        }
        #endregion
        private void RemoveDeletedCellsFromSourceRow(ICellCollection sourceCells) {
            foreach (int index in cellColumnIndexesToDelete)
                sourceCells.ClearItemFromCollection(index);
        }
    }
    #endregion
}
