using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    public class CompositeCellCollection : ICellCollection {
        /// <summary>
        /// The row's original collection; it is null until Initialize runs, and every delegating
        /// member reads it.
        /// </summary>
        ShiftableCellCollection existing;
        /// <summary>
        /// Holds the cells created through GetCell, keyed by column index; Initialize clears it and
        /// InsertCopiedCellsToTargetRow copies its cells into the original.
        /// </summary>
        ShiftableCollection<ICell> forNewItems;
        /// <summary>
        /// When true, GetCell records each cell it creates as a history item through the original
        /// collection.
        /// </summary>
        readonly bool historyEnabled;
        public CompositeCellCollection(ShiftableCollection<ICell> forNewItems, bool historyEnabled) {
            this.historyEnabled = historyEnabled;
            this.forNewItems = forNewItems;
        }
        public ShiftableCellCollection OriginalCollection { get { return existing; } }
        /// <summary>
        /// Must run before other members are used; it also clears the buffer, so one instance can
        /// be reused row after row without leftover cells.
        /// </summary>
        public void Initialize(ShiftableCellCollection original) {
            this.existing = original;
            ClearCollectionForNewItems();
        }
        void ClearCollectionForNewItems() {
            forNewItems.Clear();
        }

        #region IEnumerable
        public IEnumerator<ICell> GetEnumerator() {
            return existing.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        #endregion
        #region ICellCollection Members

        /// <summary>
        /// Indexed access always throws InvalidOperationException.
        /// </summary>
        public ICell this[int index] {
            get {
                throw new InvalidOperationException();
            }
        }
        #region NonEmptyColumnEnumerable Members
        public int Count { get { return existing.Count; } }
        public bool IsEmpty { get { return existing.IsEmpty; } }
        public ICell First { get { return existing.First; } }
        public ICell Last { get { return existing.Last; } }
        #endregion
        public void ReleaseTemporaryCollection() {
            
        }
        /// <summary>
        /// Looks in the original first, then the buffer, and only then creates a cell. Example: for
        /// column 7 held by neither, it creates a cell, records history if enabled, stores the cell
        /// in the buffer, lets the original run its after-set step, and returns the cell with the
        /// row index applied; a second call for column 7 then finds it in the buffer.
        /// </summary>
        public ICell GetCell(int index) {
            ICell cell = existing.TryGetCell(index);
            if (cell != null)
                return cell;

            ICell value = forNewItems.GetItem(index);
            if (value != null)
                return value;

            // The original creates the cell, but it is stored in the buffer rather than through
            // the original's insert members; it is inserted later in InsertCopiedCellsToTargetRow.
            ICell newCell = existing.CreateNewCell(index);
            if (historyEnabled) {
                existing.CreateAndAddSetItemHistoryItem(index, newCell);
            }
            forNewItems.SetItem(index, newCell);
            existing.AfterSetItem(index, newCell);
            return existing.ApplyRowIndex(newCell);
        }
        /// <summary>
        /// Checks the buffer before the original, the reverse of GetCell's order, and does not
        /// create a cell itself.
        /// </summary>
        public ICell TryGetCell(int columnIndex) {
            ICell value = forNewItems.GetItem(columnIndex);
            if (value != null)
                return value;
            return existing.TryGetCell(columnIndex); 
        }
        object ICellCollectionBase.TryGetCell(int index) {
            return TryGetCell(index); 
        }
        public virtual void RemoveAtModelIndex(int index) {
            throw new InvalidOperationException(); 
        }
        public ICell CreateNewCell(int index) {
            return existing.CreateNewCell(index);
        }
        public void ForEach(Action<ICell> action) {
            throw new InvalidOperationException();
        }
        /// <summary>
        /// True if either the buffer or the original holds a cell for the column.
        /// </summary>
        public bool Contains(int index) {
            bool result = forNewItems.Contains(index);
            if(result)
                return result;
            return existing.Contains(index);
        }
        public IEnumerable<ICell> GetExistingCells(int leftColumn, int rightColumn, bool reverseOrder) {
            return existing.GetExistingCells(leftColumn, rightColumn, reverseOrder);
        }
        public IEnumerable<ICell> GetExistingVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
            throw new InvalidOperationException();
        }
        public IEnumerable<ICell> GetExistingNonEmptyVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
            throw new InvalidOperationException();
        }
        public IEnumerator<ICell> GetExistingCellsEnumerator(int leftColumn, int rightColumn, bool reverseOrder) {
            throw new InvalidOperationException();
        }
        public IEnumerator<ICell> GetExistingCellsEnumerator(int leftColumn, int rightColumn) {
            throw new InvalidOperationException();
        }
        public IEnumerator<ICell> GetExistingNonEmptyVisibleCellsEnumerator(int leftColumn, int rightColumn, bool reverseOrder) {
            throw new InvalidOperationException();
        }
        public IOrderedEnumerator<ICell> GetExistingCellsEnumeratorOrdered(int leftColumn, int rightColumn, bool reverseOrder) {
            throw new InvalidOperationException();
        }
        public void InsertCore(int position, ICell cell) {
            throw new InvalidOperationException();
        }
        public virtual void RemoveAtCore(int position) {
            throw new InvalidOperationException(); 
        }
        public void InsertInternal(ICell item) {
            throw new InvalidOperationException();
        }
        public virtual void RemoveAtColumnIndexInternal(int index) {
            throw new InvalidOperationException(); 
        }
        public bool TryToInsertCellInternal(ICell cell) {
            throw new InvalidOperationException();
        }
        public bool TryToInsertCell(ICell cell) {
            throw new InvalidOperationException(); 
        }
        public void InsertAtInnerIndex(int index, ICell item) {
            throw new InvalidOperationException(); 
        }
        /// <summary>
        /// These non-generic interface versions delegate to the original, while the generic
        /// overloads above throw.
        /// </summary>
        IEnumerable ICellCollectionBase.GetExistingVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
            return existing.GetExistingVisibleCells(leftColumn, rightColumn, reverseOrder);
        }
        IEnumerable ICellCollectionBase.GetExistingNonEmptyVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
            return existing.GetExistingNonEmptyVisibleCells(leftColumn, rightColumn, reverseOrder);
        }
        IEnumerator ICellCollectionBase.GetExistingCellsEnumerator(int leftColumn, int rightColumn, bool reverseOrder) {
            return existing.GetExistingCellsEnumerator(leftColumn, rightColumn, reverseOrder);
        }
        #region NonEmptyColumnEnumerable Members
        public IEnumerable<ICell> GetAllCellsWithFakeCellsAsNullInRow(Row modelRow, int near, int far, bool reversedOrder) {
            return existing.GetAllCellsWithFakeCellsAsNullInRow(modelRow, near, far, reversedOrder);
        }
        public IEnumerator<ICell> GetAllCellsProvideFakeActualBorderEnumerator(int leftColumn, int rightColumn, bool reverseOrder, int rowIndex, IActualBorderInfo baseActualBorder) {
            throw new InvalidOperationException();
        }
        public IEnumerator<ICell> GetContinuousCellsEnumerator(int nearItemIndex, int farItemIndex, bool reverseOrder, Worksheet sheet, int rowIndex) {
            throw new InvalidOperationException();
        }
        public IEnumerator<ICell> GetExistingVisibleAndFakeCellWithRowFormattingEnumerator(Row sheetRow, int leftColumn, int rightColumn) {
            throw new InvalidOperationException();
        }
        public IEnumerator<ICell> GetExistingVisibleAndColumnLayoutVisibleCellsAndTableEnumerator(Row row, int leftColumn, int rightColumn, IEnumerator<IColumnRange> layoutVisibleColumns, IList<ITableBase> tables) {
            throw new InvalidOperationException();
        }
        public IEnumerator<ICell> GetExistingVisibleAndTableCellsEnumerator(Row sheetRow, int leftColumn, int rightColumn, IList<ITableBase> tables) {
            throw new InvalidOperationException();
        }
        public IEnumerator<ICell> GetExistingAndContinuousCellsEnumerator(int near, int far, Worksheet worksheet, int index) {
            throw new InvalidOperationException();
        }
        #endregion
        #endregion NonEmptyColumnEnumerable Members

        public ICell TryGetFirstCellWith(Func<ICell, bool> condition) {
            throw new InvalidOperationException();
        }
        public ICell TryGetLastCellWith(Func<ICell, bool> condition, int firstColumnIndexWhereCellsNotCanBe, int lastColumnIndexWhereCellsNotCanBe) {
            throw new InvalidOperationException();
        }
        public ICell GetCellAssumeSequential(int index) {
            throw new InvalidOperationException();
        }
        public void ClearRange(int leftColumnIndex, int count) {
            throw new InvalidOperationException();
        }
        public void CopyRangeFrom(ICellCollection cells, int leftColumnIndex, int width) {
            throw new InvalidOperationException();
        }
        public void InsertCellsShiftRight(int leftColumnIndex, int count) {
            throw new InvalidOperationException();
        }
        public void RemoveCellsShiftLeft(int leftColumnIndex, int count) {
            throw new InvalidOperationException();
        }
        public void ResetCachedData() {
            throw new InvalidOperationException();
        }
        #region ICellsCollection members for IFullRestoreRange

        /// <summary>
        /// Clearing goes straight to the original; cells in the buffer are left as they are.
        /// </summary>
        public void ClearItemFromCollection(int index) {
            existing.ClearItemFromCollection(index);
        }
        #endregion ICellsCollection members for IFullRestoreRange
        /// <summary>
        /// Runs after the row's original collection has been put back (see
        /// NewCellsInTargetRowStore.End). Buffered cells are read in ascending column order between
        /// the target range's left and right column indexes and inserted one at a time. For
        /// example, target columns 2 to 5 with buffered cells at 5 and 3 inserts column 3, then
        /// column 5. The buffer is not cleared here; the next Initialize clears it.
        /// </summary>
        public void InsertCopiedCellsToTargetRow(CellRange rangeTarget) {
            var ordered = new Enumerable<ICell>(() => forNewItems.GetExistingItemsEnumerator(rangeTarget.LeftColumnIndex, rangeTarget.RightColumnIndex, false));
            foreach (var cell in ordered) {
                existing.InsertInternal(cell);
            }
        }
    }
}
