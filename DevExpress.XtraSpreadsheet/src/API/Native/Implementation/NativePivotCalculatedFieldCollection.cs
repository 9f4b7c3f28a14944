/*
 * Keeps an API list of a pivot table's calculated fields in step with the model's field
 * collection. Calculated fields are numbered after the database fields, so a wrapper at list
 * position p stands for model field databaseFieldsCount + p. The constructor builds the list from
 * the model and then subscribes to the model collection's add, insert, remove, clear and add-range
 * events; after that, only those handlers change the list, while Add, RemoveAt and Clear just run
 * model commands. Marking the collection invalid invalidates every wrapper and detaches the
 * handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Spreadsheet;
using System.Linq;
using PivotField = DevExpress.Spreadsheet.PivotField;
using ModelPivotField = DevExpress.XtraSpreadsheet.Model.PivotField;
using PivotFieldCollection = DevExpress.XtraSpreadsheet.Model.PivotFieldCollection;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	class NativePivotCalculatedFieldCollection : NativeObjectBase, PivotCalculatedFieldCollection {
		readonly List<NativePivotField> innerList;
		readonly NativePivotTable parentPivotTable;
		/// <summary>
		/// Number of model fields before the calculated ones; the add, insert and remove handlers
		/// adjust it whenever the affected field is not calculated.
		/// </summary>
		int databaseFieldsCount;
		public NativePivotCalculatedFieldCollection(NativePivotTable parentPivotTable) {
			Guard.ArgumentNotNull(parentPivotTable, "parentPivotTable");
			this.innerList = new List<NativePivotField>();
			this.parentPivotTable = parentPivotTable;
			this.Populate();
			this.SubscribeEvents();
		}
		#region Properties
		public int Count { 
			get {
				CheckValid();
				return innerList.Count; 
			} 
		}
		public PivotField this[int index] {
			get {
				CheckValid();
				return innerList[index];
			}
		}
		protected internal PivotFieldCollection ModelCollection { get { return this.parentPivotTable.ModelItem.Fields; } }
		protected internal PivotCacheFieldsCollection ModelCacheFieldsCollection { get { return this.parentPivotTable.ModelItem.Cache.CacheFields; } }
		#endregion
		protected internal NativePivotTable Parent { get { return parentPivotTable; } }
		#region Populate
		void Populate() {
			// Example: with cache fields [data, data, calculated, calculated], databaseFieldsCount
			// ends at 2 and the wrappers get field indexes 2 and 3.
			for (int i = 0; i < ModelCollection.Count; i++) {
				if (FieldIsCalcualted(i)) {
					this.RegisterItem(this.ModelCollection[i]);
				}
				else
					this.databaseFieldsCount = i + 1;
			}
		}
		void RegisterItem(ModelPivotField item) {
			// The field index is the database field count plus the wrappers already registered,
			// which is the next model position after them.
			this.innerList.Add(CreateNativeObject(item, this.databaseFieldsCount + Count));
		}
		#endregion
		protected override void SetIsValid(bool value) {
			base.SetIsValid(value);
			if (!value) {
				InvalidateItems();
				UnsubscribeEvents();
			}
		}
		void InvalidateItems() {
			int count = this.innerList.Count;
			for (int i = 0; i < count; i++)
				this.innerList[i].IsValid = false;
		}
		NativePivotField CreateNativeObject(ModelPivotField item, int index) {
			return new NativePivotField(item, this.Parent, index);
		}
		bool FieldIsCalcualted(int fieldIndex) {
			// Decides by the cache field at the same index, so pivot field i and cache field i
			// must describe the same field.
			return this.ModelCacheFieldsCollection[fieldIndex].IsCalculated;;
		}
		void SubscribeEvents() {
			this.ModelCollection.OnAdd += new UndoableCollectionAddEventHandler(OnAdd);
			this.ModelCollection.OnRemoveAt += new UndoableCollectionRemoveAtEventHandler(OnRemoveAt);
			this.ModelCollection.OnInsert += new UndoableCollectionInsertEventHandler(OnInsert);
			this.ModelCollection.OnClear += new UndoableCollectionClearEventHandler(OnClear);
			this.ModelCollection.OnAddRange += new UndoableCollectionAddRangeEventHandler(OnAddRange);
		}
		void UnsubscribeEvents() {
			this.ModelCollection.OnAdd -= new UndoableCollectionAddEventHandler(OnAdd);
			this.ModelCollection.OnRemoveAt -= new UndoableCollectionRemoveAtEventHandler(OnRemoveAt);
			this.ModelCollection.OnInsert -= new UndoableCollectionInsertEventHandler(OnInsert);
			this.ModelCollection.OnClear -= new UndoableCollectionClearEventHandler(OnClear);
			this.ModelCollection.OnAddRange -= new UndoableCollectionAddRangeEventHandler(OnAddRange);
		}
		void OnAdd(object sender, EventArgs e) {
			UndoableCollectionAddEventArgs<ModelPivotField> args = e as UndoableCollectionAddEventArgs<ModelPivotField>;
			if (args != null) {
				// Checks the last cache field, so the cache field for the new pivot field must
				// already be in the cache when the add event fires.
				if (this.FieldIsCalcualted(ModelCacheFieldsCollection.Count - 1)) {
					this.RegisterItem(args.Item);
				}
				else
					this.databaseFieldsCount++;
			}
		}
		void OnRemoveAt(object sender, UndoableCollectionRemoveAtEventArgs e) {
			// Example: with 3 database fields, removing model field 4 gives list position 1; an
			// index below 3 or past the list counts as a database field.
			int calulatedFieldIndex = e.Index - this.databaseFieldsCount;
			if (calulatedFieldIndex >= 0 && calulatedFieldIndex < this.innerList.Count) {
				this.innerList[calulatedFieldIndex].IsValid = false;
				// Shifting runs before the removal because CorrectIndexes starts after startIndex;
				// removing first would skip the wrapper that moves into that slot.
				this.CorrectIndexes(calulatedFieldIndex, this.DecrementIndex);
				this.innerList.RemoveAt(calulatedFieldIndex);
			}
			else
				this.databaseFieldsCount--;
		}
		void OnInsert(object sender, EventArgs e) {
			UndoableCollectionInsertEventArgs<ModelPivotField> args = e as UndoableCollectionInsertEventArgs<ModelPivotField>;
			if (args != null) {
				int index = args.Index;
				// The new wrapper keeps the model index as its field index and sits at list
				// position index minus databaseFieldsCount; every wrapper after it moves up by
				// one.
				if (FieldIsCalcualted(index)) {
					index -= this.databaseFieldsCount;
					ModelPivotField pivotField = args.Item;
					this.innerList.Insert(index, CreateNativeObject(pivotField, args.Index));
					this.CorrectIndexes(index, this.IncrementIndex);
				}
				else
					this.databaseFieldsCount++;
			}
		}
		void CorrectIndexes(int startIndex, Action<NativePivotField> action) {
			// The loop bound is read through Count, which also calls CheckValid.
			for (int i = startIndex + 1; i < this.Count; i++)
				action(innerList[i]);
		}
		void IncrementIndex(NativePivotField nativePivotField) {
			nativePivotField.FieldIndex++;
		}
		void DecrementIndex(NativePivotField nativePivotField) {
			nativePivotField.FieldIndex--;
		}
		void OnClear(object sender) {
			InvalidateItems();
			this.innerList.Clear();
		}
		void OnAddRange(object sender, EventArgs e) {
			UndoableCollectionAddRangeEventArgs<ModelPivotField> args = e as UndoableCollectionAddRangeEventArgs<ModelPivotField>;
			if (args == null)
				return;
			IEnumerable<ModelPivotField> collection = args.Collection;
			// Every field in the range is registered as a calculated wrapper numbered after the
			// existing ones, and databaseFieldsCount stays unchanged.
			foreach (ModelPivotField item in collection) {
				this.RegisterItem(item);
			}
		}
		public IEnumerator<PivotField> GetEnumerator() {
			CheckValid();
			return new EnumeratorAdapter<PivotField, NativePivotField>(this.innerList.GetEnumerator());
		}
		IEnumerator IEnumerable.GetEnumerator() {
			CheckValid();
			return this.innerList.GetEnumerator();
		}
		void ICollection.CopyTo(Array array, int index) {
			CheckValid();
			Array.Copy(this.innerList.ToArray(), 0, array, index, this.innerList.Count);
		}
		bool ICollection.IsSynchronized { get { CheckValid(); return ((ICollection)this.innerList).IsSynchronized; } }
		object ICollection.SyncRoot { get { CheckValid(); return ((ICollection)this.innerList).SyncRoot; } }
		/// <summary>
		/// First and Last skip CheckValid and return null for an empty collection.
		/// </summary>
		public PivotField First {
			get {
				if (this.innerList.Count <= 0)
					return null;
				return this.innerList[0];
			}
		}
		public PivotField Last {
			get {
				if (this.innerList.Count <= 0)
					return null;
				return innerList[this.innerList.Count - 1];
			}
		}
		public PivotField this[string name]	{
			get {
				CheckValid();
				for (int i = 0; i < Count; i++) {
					NativePivotField field = innerList[i];
					// Names are compared case-insensitively with invariant culture rules; the
					// first match wins, and null means no match.
					if (StringExtensions.ComparerInvariantCultureIgnoreCase.Equals(name, field.Name))
						return field;
				}
				return null;
			}
		}
		public bool Contains(PivotField field) {
			return this.IndexOf(field) == -1 ? false : true;
		}
		public int IndexOf(PivotField field) {
			CheckValid();
			// The explicit cast throws if the field is a PivotField of another implementation; a
			// null field yields -1.
			NativePivotField nativePivotField = (NativePivotField)field;
			if (nativePivotField != null)
				return innerList.IndexOf(nativePivotField);
			else
				return -1;
		}
		public PivotField Add(string formula) {
			CheckValid();
			// On success, the new field is read back as Last, the most recently registered
			// wrapper; a failed command gives null.
			PivotAddCalculatedFieldCommand command = new PivotAddCalculatedFieldCommand(parentPivotTable.ModelItem, formula, ApiErrorHandler.Instance);
			if (command.Execute())
				return Last;
			return null;
		}
		public PivotField Add(string formula, string name) {
			CheckValid();
			PivotAddCalculatedFieldCommand command = new PivotAddCalculatedFieldCommand(parentPivotTable.ModelItem, name, formula, ApiErrorHandler.Instance);
			if (command.Execute())
				return Last;
			return null;
		}
		public void Remove(PivotField field) {
			CheckValid();
			int index = IndexOf(field);
			if(index >= 0)
				RemoveAt(index);
		}
		public void RemoveAt(int index) {
			CheckValid();
			if (index < 0 || index >= innerList.Count)
				throw new ArgumentOutOfRangeException();
			// Adding databaseFieldsCount turns the list position into a model index: with 2
			// database fields, position 0 removes field 2. The list itself changes only in
			// OnRemoveAt.
			PivotRemoveCalculatedFieldCommand command = new PivotRemoveCalculatedFieldCommand(parentPivotTable.ModelItem.Cache, index + this.databaseFieldsCount, ApiErrorHandler.Instance);
			command.Execute();
		}
		public void Clear() {
			CheckValid();
			// The wrapper list is not touched here; only OnClear empties it.
			PivotClearCalculatedFieldsCommand command = new PivotClearCalculatedFieldsCommand(parentPivotTable.ModelItem.Cache, ApiErrorHandler.Instance);
			command.Execute();
		}
	}
}
