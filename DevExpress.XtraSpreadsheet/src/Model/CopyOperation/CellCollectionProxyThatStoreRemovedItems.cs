/*
 * Wraps a ShiftableCellCollection so a row can keep serving reads and inserts while removals of
 * its cells are held back. Initialize must run first, because the wrapped collection is set only
 * there and every forwarding member uses it. Lookups, enumerations, inserts and right shifts go
 * straight to the wrapped collection. Removal calls are split: ClearItemFromCollection either
 * clears at once or queues the index, depending on RemoveItemsFromCollectionMode, while
 * RemoveAtModelIndex always queues. Structural removals and range clear or copy throw
 * InvalidOperationException. The index list comes from the caller, who keeps it and applies the
 * queued indexes later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    #region CellCollectionProxyThatStoreRemovedItems
    /// <summary>
    /// Stands in for a row's cell collection during a copy. Reads and inserts go to the wrapped
    /// collection. Removals are recorded in the shared index list so they can be applied after the
    /// copy.
    /// </summary>
    public class CellCollectionProxyThatStoreRemovedItems : ICellCollection {
        #region Fields
        /// <summary>
        /// The proxy only ever appends to this list and never reads or clears it. Removing the same
        /// index twice therefore leaves a duplicate entry.
        /// </summary>
        readonly List<int> itemsToRemove;
        /// <summary>
        /// Stays null until Initialize runs, so any forwarding member called before that throws
        /// NullReferenceException.
        /// </summary>
        ShiftableCellCollection existing;
        /// <summary>
        /// Fixed at construction. Only RemoveAtModelIndex reads it, to decide whether a removal
        /// history item is written.
        /// </summary>
        bool historyEnabled;
        #endregion
        #region Create
        public CellCollectionProxyThatStoreRemovedItems(List<int> itemsToRemove, bool isHistoryEnabled) {
            this.itemsToRemove = itemsToRemove;
            // It starts in pass-through mode. The store switches it to recording mode only once
            // the proxy is installed in the row.
            RemoveItemsFromCollectionMode = true;
            historyEnabled = isHistoryEnabled;
        }
        #endregion
        /// <summary>
        /// The sense is inverted from the name. True clears through the wrapped collection, and
        /// false records instead. Only ClearItemFromCollection reads it, and RemoveAtModelIndex
        /// queues in either mode.
        /// </summary>
        public bool RemoveItemsFromCollectionMode { get; set; }
        public ICell this[int index] {
            get { return this.existing[index]; }
        }
        public int Count {
            get { return this.existing.Count; }
        }
        public bool IsEmpty {
            get { return this.existing.IsEmpty; }
        }
        public ICell First {
            get { return this.existing.First; }
        }
        public ICell Last {
            get { return this.existing.Last; }
        }
        #region mixed interface
        /// <summary>
        /// Can be called again to point the proxy at another collection. The queued index list is
        /// left untouched, so the caller must clear it between uses.
        /// </summary>
        public void Initialize(ShiftableCellCollection existing) {
            this.existing = existing;
        }
        #endregion
        public IEnumerator<ICell> GetEnumerator() {
            return this.existing.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        /// <summary>
        /// In recording mode the index is only queued, so the wrapped collection is not changed
        /// while it is being walked. In pass-through mode the item is cleared at once.
        /// </summary>
        public void ClearItemFromCollection(int index) {
            // For example, with the flag false, ClearItemFromCollection(5) appends 5 to the list
            // and the cell stays in the wrapped collection. With the flag true, the call goes
            // straight to the wrapped collection and nothing is queued.
            if (!RemoveItemsFromCollectionMode)
                itemsToRemove.Add(index);
            else
                this.existing.ClearItemFromCollection(index);
        }
        /// <summary>
        /// It always queues the index, records history when enabled, and runs the pre-clear step
        /// now. The item itself is removed later.
        /// </summary>
        public void RemoveAtModelIndex(int index) {
            // The cell is read while it is still present, so BeforeClearItem receives the actual
            // cell even though the index is only queued.
            ICell cell = existing.GetItem(index);
            // History is written at the time of this call, not when the queued index is applied
            // later.
            if(historyEnabled)
                existing.CreateAndAddRemoveHistoryItem(index);
            // The index is added before BeforeClearItem runs. If that step throws, the index stays
            // queued anyway.
            itemsToRemove.Add(index);
            existing.BeforeClearItem(index, cell);
        }
        /// <summary>
        /// Direct structural removal is rejected. Only queued removal is supported through this
        /// proxy.
        /// </summary>
        public void RemoveAtCore(int position) {
            // All three structural removals throw in both modes, so no caller can shift or drop
            // cells directly while this proxy stands in for the collection.
            throw new InvalidOperationException("Remove is not expected here");
        }
        public void RemoveAtColumnIndexInternal(int index) {
            throw new InvalidOperationException("Remove is not expected here");
        }
        public void RemoveCellsShiftLeft(int leftColumnIndex, int count) {
            throw new InvalidOperationException("Remove is not expected here");
        }
        public ICell GetCell(int index) {
            return this.existing.GetCell(index);
        }
        public ICell TryGetCell(int columnIndex) {
            return this.existing.TryGetCell(columnIndex);
        }
        /// <summary>
        /// The non-generic interface member reuses the typed lookup, and the ICell comes back typed
        /// as object.
        /// </summary>
        object ICellCollectionBase.TryGetCell(int index) {
            return TryGetCell(index);
        }
        public ICell CreateNewCell(int columnIndex) {
            return this.existing.CreateNewCell(columnIndex);
        }
        public void ForEach(Action<ICell> action) {
            this.existing.ForEach(action);
        }
        public bool Contains(int index) {
            return this.existing.Contains(index);
        }
        public IEnumerable<ICell> GetExistingCells(int leftColumn, int rightColumn, bool reverseOrder) {
            return this.existing.GetExistingCells(leftColumn, rightColumn, reverseOrder);
        }
        public IEnumerable<ICell> GetExistingVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
            return this.existing.GetExistingVisibleCells(leftColumn, rightColumn, reverseOrder);
        }
        public IEnumerable<ICell> GetExistingNonEmptyVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
            return this.existing.GetExistingNonEmptyVisibleCells(leftColumn, rightColumn, reverseOrder);
        }
        public IEnumerator<ICell> GetExistingCellsEnumerator(int leftColumn, int rightColumn, bool reverseOrder) {
            return this.existing.GetExistingCellsEnumerator(leftColumn, rightColumn, reverseOrder);
        }
        public IEnumerator<ICell> GetExistingCellsEnumerator(int leftColumn, int rightColumn) {
            return this.existing.GetExistingCellsEnumerator(leftColumn, rightColumn);
        }
        public IEnumerator<ICell> GetExistingNonEmptyVisibleCellsEnumerator(int leftColumn, int rightColumn, bool reverseOrder) {
            return existing.GetExistingNonEmptyVisibleCellsEnumerator(leftColumn, rightColumn, reverseOrder);
        }
        public IOrderedEnumerator<ICell> GetExistingCellsEnumeratorOrdered(int leftColumn, int rightColumn, bool reverseOrder) {
            return existing.GetExistingCellsEnumeratorOrdered(leftColumn, rightColumn, reverseOrder);
        }
        /// <summary>
        /// Inserts are never deferred. They change the wrapped collection at once, even while
        /// removals are being recorded.
        /// </summary>
        public void InsertInternal(ICell item) {
            existing.InsertInternal(item);
        }
        /// <summary>
        /// The wrapped collection's result is returned as is, so a failed insert shows up only
        /// through this bool.
        /// </summary>
        public bool TryToInsertCell(ICell cell) {
            return existing.TryToInsertCell(cell);
        }
        /// <summary>
        /// The explicit ICellCollectionBase members return the same sequences as their typed
        /// counterparts, exposed through the non-generic interfaces.
        /// </summary>
        System.Collections.IEnumerable ICellCollectionBase.GetExistingVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
            return existing.GetExistingVisibleCells(leftColumn, rightColumn, reverseOrder);
        }
        System.Collections.IEnumerable ICellCollectionBase.GetExistingNonEmptyVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
            return existing.GetExistingNonEmptyVisibleCells(leftColumn, rightColumn, reverseOrder);
        }
        System.Collections.IEnumerator ICellCollectionBase.GetExistingCellsEnumerator(int leftColumn, int rightColumn, bool reverseOrder) {
            return existing.GetExistingCellsEnumerator(leftColumn, rightColumn, reverseOrder);
        }
        /// <summary>
        /// The row and bounds pass through unchanged. Any cell cleared in recording mode is still
        /// present and is still returned here.
        /// </summary>
        public IEnumerable<ICell> GetAllCellsWithFakeCellsAsNullInRow(Row modelRow, int near, int far, bool reversedOrder) {
            return existing.GetAllCellsWithFakeCellsAsNullInRow(modelRow, near, far, reversedOrder);
        }
        public IEnumerator<ICell> GetAllCellsProvideFakeActualBorderEnumerator(int leftColumn, int rightColumn, bool reverseOrder, int rowIndex, IActualBorderInfo baseActualBorder) {
            return this.existing.GetAllCellsProvideFakeActualBorderEnumerator(leftColumn, rightColumn, reverseOrder, rowIndex, baseActualBorder);
        }


        /// <summary>
        /// Cells whose indexes are queued for removal stay visible to this and every other
        /// enumerator until the caller applies the queue.
        /// </summary>
        public IEnumerator<ICell> GetContinuousCellsEnumerator(int nearItemIndex, int farItemIndex, bool reverseOrder, Worksheet sheet, int rowIndex) {
            return this.existing.GetContinuousCellsEnumerator(nearItemIndex, farItemIndex, reverseOrder, sheet, rowIndex);
        }

        public IEnumerator<ICell> GetExistingVisibleAndFakeCellWithRowFormattingEnumerator(Row sheetRow, int leftColumn, int rightColumn) {
            return this.existing.GetExistingVisibleAndFakeCellWithRowFormattingEnumerator(sheetRow, leftColumn, rightColumn);
        }

        public IEnumerator<ICell> GetExistingVisibleAndColumnLayoutVisibleCellsAndTableEnumerator(Row row, int leftColumn, int rightColumn, IEnumerator<IColumnRange> layoutVisibleColumns, IList<ITableBase> tables) {
            return this.existing.GetExistingVisibleAndColumnLayoutVisibleCellsAndTableEnumerator(row, leftColumn, rightColumn, layoutVisibleColumns, tables);
        }

        public IEnumerator<ICell> GetExistingVisibleAndTableCellsEnumerator(Row sheetRow, int leftColumn, int rightColumn, IList<ITableBase> tables) {
            return this.existing.GetExistingVisibleAndTableCellsEnumerator(sheetRow, leftColumn, rightColumn, tables);
        }

        public IEnumerator<ICell> GetExistingAndContinuousCellsEnumerator(int near, int far, Worksheet worksheet, int index) {
            return this.existing.GetExistingAndContinuousCellsEnumerator(near, far, worksheet, index);
        }

        public ICell TryGetFirstCellWith(Func<ICell, bool> condition) {
            return this.existing.TryGetFirstCellWith(condition);
        }

        public ICell TryGetLastCellWith(Func<ICell, bool> condition, int firstColumnIndexWhereCellsNotCanBe, int lastColumnIndexWhereCellsNotCanBe) {
            return this.existing.TryGetLastCellWith(condition, firstColumnIndexWhereCellsNotCanBe, lastColumnIndexWhereCellsNotCanBe);
        }

        /// <summary>
        /// Forwarded without checks, so any ordering the name assumes is up to the wrapped
        /// collection.
        /// </summary>
        public ICell GetCellAssumeSequential(int index) {
            return this.existing.GetCellAssumeSequential(index);
        }

        /// <summary>
        /// Range clear and copy are rejected while this proxy is in place.
        /// </summary>
        public void ClearRange(int leftColumnIndex, int count) {
            // Throws in both modes, so a bulk clear cannot bypass the queued removal path.
            throw new InvalidOperationException("ClearRange");
        }

        /// <summary>
        /// Copying a range into this proxy is rejected in the same way, whatever the source
        /// collection is.
        /// </summary>
        public void CopyRangeFrom(ICellCollection cells, int leftColumnIndex, int width) {
            throw new InvalidOperationException("CopyRangeFrom");
        }

        /// <summary>
        /// Unlike the other range operations, a right shift is forwarded and takes effect at once.
        /// </summary>
        public void InsertCellsShiftRight(int leftColumnIndex, int count) {
            this.existing.InsertCellsShiftRight(leftColumnIndex, count);
        }
    }
    #endregion
}
