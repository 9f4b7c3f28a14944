/*
 * Presents a worksheet's row collection together with a side collection of rows created during a
 * copy operation. Nearly every member forwards to the existing collection, but lookups by index
 * also check the side collection. GetRow creates a missing row, optionally records history for it,
 * and stores it in the side collection. InsertCreatedRowsToTargetCollection later writes those
 * rows into the existing collection. ReleaseTemporaryCollection should come last, because
 * TryGetRow, Contains, GetRow and the insert step all read the side collection. Two proxy classes
 * adapt plain enumerators to ordered enumerators, taking each item's position from the item
 * itself.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Utils;
using System.Collections;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class CompositeRowCollection : IRowCollection, ISupportsResetState {
		/// <summary>
		/// Backing collection that receives every forwarded call and, in the end, the created rows.
		/// </summary>
		ShiftableRowCollection existing;
		/// <summary>
		/// Rows created by GetRow, keyed by row index, kept apart from the existing collection
		/// until they are inserted.
		/// </summary>
		ShiftableCollectionIndexedAccess<Row> collectionForNewItems;
		/// <summary>
		/// When true, GetRow records a history item for each row it creates.
		/// </summary>
		bool historyEnabled;
		public CompositeRowCollection(ShiftableRowCollection existing, ShiftableCollectionIndexedAccess<Row> collectionForNewItems, bool historyEnabled) {
			this.historyEnabled = historyEnabled;
			this.existing = existing;
			this.collectionForNewItems = collectionForNewItems;
		}
		public IRowCollection OriginalRowCollection {
			get {
				return existing;
			}
		}
		public IEnumerator<Row> GetEnumerator() {
			return existing.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		public IEnumerable<Row> GetExistingRows() {
			return existing.GetExistingRows();
		}
		public IEnumerable<Row> GetExistingRows(int topRow, int bottomRow, bool reverseOrder) {
			return existing.GetExistingRows(topRow, bottomRow, reverseOrder);
		}
		public IEnumerator<Row> GetExistingRowsEnumerator(int topRow, int bottomRow) {
			return existing.GetExistingRowsEnumerator(topRow, bottomRow);
		}
		public IEnumerator<Row> GetExistingRowsEnumerator(int topRow, int bottomRow, bool reverseOrder) {
			return existing.GetExistingRowsEnumerator(topRow, bottomRow, reverseOrder);
		}
		public IEnumerator<Row> GetExistingVisibleRowsEnumerator(int topRow, int bottomRow, bool reverseOrder, Predicate<Row> filter) {
			return existing.GetExistingVisibleRowsEnumerator(topRow, bottomRow, reverseOrder, filter);
		}
		public void RemoveRange(int from, int count) {
			existing.RemoveRange(from, count);
		}
		public IEnumerator<Row> GetExistingRowsEnumerator(int topRow, int bottomRow, bool reverseOrder, Predicate<Row> filter) {
			return existing.GetExistingRowsEnumerator(topRow, bottomRow, reverseOrder, filter);
		}
		public IEnumerable<Row> GetExistingVisibleRows(int topRow, int bottomRow, bool reverseOrder) {
			return existing.GetExistingVisibleRows(topRow, bottomRow, reverseOrder);
		}
		public IEnumerator<Row> GetExistingVisibleRowsEnumerator(int topRow, int bottomRow, bool reverseOrder) {
			return existing.GetExistingVisibleRowsEnumerator(topRow, bottomRow, reverseOrder);
		}
		IEnumerable IRowCollectionBase.GetExistingRows(int topRow, int bottomRow, bool reverseOrder) {
			return GetExistingRows(topRow, bottomRow, reverseOrder);
		}
		IEnumerator IRowCollectionBase.GetExistingRowsEnumerator(int topRow, int bottomRow) {
			return GetExistingRowsEnumerator(topRow, bottomRow);
		}
		IEnumerator IRowCollectionBase.GetExistingRowsEnumerator(int topRow, int bottomRow, bool reverseOrder) {
			return GetExistingRowsEnumerator(topRow, bottomRow, reverseOrder);
		}
		IEnumerable IRowCollectionBase.GetExistingVisibleRows(int topRow, int bottomRow, bool reverseOrder) {
			return GetExistingVisibleRows(topRow, bottomRow, reverseOrder);
		}
		/// <summary>
		/// Checks the side collection before the existing one, so a row created during the
		/// operation wins for the same index; unlike GetRow, it never creates a row.
		/// </summary>
		public Row TryGetRow(int index) {
			Row newItem = collectionForNewItems.GetItem(index);
			if (newItem != null)
				return newItem;
			return existing.TryGetRow(index);
		}
		public Row this[int index] { get { return GetRow(index); } }
		public Row First { get { return existing.First; } }
		public Row Last { get { return existing.Last; } }
		/// <summary>
		/// Counts only rows in the existing collection; rows still held in the side collection are
		/// not included.
		/// </summary>
		public int Count { get { return existing.Count; } }
		public bool IsEmpty { get { return existing.IsEmpty; } }
		public IRowsVisibility RowsVisibility { get { return existing.RowsVisibility; } }
		public bool Contains(int index) {
			bool containsNewItems = collectionForNewItems.Contains(index);
			if (containsNewItems)
				return true;
			return existing.Contains(index);
		}
		public bool Contains(Row item) {
			bool containsNewItems = collectionForNewItems.Contains(item);
			if (containsNewItems)
				return true;
			return existing.Contains(item);
		}
		/// <summary>
		/// Per-row iteration is not supported on the composite and always throws.
		/// </summary>
		public void ForEach(Action<Row> action) {
			throw new InvalidOperationException();
		}
		/// <summary>
		/// Looks in the existing collection first, then the side collection, and creates a row only
		/// if both miss. For example, the first call with index 5 on a sheet without row 5 creates
		/// it and stores it in the side collection; a second call with 5 returns that same row from
		/// the side collection instead of creating another.
		/// </summary>
		public Row GetRow(int index) {
			Row row = existing.TryGetRow(index);
			if (row != null)
				return row;
			Row newRow = collectionForNewItems.GetItem(index);
			if (newRow != null)
				return newRow;
			newRow = existing.CreateItem(index);
			// History is recorded against the existing collection even though the row itself goes
			// into the side collection for now.
			if(historyEnabled)
				existing.CreateAndAddSetItemHistoryItem(index, newRow); 
			collectionForNewItems.SetItem(index, newRow);
			return newRow;
		}
		public Row GetRowWithoutHistory(int targetRowIndex) {
			return existing.GetRowWithoutHistory(targetRowIndex);
		}
		IRowBase IRowCollectionBase.TryGetRow(int index) {
			return TryGetRow(index);
		}
		public int LastRowIndex { 
			get { return existing.LastRowIndex; } 
		}
		public void Clear() {
			existing.Clear();
		}
		public IEnumerable<Row> GetOrCreateAllRows(int topRow, int bottomRow) {
			return existing.GetOrCreateAllRows(topRow, bottomRow);
		}
		public IEnumerable<Row> GetAllRows(int topRow, int bottomRow) {
			return existing.GetAllRows(topRow, bottomRow);
		}
		public IEnumerator<Row> GetAllVisibleRowsEnumerator(int startIndex, int endIndex, bool value) {
			return existing.GetAllVisibleRowsEnumerator(startIndex, endIndex, value);
		}
		public IEnumerable<Row> GetAllRowsWithFake(int topRowIndex, int bottomRow, bool value) {
			return existing.GetAllRowsWithFake(topRowIndex, bottomRow, value);
		}
		public Row GetRowForReading(int rowIndex) {
			return existing.GetRowForReading(rowIndex);
		}
		public List<Row> GetRowsForReading(int topIndex, int bottomIndex) {
			return existing.GetRowsForReading(topIndex, bottomIndex);
		}
		public void Remove(int index) {
			existing.Remove(index);
		}
		public void InsertRowsShiftDown(int rowIndex, int count) {
			existing.InsertRowsShiftDown(rowIndex, count);
		}
		public void CheckForEmptyRows(int startIndex, int endIndex) {
			existing.CheckForEmptyRows(startIndex, endIndex);
		}
		/// <summary>
		/// Writes the created rows whose indexes fall between the target range's top and bottom
		/// rows, inclusive, into the existing collection; created rows outside that span are not
		/// moved.
		/// </summary>
		public void InsertCreatedRowsToTargetCollection(CellRange rangeTarget) {
			if (collectionForNewItems.IsEmpty)
				return;
			int topRolIndex = rangeTarget.TopRowIndex;
			int bottomRowIndex = rangeTarget.BottomRowIndex;
			// The delegate builds the enumerator only when the foreach starts, so the span is read
			// from the side collection as it stands at that point.
			Enumerable<Row> enumerable = new Enumerable<Row>(
				delegate {
					return collectionForNewItems.GetExistingItemsEnumerator(topRolIndex, bottomRowIndex, false);
				});
			// Each row goes in at its own Index, in ascending order.
			foreach (Row row in enumerable)
				existing.SetItemFromHistory(row.Index, row);
		}
		/// <summary>
		/// Drops the side collection; call this only after the created rows have been inserted,
		/// since the lookups above read it.
		/// </summary>
		public void ReleaseTemporaryCollection() {
			collectionForNewItems = null;
		}
		void ISupportsResetState.Reset() {
			((ISupportsResetState)existing).Reset();
		}
		/// <summary>
		/// Reset and default-state checks go to the existing collection; the cast requires it to
		/// implement ISupportsResetState, or it throws InvalidCastException.
		/// </summary>
		bool ISupportsResetState.IsDefaultState() {
			return ((ISupportsResetState)existing).IsDefaultState();
		}
	}
	/// <summary>
	/// Lets a plain enumerator be used where an ordered, shiftable enumerator is needed. MoveNext,
	/// Reset and Current go to the wrapped enumerator. Insert and delete notifications are ignored,
	/// so the position is never adjusted for changes made while enumerating. Dispose does nothing
	/// and does not dispose the wrapped enumerator.
	/// </summary>
	public class EnumeratorToOrderedEnumeratorProxy<T> : IOrderedEnumerator<T>, IShiftableEnumerator where T : IIndexedObject {
		IEnumerator<T> inner;
		bool isReversedOrder;
		public EnumeratorToOrderedEnumeratorProxy(IEnumerator<T> existingEnumerator, bool isReversedOrder) {
			this.inner = existingEnumerator;
			this.isReversedOrder = isReversedOrder;
		}
		public void Dispose() {
		}
		public bool MoveNext() {
			return inner.MoveNext();
		}
		public void Reset() {
			inner.Reset();
		}
		public T Current { get { return inner.Current; } }
		object IEnumerator.Current {
			get { return Current; }
		}
		public void OnObjectInserted(int insertedItemValueOrder) {
		}
		public void OnObjectDeleted(int deletedItemValueOrder) {
		}
		/// <summary>
		/// Takes the order value from the current item's Index, so it is only valid after MoveNext
		/// has returned true.
		/// </summary>
		public int CurrentValueOrder { get { return Current.Index; } } 
		public bool IsReverseOrder { get { return isReversedOrder; } }
	}
	/// <summary>
	/// Same adapter for items that implement IIndexedObjectColumns; it differs only in where the
	/// order value comes from.
	/// </summary>
	public class EnumeratorToOrderedEnumeratorProxyColumns<T> : IOrderedEnumerator<T>, IShiftableEnumerator where T : IIndexedObjectColumns {
		IEnumerator<T> inner;
		bool isReversedOrder;
		public EnumeratorToOrderedEnumeratorProxyColumns(IEnumerator<T> existingEnumerator, bool isReversedOrder) {
			this.inner = existingEnumerator;
			this.isReversedOrder = isReversedOrder;
		}
		public void Dispose() {
		}
		public bool MoveNext() {
			return inner.MoveNext();
		}
		public void Reset() {
			inner.Reset();
		}
		public T Current { get { return inner.Current; } }
		object IEnumerator.Current {
			get { return Current; }
		}
		public void OnObjectInserted(int insertedItemValueOrder) {
		}
		public void OnObjectDeleted(int deletedItemValueOrder) {
		}
		/// <summary>
		/// The order value here is the current item's RowIndex.
		/// </summary>
		public int CurrentValueOrder { get { return Current.RowIndex; } }
		public bool IsReverseOrder { get { return isReversedOrder; } }
	}
}
