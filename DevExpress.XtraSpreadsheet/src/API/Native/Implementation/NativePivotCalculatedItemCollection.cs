/*
 * Exposes, as a live list, the pivot cache's calculated items whose first pivot-area reference
 * points at the parent field. The constructor fills the list from the model, then subscribes to
 * the model collection's add, insert, remove, clear and add-range events so that the handlers keep
 * the list in step. Each wrapper's ItemIndex holds its position in the model collection, and the
 * handlers keep the list ordered by that index. Public mutators only run model commands; the list
 * itself changes only through the event handlers. Invalidating the collection invalidates every
 * wrapper and detaches the handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using PivotItem = DevExpress.Spreadsheet.PivotItem;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativePivotCalculatedItemCollection
	internal class NativePivotCalculatedItemCollection : NativeObjectBase, PivotCalculatedItemCollection {
		/// <summary>
		/// Holds wrappers for this field only, in ascending ItemIndex order, which OnRemoveAt and
		/// OnInsert rely on when they stop early.
		/// </summary>
		readonly List<NativePivotItem> innerList;
		readonly NativePivotField parentPivotField;
		public NativePivotCalculatedItemCollection(NativePivotField parentPivotField) {
			Guard.ArgumentNotNull(parentPivotField, "parentPivotField");
			this.innerList = new List<NativePivotItem>();
			this.parentPivotField = parentPivotField;
			Populate();
			SubscribeEvents();
		}
		public int Count {
			get { CheckValid(); return innerList.Count; }
		}
		public PivotItem this[int index] {
			get { CheckValid(); return innerList[index]; }
		}
		/// <summary>
		/// Belongs to the whole pivot cache, so it also holds calculated items of other fields;
		/// those are filtered out by RegisterItem.
		/// </summary>
		protected internal PivotCacheCalculatedItemCollection ModelCollection { get { return parentPivotField.ModelPivotTable.Cache.CalculatedItems; } }
		protected internal NativePivotField Parent { get { return parentPivotField; } }
		/// <summary>
		/// Passes each item's model position, so ItemIndex starts out equal to the index in the
		/// model collection.
		/// </summary>
		void Populate() {
			PivotCacheCalculatedItemCollection modelCollection = ModelCollection;
			for (int i = 0; i < modelCollection.Count; i++)
				RegisterItem(modelCollection[i], i);
		}
		/// <summary>
		/// Keeps an item only when the field of its first reference equals the parent field's
		/// index; other items are ignored but still count toward model positions.
		/// </summary>
		void RegisterItem(PivotCacheCalculatedItem item, int modelCollectionIndex) {
			long? itemField = item.PivotArea.References[0].Field;
			long parentFieldIndex = Parent.FieldIndex;
			if (itemField == parentFieldIndex && itemField != null)
				innerList.Add(CreateNativeObject(item, modelCollectionIndex));
		}
		/// <summary>
		/// Picks the field's model item through the first shared-item index of the first reference
		/// and records the model position so that removal commands can address it.
		/// </summary>
		NativePivotItem CreateNativeObject(PivotCacheCalculatedItem item, int modelCollectionIndex) {
			int sharedItemIndex = (int)item.PivotArea.References[0].SharedItemsIndex[0];
			NativePivotItem result = new NativePivotItem(Parent.ModelItem.Items[sharedItemIndex], Parent);
			result.ItemIndex = modelCollectionIndex;
			return result;
		}
		/// <summary>
		/// Invalidation cascades: every wrapper becomes unusable and the model events stop updating
		/// this list.
		/// </summary>
		protected override void SetIsValid(bool value) {
			base.SetIsValid(value);
			if (!value) {
				InvalidateItems();
				UnsubscribeEvents();
			}
		}
		void InvalidateItems() {
			int count = innerList.Count;
			for (int i = 0; i < count; i++)
				innerList[i].IsValid = false;
		}
		void SubscribeEvents() {
			ModelCollection.OnAdd += OnAdd;
			ModelCollection.OnRemoveAt += OnRemoveAt;
			ModelCollection.OnInsert += OnInsert;
			ModelCollection.OnClear += OnClear;
			ModelCollection.OnAddRange += OnAddRange;
		}
		void UnsubscribeEvents() {
			ModelCollection.OnAdd -= OnAdd;
			ModelCollection.OnRemoveAt -= OnRemoveAt;
			ModelCollection.OnInsert -= OnInsert;
			ModelCollection.OnClear -= OnClear;
			ModelCollection.OnAddRange -= OnAddRange;
		}
		/// <summary>
		/// The new item's index is the model collection's Count at the moment the event is raised.
		/// </summary>
		void OnAdd(object sender, EventArgs e) {
			UndoableCollectionAddEventArgs<PivotCacheCalculatedItem> args = e as UndoableCollectionAddEventArgs<PivotCacheCalculatedItem>;
			if (args != null)
				RegisterItem(args.Item, ModelCollection.Count);
		}
		/// <summary>
		/// Walks from the end: wrappers above the removed index move down by one, and the walk
		/// stops at the first lower index. For example, with indexes 1, 3 and 5, removing 3 turns 5
		/// into 4 and drops 3, leaving 1 and 4.
		/// </summary>
		void OnRemoveAt(object sender, UndoableCollectionRemoveAtEventArgs e) {
			for (int i = innerList.Count - 1; i >= 0; i--) {
				NativePivotItem item = innerList[i];
				if (item.ItemIndex > e.Index) {
					item.ItemIndex--;
					continue;
				}
				// A lower index means the removed item belonged to another field, so nothing is
				// dropped.
				if (item.ItemIndex != e.Index) return;
				item.IsValid = false;
				innerList.RemoveAt(i);
				return;
			}
		}
		void OnInsert(object sender, EventArgs e) {
			UndoableCollectionInsertEventArgs<PivotCacheCalculatedItem> args = e as UndoableCollectionInsertEventArgs<PivotCacheCalculatedItem>;
			if (args == null)
				return;
			// Walks backwards, shifting items at or after the insertion point up by one, and inserts the
			// new wrapper after the last item before that point when it belongs to this field.
			int position = 0;
			for (int i = innerList.Count - 1; i >= 0; i--) {
				NativePivotItem item = innerList[i];
				if (item.ItemIndex >= args.Index) {
					item.ItemIndex++;
					continue;
				}
				position = i + 1;
				break;
			}
			// Shifting happens even when the new item belongs to another field, because model
			// positions move either way.
			long? itemField = args.Item.PivotArea.References[0].Field;
			if (itemField == Parent.FieldIndex && itemField != null)
				innerList.Insert(position, CreateNativeObject(args.Item, args.Index));
		}
		void OnClear(object sender) {
			InvalidateItems();
			innerList.Clear();
		}
		/// <summary>
		/// Item k of the range is given the index Count + k, using Count at the time the event is
		/// raised.
		/// </summary>
		void OnAddRange(object sender, EventArgs e) {
			UndoableCollectionAddRangeEventArgs<PivotCacheCalculatedItem> args = e as UndoableCollectionAddRangeEventArgs<PivotCacheCalculatedItem>;
			if (args != null) {
				int modelCollectionIndex = 0;
				PivotCacheCalculatedItemCollection modelCollection = ModelCollection;
				foreach (PivotCacheCalculatedItem item in args.Collection) {
					RegisterItem(item, modelCollection.Count + modelCollectionIndex);
					modelCollectionIndex++;
				}
			}
		}
		#region IEnumerable<PivotItem> Members
		public IEnumerator<PivotItem> GetEnumerator() {
			CheckValid();
			return new EnumeratorAdapter<PivotItem, NativePivotItem>(innerList.GetEnumerator());
		}
		#endregion
		#region IEnumerable Members
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			CheckValid();
			return innerList.GetEnumerator();
		}
		#endregion
		#region ICollection Members
		void System.Collections.ICollection.CopyTo(Array array, int index) {
			CheckValid();
			Array.Copy(innerList.ToArray(), 0, array, index, innerList.Count);
		}
		bool System.Collections.ICollection.IsSynchronized {
			get {
				CheckValid();
				return ((ICollection)innerList).IsSynchronized;
			}
		}
		object System.Collections.ICollection.SyncRoot {
			get {
				CheckValid();
				return ((ICollection)innerList).SyncRoot;
			}
		}
		#endregion
		#region Properties
		public PivotItem First {
			get { CheckValid(); return innerList.Count > 0 ? innerList[0] : null; }
		}
		public PivotItem Last {
			get { CheckValid(); return innerList.Count > 0 ? innerList[innerList.Count - 1] : null; }
		}
		#endregion
		public bool Contains(PivotItem item) {
			return IndexOf(item) != -1;
		}
		/// <summary>
		/// A null item gives -1; a non-null item of another PivotItem implementation makes the cast
		/// throw.
		/// </summary>
		public int IndexOf(PivotItem item) {
			CheckValid();
			NativePivotItem target = (NativePivotItem)item;
			if (target != null)
				return innerList.IndexOf(target);
			return -1;
		}
		#region Public Methods
		/// <summary>
		/// Returns Last once the command succeeds, and null when Execute reports failure.
		/// </summary>
		public PivotItem Add(string formula) {
			CheckValid();
			PivotAddCalculatedItemCommand command = new PivotAddCalculatedItemCommand(Parent.ModelPivotTable, Parent.FieldIndex, formula, ApiErrorHandler.Instance);
			if (command.Execute())
				return Last;
			return null;
		}
		public PivotItem Add(string formula, string name) {
			CheckValid();
			PivotAddCalculatedItemCommand command = new PivotAddCalculatedItemCommand(Parent.ModelPivotTable, Parent.FieldIndex, formula, name, ApiErrorHandler.Instance);
			if (command.Execute())
				return Last;
			return null;
		}
		public void Remove(PivotItem item) {
			CheckValid();
			int index = IndexOf(item);
			if (index >= 0)
				RemoveAt(index);
		}
		/// <summary>
		/// The index is into this field's list; the command receives the wrapper's model index, and
		/// OnRemoveAt then updates the list.
		/// </summary>
		public void RemoveAt(int index) {
			CheckValid();
			if (index < 0 || index >= innerList.Count)
				throw new ArgumentOutOfRangeException();
			PivotRemoveCalculatedItemCommand command = new PivotRemoveCalculatedItemCommand(Parent.ModelPivotTable.Cache, innerList[index].ItemIndex, ApiErrorHandler.Instance);
			command.Execute();
		}
		/// <summary>
		/// Clears only the calculated items of this field, identified by its field index.
		/// </summary>
		public void Clear() {
			CheckValid();
			PivotClearCalculatedItemsCommand command = new PivotClearCalculatedItemsCommand(Parent.ModelPivotTable.Cache, Parent.FieldIndex, ApiErrorHandler.Instance);
			command.Execute();
		}
		#endregion
	}
	#endregion
}
