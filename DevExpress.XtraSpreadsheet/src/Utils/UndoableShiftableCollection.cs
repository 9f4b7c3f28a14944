/*
 * Wraps a ShiftableCollection so that item changes and shifts can be recorded as undoable entries
 * in the document model's history. SetItem, ClearItem, ShiftDown and ShiftUp check
 * documentModel.IsNormalHistory: when it is true they create an entry, add it to History and
 * execute it; otherwise they change the inner collection directly. The set, remove and shift-down
 * entries call back into SetItemFromHistory, ClearItemCore, ShiftDownCore and ShiftUpCore on redo
 * and undo. Reads, enumeration, ClearRange, CopyRangeFrom and Clear go straight to the inner
 * collection with no history. Derived classes can hook AfterSetItem and BeforeClearItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Utils {
	public class UndoableShiftableCollection<T> : IShiftableCollection<T>, IShiftableCollectionHistoryRouter<T> 
		where T : IIndexedObject {
		DocumentModel documentModel;
		/// <summary>
		/// Holds the items themselves; this wrapper keeps no items of its own.
		/// </summary>
		ShiftableCollection<T> innerCollection;

		public UndoableShiftableCollection(DocumentModel documentModel) {
			this.documentModel = documentModel;
			this.innerCollection = new ShiftableCollection<T>();
		}

		/// <summary>
		/// defaultLeafSize is passed to the inner collection, while the other constructor leaves
		/// that collection's own default in place.
		/// </summary>
		public UndoableShiftableCollection(DocumentModel documentModel, int defaultLeafSize) {
			this.documentModel = documentModel;
			this.innerCollection = new ShiftableCollection<T>(defaultLeafSize);
		}

		public int Count { get { return this.innerCollection.Count; } }
		public T First { get { return this.innerCollection.First; } }
		public T Last { get { return this.innerCollection.Last; } }
		public bool IsEmpty { get { return this.innerCollection.IsEmpty; } }
		public ShiftableCollectionLeafs<T> Leafs { get { return this.innerCollection.Leafs; } }
		protected ShiftableCollection<T> InnerCollection { get { return this.innerCollection; } }
		public virtual T this[int index] {
			get {
				return this.innerCollection[index];
			}
			// The setter writes to the inner collection directly, so it adds no history entry and
			// does not call AfterSetItem.
			set {
				this.innerCollection[index] = value;
			}
		}

		/// <summary>
		/// Outside normal history, operations go straight to the inner collection and no undo
		/// entries are added.
		/// </summary>
		IShiftableCollectionHistoryRouter<T> GetHistoryRouter() {
			if(documentModel.IsNormalHistory)
				return this;
			else
				return this.innerCollection;
		}
		/// <summary>
		/// Under normal history, the change is recorded as an undo item and then executed.
		/// Otherwise it is applied directly and AfterSetItem still runs.
		/// </summary>
		public void SetItem(int index, T item) {
			if(documentModel.IsNormalHistory)
				((IShiftableCollectionHistoryRouter<T>)this).SetItem(index, item);
			else
				SetItemFromHistory(index, item);
		}
		/// <summary>
		/// This is the path used by undo and redo, so overrides of AfterSetItem run on every
		/// replay.
		/// </summary>
		public virtual void SetItemFromHistory(int index, T item) {
			this.innerCollection.SetItem(index, item);
			// Runs after the inner collection has been updated with the item.
			AfterSetItem(index, item);
		}
		public virtual void AfterSetItem(int index, T item) {
		}

		/// <summary>
		/// Writes without history and without calling AfterSetItem.
		/// </summary>
		public void SetItemCore(int index, T item) {
			this.innerCollection.SetItem(index, item);
		}

		public void ClearItem(int index) {
			// Outside normal history, the item at index is read first and handed to ClearItemCore,
			// so BeforeClearItem receives it just as on redo of a remove entry. Here it may be
			// default(T) for an empty slot, because this path runs no null check.
			if(documentModel.IsNormalHistory)
				((IShiftableCollectionHistoryRouter<T>)this).ClearItem(index);
			else
				ClearItemCore(index, GetItem(index));
		}
		public void ClearItemCore(int index, T item) {
			// BeforeClearItem is called while the slot still holds the item.
			BeforeClearItem(index, item);
			this.innerCollection.ClearItem(index);
		}

		public virtual void BeforeClearItem(int index, T item) {
		}
		public void ClearItemFromCollection(int index) {
			// Removes without history and without calling BeforeClearItem.
			this.innerCollection.ClearItem(index);
		}

		public HistoryItem CreateAndAddSetItemHistoryItem(int index, T item) {
			ShiftableCollectionSetItemHistoryItem<T> historyItem = new ShiftableCollectionSetItemHistoryItem<T>(documentModel, item, index, this);
			// The entry is added here but not executed, so a caller that needs the change applied
			// must call Execute, as the router SetItem does.
			this.documentModel.History.Add(historyItem);
			return historyItem;
		}
		/// <summary>
		/// The current item is captured before removal so undo can restore it. The remove history
		/// item rejects a null item.
		/// </summary>
		public HistoryItem CreateAndAddRemoveHistoryItem(int index) {
			ShiftableCollectionRemoveHistoryItem<T> historyItem = new ShiftableCollectionRemoveHistoryItem<T>(documentModel, GetItem(index), index, this);
			this.documentModel.History.Add(historyItem);
			return historyItem;
		}

		#region IShiftableCollectionHistoryRouter<Item> Members

		/// <summary>
		/// The item is added to history before Execute, so the entry exists even if execution
		/// throws.
		/// </summary>
		void IShiftableCollectionHistoryRouter<T>.SetItem(int index, T item) {
			HistoryItem historyItem = CreateAndAddSetItemHistoryItem(index, item);
			historyItem.Execute();
		}

		void IShiftableCollectionHistoryRouter<T>.ClearItem(int index) {
			// Executing the entry clears the slot through ClearItemCore, so BeforeClearItem also
			// runs under normal history.
			HistoryItem historyItem = CreateAndAddRemoveHistoryItem(index);
			historyItem.Execute();
		}

		#endregion

		void IShiftableCollectionHistoryRouter<T>.ShiftDown(int startIndex, int count) {
			// Executing the entry runs ShiftDownCore on this wrapper, and the entry keeps only
			// startIndex and count.
			ShiftableCollectionShiftDownHistoryItem<T> historyItem = new ShiftableCollectionShiftDownHistoryItem<T>(documentModel, startIndex, count, this);
			this.documentModel.History.Add(historyItem);
			historyItem.Execute();
		}
		void IShiftableCollectionHistoryRouter<T>.ShiftUp(int startIndex, int count) {
			ShiftableCollectionShiftUpHistoryItem<T> historyItem = new ShiftableCollectionShiftUpHistoryItem<T>(documentModel, startIndex, count, this);
			this.documentModel.History.Add(historyItem);
			historyItem.Execute();
		}

		public void Clear() {
			// Empties the inner collection with no history entry and no BeforeClearItem calls, so
			// the clear is not undoable.
			this.innerCollection.Clear();
		}
		public T GetItem(int modelItemIndex) {
			return this.innerCollection.GetItem(modelItemIndex);
		}

		/// <summary>
		/// This bypasses history. The created item is not undone.
		/// </summary>
		public T GetItemOrCreateWithoutHistory(int modelItemIndex, Func<int, T> createItem) {
			return this.innerCollection.GetItemOrCreate(modelItemIndex, createItem);
		}

		public bool Contains(T item) {
			return this.innerCollection.Contains(item);
		}

		public bool Contains(int index) {
			return this.innerCollection.Contains(index);
		}

		public void CopyTo(T[] array, int arrayIndex) {
			this.innerCollection.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Items created through this enumerator go through SetItem and are recorded in history.
		/// </summary>
		public IEnumerator<T> GetAllItemsEnumerator(int startIndex, int endIndex, Func<int, T> createItem) {
			// The enumerator receives this wrapper rather than the inner collection, so the items
			// it creates pass through SetItem here and follow IsNormalHistory.
			return new ShiftableCollectionAllItemsCreateEnumerator<T>(this, createItem, startIndex, endIndex);
		}
		public IEnumerable<T> GetExistingItems(int startIndex, int endIndex) {
			return this.innerCollection.GetExistingItems(startIndex, endIndex);
		}
		public IEnumerable<T> GetExistingItems(int startIndex, int endIndex, bool reverse, Predicate<T> filter) {
			return this.innerCollection.GetExistingItems(startIndex, endIndex, reverse, filter);
		}
		public IEnumerator<T> GetExistingItemsEnumerator() {
			return this.innerCollection.GetExistingItemsEnumerator();
		}
		public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex) {
			return this.innerCollection.GetExistingItemsEnumerator(startIndex, endIndex);
		}
		public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex, bool reverse) {
			return this.innerCollection.GetExistingItemsEnumerator(startIndex, endIndex, reverse);
		}

		public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex, bool reverse, Predicate<T> filter) {
			return this.innerCollection.GetExistingItemsEnumerator(startIndex, endIndex, reverse, filter);
		}
		#region Inherited Implementation
		public IEnumerator<T> GetEnumerator() {
			return this.innerCollection.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		public IEnumerable<T> GetAllItems(int startIndex, int endIndex, bool reverse) {
			return this.innerCollection.GetAllItems(startIndex, endIndex, reverse);
		}
		public IEnumerator<T> GetAllItemsEnumerator(int startIndex, int endIndex, bool reverse) {
			return this.innerCollection.GetAllItemsEnumerator(startIndex, endIndex, reverse);
		}
		public int IndexOf(T item) {
			return this.innerCollection.IndexOf(item);
		}
		public void ShiftDown(int modelItemIndex, int count) {
			// Under normal history this calls the router ShiftDown above. Otherwise the inner
			// collection, acting as the router, applies the shift.
			GetHistoryRouter().ShiftDown(modelItemIndex, count);
		}

		public void ShiftDownCore(int modelItemIndex, int count) {
			// Called by the shift-down entry on redo, and it applies the shift with no history.
			this.innerCollection.ShiftDown(modelItemIndex, count);
		}

		public void ShiftUp(int index, int count) {
			GetHistoryRouter().ShiftUp(index, count);
		}

		public void ShiftUpCore(int index, int count) {
			// Called by the shift-down entry on undo, with the same start and count as the
			// original shift down.
			this.innerCollection.ShiftUp(index, count);
		}
		public void ForEach(Action<T> action) {
			this.innerCollection.ForEach(action);
		}
		public int LookUpLeafBinarySearch(int startIndex) {
			return this.innerCollection.LookUpLeafBinarySearch(startIndex);
		}
		public void ClearRange(int startIndex, int count) {
			// Clears the range with no history entry and no BeforeClearItem calls.
			this.innerCollection.ClearRange(startIndex, count);
		}
		public void CopyRangeFrom(ShiftableCollectionLeaf<T> otherLeaf, int index, int count) {
			// Copies into the inner collection directly, so nothing is recorded in history.
			this.innerCollection.CopyRangeFrom(otherLeaf, index, count);
		}
		public void CopyRangeFrom(IShiftableCollection<T> collection, int index, int count) {
			this.innerCollection.CopyRangeFrom(collection, index, count);
		}
		protected internal virtual void SerializeItem(IHistoryWriter writer, T item) {
			// Writes only the writer's id for the item, not its contents, and the history entries
			// register and write the item itself through Register and WriteObjects.
			writer.Write(writer.GetObjectId(item));
		}
		protected internal virtual T DeserializeItem(IHistoryReader reader) {
			// Reads nothing from reader and returns default(T).
			return default(T);
		}
		#endregion
	}
}
