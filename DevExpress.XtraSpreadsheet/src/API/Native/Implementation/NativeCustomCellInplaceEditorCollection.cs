/*
 * Mirrors the worksheet's model collection of custom cell in-place editors as a list of API
 * wrappers. The constructor wraps the model items already present and subscribes to the model's
 * add, remove and clear events. Every change made through this API goes to the model collection,
 * and the event handlers then update the wrapper list, so wrapper i stands for model item i.
 * Queries filter that list by range intersection, editor type and value. Invalidation marks all
 * wrappers invalid and drops the event subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
using CustomCellInplaceEditorCollection = DevExpress.Spreadsheet.CustomCellInplaceEditorCollection;
using CustomCellInplaceEditorType = DevExpress.Spreadsheet.CustomCellInplaceEditorType;
using EnumeratorAdapter = DevExpress.Office.Utils.EnumeratorAdapter<DevExpress.Spreadsheet.CustomCellInplaceEditor, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeCustomCellInplaceEditor>;
using Cell = DevExpress.XtraSpreadsheet.Model.Cell;
using Range = DevExpress.Spreadsheet.Range;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeCustomCellInplaceEditorCollection
	internal class NativeCustomCellInplaceEditorCollection : NativeObjectBase, CustomCellInplaceEditorCollection {
		#region Fields
		readonly NativeWorksheet nativeWorksheet;
		/// <summary>
		/// Kept in the same order as the model collection; Add reads a wrapper from here by the
		/// index that Register returns.
		/// </summary>
		readonly List<NativeCustomCellInplaceEditor> innerList;
		#endregion
		public NativeCustomCellInplaceEditorCollection(NativeWorksheet nativeWorksheet) {
			this.nativeWorksheet = nativeWorksheet;
			this.innerList = new List<NativeCustomCellInplaceEditor>();
			Initialize();
		}
		#region Properties
		public CustomCellInplaceEditor this[int index] { get { CheckValid(); return innerList[index]; } }
		public int Count { get { CheckValid(); return innerList.Count; } }
		Model.Worksheet ModelWorksheet { get { return nativeWorksheet.ModelWorksheet; } }
		Internal.CustomCellInplaceEditorCollection ModelCollection { get { return ModelWorksheet.CustomCellInplaceEditors; } }
		#endregion
		#region methods
		/// <summary>
		/// Runs once from the constructor; a second call would wrap every model item again and
		/// subscribe the handlers twice.
		/// </summary>
		protected internal void Initialize() {
			ModelCollection.ForEach(RegisterItem);
			SubscribeEvents();
		}
		void RegisterItem(CustomCellInplaceEditorInfo item) {
			this.innerList.Add(new NativeCustomCellInplaceEditor(nativeWorksheet, item));
		}
		/// <summary>
		/// After invalidation, model changes no longer reach this list. Setting the value back to
		/// true does not subscribe again.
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
		protected internal void SubscribeEvents() {
			ModelCollection.ItemAdded += OnAdd;
			ModelCollection.ItemsRemoved += OnItemsRemoved;
			ModelCollection.Cleared += OnClear;
		}
		protected internal void UnsubscribeEvents() {
			ModelCollection.ItemAdded -= OnAdd;
			ModelCollection.ItemsRemoved -= OnItemsRemoved;
			ModelCollection.Cleared -= OnClear;
		}
		void OnAdd(object sender, CustomCellInplaceEditorAddEventArgs e) {
			// Appends the new wrapper at the end of the list.
			RegisterItem(e.EditorInfo);
		}
		void OnItemsRemoved(object sender, CustomCellInplaceEditorRemoveEventArgs e) {
			List<int> indexes = e.RemovedIndexes;
			// Removes from the last index to the first so that earlier removals do not shift later
			// positions: with indexes {1, 3}, removing 1 first would move the item at 3 down to 2,
			// so the loop removes 3 and then 1.
			for (int i = indexes.Count - 1; i >= 0; i--) {
				int index = indexes[i];
				innerList[index].IsValid = false;
				innerList.RemoveAt(index);
			}
		}
		void OnClear(object sender, EventArgs e) {
			// Wrappers are marked invalid before they are dropped, so references held elsewhere
			// are not left valid.
			InvalidateItems();
			innerList.Clear();
		}
		#region CustomCellInplaceEditorCollection Members
		/// <summary>
		/// Passes ValueObject.Empty to the argument checks and sets no Value. It relies on the
		/// ItemAdded handler having appended the wrapper during Register, so innerList[index] is
		/// the new editor.
		/// </summary>
		public CustomCellInplaceEditor Add(Range range, CustomCellInplaceEditorType editorType) {
			CheckValid();
			CheckArguments(range, editorType, ValueObject.Empty, false);
			CustomCellInplaceEditorInfo editorInfo = new CustomCellInplaceEditorInfo((Internal.CustomCellInplaceEditorType)editorType, nativeWorksheet.GetModelRange(range));
			int index = ModelWorksheet.CustomCellInplaceEditors.Register(editorInfo);
			return innerList[index];
		}
		public CustomCellInplaceEditor Add(Range range, CustomCellInplaceEditorType editorType, ValueObject value) {
			return Add(range, editorType, value, false);
		}
		/// <summary>
		/// The wrapper is created with the default value by the ItemAdded handler, and the given
		/// value is then assigned through it.
		/// </summary>
		public CustomCellInplaceEditor Add(Range range, CustomCellInplaceEditorType editorType, ValueObject value, bool useOnlyVisibleDataRange) {
			CheckValid();
			CheckArguments(range, editorType, value, useOnlyVisibleDataRange);
			CustomCellInplaceEditorInfo editorInfo = new CustomCellInplaceEditorInfo((Internal.CustomCellInplaceEditorType)editorType, nativeWorksheet.GetModelRange(range));
			editorInfo.UseOnlyVisibleDataRange = useOnlyVisibleDataRange;
			int index = ModelWorksheet.CustomCellInplaceEditors.Register(editorInfo);
			CustomCellInplaceEditor controller = innerList[index];
			controller.Value = value;
			return controller;
		}
		/// <summary>
		/// Goes through RemoveAt on the model, and OnItemsRemoved drops the wrapper; it returns
		/// false for an item not found in this list.
		/// </summary>
		public bool Remove(CustomCellInplaceEditor item) {
			int index = IndexOf(item);
			if (index != -1)
				RemoveAt(index);
			return index != -1;
		}
		/// <summary>
		/// These removals go to the model's Unregister overloads; any wrappers that match leave
		/// innerList through OnItemsRemoved.
		/// </summary>
		public void Remove(Range range) {
			CheckValid();
			ModelCollection.Unregister(nativeWorksheet.GetModelRange(range));
		}
		public void Remove(CustomCellInplaceEditorType editorType) {
			CheckValid();
			ModelCollection.Unregister((Internal.CustomCellInplaceEditorType)editorType);
		}
		public void Remove(Range range, CustomCellInplaceEditorType editorType) {
			CheckValid();
			ModelCollection.Unregister(nativeWorksheet.GetModelRange(range), (Internal.CustomCellInplaceEditorType)editorType);
		}
		public void RemoveAt(int index) {
			CheckValid();
			ModelCollection.RemoveAt(index);
		}
		public void Clear() {
			CheckValid();
			ModelCollection.Clear();
		}
		public bool Contains(CustomCellInplaceEditor item) {
			return IndexOf(item) != -1;
		}
		/// <summary>
		/// Objects that are not NativeCustomCellInplaceEditor wrappers give -1.
		/// </summary>
		public int IndexOf(CustomCellInplaceEditor item) {
			CheckValid();
			NativeCustomCellInplaceEditor nativeItem = item as NativeCustomCellInplaceEditor;
			if (nativeItem != null)
				return innerList.IndexOf(nativeItem);
			return -1;
		}
		/// <summary>
		/// Returns the first editor in list order whose range intersects the cell, or null for a
		/// null cell or a cell whose Worksheet is not this worksheet object.
		/// </summary>
		public CustomCellInplaceEditor GetCustomCellInplaceEditor(Cell cell) {
			CheckValid();
			if (cell != null && ReferenceEquals(cell.Worksheet, nativeWorksheet)) {
				foreach (NativeCustomCellInplaceEditor item in innerList) {
					if (item.IsRangeIntersects(cell))
						return item;
				}
			}
			return null;
		}
		/// <summary>
		/// Returns an empty list, never null, for a null range or a range from another worksheet.
		/// </summary>
		public IList<CustomCellInplaceEditor> GetCustomCellInplaceEditors(Range range) {
			CheckValid();
			List<CustomCellInplaceEditor> result = new List<CustomCellInplaceEditor>();
			if (range != null && ReferenceEquals(range.Worksheet, nativeWorksheet)) {
				foreach (NativeCustomCellInplaceEditor item in innerList) {
					if (item.IsRangeIntersects(range))
						result.Add(item);
				}
			}
			return result;
		}
		public IList<CustomCellInplaceEditor> GetCustomCellInplaceEditors(Range range, CustomCellInplaceEditorType editorType) {
			CheckValid();
			List<CustomCellInplaceEditor> result = new List<CustomCellInplaceEditor>();
			if (range != null && ReferenceEquals(range.Worksheet, nativeWorksheet)) {
				foreach (NativeCustomCellInplaceEditor item in innerList) {
					if (item.EditorType == editorType && item.IsRangeIntersects(range))
						result.Add(item);
				}
			}
			return result;
		}
		public IList<CustomCellInplaceEditor> GetCustomCellInplaceEditors(Range range, CustomCellInplaceEditorType editorType, ValueObject value) {
			CheckValid();
			List<CustomCellInplaceEditor> result = new List<CustomCellInplaceEditor>();
			if (range != null && ReferenceEquals(range.Worksheet, nativeWorksheet)) {
				foreach (NativeCustomCellInplaceEditor item in innerList) {
					// The value is compared with Equals on each editor's Value, in addition to
					// type and intersection.
					if (item.EditorType == editorType && item.IsRangeIntersects(range) && item.Value.Equals(value))
						result.Add(item);
				}
			}
			return result;
		}
		public IList<CustomCellInplaceEditor> GetCustomCellInplaceEditors(CustomCellInplaceEditorType editorType) {
			CheckValid();
			List<CustomCellInplaceEditor> result = new List<CustomCellInplaceEditor>();
			foreach (NativeCustomCellInplaceEditor item in innerList) {
				if (item.EditorType == editorType)
					result.Add(item);
			}
			return result;
		}
		/// <summary>
		/// Not limited to a range: every editor of the type whose Value equals the given value is
		/// returned.
		/// </summary>
		public IList<CustomCellInplaceEditor> GetCustomCellInplaceEditors(CustomCellInplaceEditorType editorType, ValueObject value) {
			CheckValid();
			List<CustomCellInplaceEditor> result = new List<CustomCellInplaceEditor>();
			foreach (NativeCustomCellInplaceEditor item in innerList) {
				if (item.EditorType == editorType && item.Value.Equals(value))
					result.Add(item);
			}
			return result;
		}
		#endregion
		#region IEnumerable<T>
		public IEnumerator<CustomCellInplaceEditor> GetEnumerator() {
			CheckValid();
			// Wraps the list enumerator so that it yields the interface type; the non-generic
			// version returns the list's own enumerator.
			return new EnumeratorAdapter(innerList.GetEnumerator());
		}
		#endregion
		#region IEnumerable
		IEnumerator IEnumerable.GetEnumerator() {
			CheckValid();
			return innerList.GetEnumerator();
		}
		#endregion
		#region ICollection
		public void CopyTo(Array array, int index) {
			CheckValid();
			// Copies every wrapper into the array starting at the given index.
			Array.Copy(innerList.ToArray(), 0, array, index, innerList.Count);
		}
		public bool IsSynchronized { get { CheckValid(); return ((ICollection)innerList).IsSynchronized; } }
		public object SyncRoot { get { CheckValid(); return ((ICollection)innerList).SyncRoot; } }
		#endregion
		void CheckArguments(Range range, CustomCellInplaceEditorType editorType, ValueObject value, bool useOnlyVisibleDataRange) {
			// All arguments are checked against this worksheet before anything is registered in
			// the model.
			CustomCellInplaceEditorArgumentsChecker.CheckAllArguments(nativeWorksheet, range, editorType, value, useOnlyVisibleDataRange);
		}
		#endregion
	}
	#endregion
}
