/*
 * Exposes the rows of a bounded worksheet range as a data-binding list. Row reads, counts,
 * inserts, removals and sorts are passed to the BoundedRangeSender, and the
 * DataSourceEditingOptions flags decide which of them are allowed. Each successful structural
 * change raises ListChanged, which RangeDataSource subscribes to and forwards. The index of the
 * row created by the last insert is remembered, so that EndNew can commit it or CancelNew can
 * remove it again. A refused insert turns AllowNew off for the rest of this object's life and
 * raises a Reset.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using DevExpress.XtraSpreadsheet.API.Native;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Spreadsheet;
namespace DevExpress.XtraSpreadsheet.Model {
	#region ActiveRangeDataSource
	public class ActiveRangeDataSource : IRangeDataSource {
		#region Fields
		BoundedRangeSender boundedRange;
		DataSourceEditingOptions editingOptions;
		bool isSorted;
		ListSortDirection sortDirection;
		PropertyDescriptor sortProperty;
		ListChangedEventHandler onListChanged;
		/// <summary>
		/// Holds -1 while no new row is pending; InsertRowCore sets it to the inserted index, and
		/// EndNew or CancelNew puts it back to -1.
		/// </summary>
		int addNewRowIndex = -1; 
		/// <summary>
		/// Cleared only by SetAllowNewValue(false) after the range refuses an insert, and never set
		/// back to true in this class.
		/// </summary>
		bool allowNewValue = true;
		#endregion
		public ActiveRangeDataSource(BoundedRangeSender boundedRange, DataSourceEditingOptions editingOptions) {
			this.boundedRange = boundedRange;
			this.editingOptions = editingOptions;
			// Starts unsorted: direction is Ascending and there is no sort property.
			ResetSorting();
		}
		internal BoundedRangeSender BoundedRange { get { return boundedRange; } }
		#region ITypedList Members
		#region IBindingList implementation
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
			// listAccessors is ignored, because the range offers only one flat set of column
			// descriptors.
			return boundedRange.PropertyDescriptorCollection;
		}
		public string GetListName(PropertyDescriptor[] listAccessors) {
			return "Table1";
		}
		public bool AllowEdit { get { return ((editingOptions & DataSourceEditingOptions.AllowEdit) != 0); } }
		public bool AllowNew { get { return GetAllowNew(); } }
		public bool AllowRemove { get { return ((editingOptions & DataSourceEditingOptions.AllowRemove) != 0); } }
		/// <summary>
		/// Both conditions must hold: even when the AllowNew flag is set, this returns false once a
		/// TryInsertRow has failed.
		/// </summary>
		bool GetAllowNew() {
			return ((editingOptions & DataSourceEditingOptions.AllowNew) != 0) && allowNewValue;
		}
		public bool IsSorted {
			get {
				// When AllowSort is not set, the sort-state getters throw NotSupportedException
				// instead of returning defaults.
				if (!SupportsSorting)
					throw new NotSupportedException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_SortingInDataSourceRangeNotSupported));
				return isSorted;
			}
		}
		public ListSortDirection SortDirection {
			get {
				if (!SupportsSorting)
					throw new NotSupportedException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_SortingInDataSourceRangeNotSupported));
				return sortDirection;
			}
		}
		public PropertyDescriptor SortProperty {
			get {
				if (!SupportsSorting)
					throw new NotSupportedException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_SortingInDataSourceRangeNotSupported));
				return sortProperty;
			}
		}
		public bool SupportsSorting { get { return ((editingOptions & DataSourceEditingOptions.AllowSort) != 0); } }
		public bool SupportsChangeNotification { get { return true; } }
		public object AddNew() {
			if (!AllowNew)
				throw new NotSupportedException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_UnableToInsertRowsIntoBindingRangeAPI));
			// Appends after the last row; for example, with Count 5 the new row gets index 5.
			// Returns null if the range refuses the insert.
			return InsertRowCore(Count);
		}
		public void ApplySort(PropertyDescriptor property, ListSortDirection direction) {
			if (!SupportsSorting)
				throw new NotSupportedException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_SortingInDataSourceRangeNotSupported));
			// Sorts the worksheet cells themselves, records the sort state, then raises Reset,
			// because every row index may have changed.
			boundedRange.Sort(property, direction == ListSortDirection.Ascending);
			SetSortingProperties(property, direction);
			RaiseListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
		public void RemoveSort() {
			if (!SupportsSorting)
				throw new NotSupportedException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_SortingInDataSourceRangeNotSupported));
		}
		public event ListChangedEventHandler ListChanged {
			add {
				onListChanged += value;
			}
			remove {
				onListChanged -= value;
			}
		}
		public void RaiseListChanged(ListChangedEventArgs args) {
			if (onListChanged != null)
				onListChanged (this, args);
		}
		public RangeDataRow this[int index] {
			get {
				// Each access asks the bounded range for the row at that index, so the result
				// follows the range's current content.
				return boundedRange.PrepareRowByIndex(index);
			}
		}
		public int IndexOf(RangeDataRow item) {
			// Returns the row's own Index and does not search the list.
			return item.Index;
		}
		public void Insert(int index, RangeDataRow item) {
			if (!AllowNew)
				throw new NotSupportedException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_UnableToInsertRowsIntoBindingRangeAPI));
			// Only null is accepted, which inserts a blank row at index; an existing row object
			// cannot be inserted.
			if (item == null) {
				InsertRowCore(index);
			}
			else {
				throw new NotSupportedException();
			}
		}
		public void RemoveAt(int index) {
			if (!AllowRemove)
				throw new NotSupportedException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_UnableToRemoveRowsFromBindingRangeAPI));
			RemoveAtCore(index);
		}
		public int Count { get { return (int)boundedRange.GetRowCount(); } }
		public bool IsReadOnly { get { return false; } }
		public void Add(RangeDataRow item) {
			if (!AllowNew)
				throw new NotSupportedException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_UnableToInsertRowsIntoBindingRangeAPI));
			if (item == null) {
				AddNew();
			}
			else {
				throw new NotSupportedException();
			}
		}
		public IEnumerator<RangeDataRow> GetEnumerator() {
			// Count is read again on every pass, so rows added or removed during enumeration move
			// the loop bound.
			for (int i = 0; i < Count; i++)
				yield return boundedRange.PrepareRowByIndex(i);
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
#endregion
#endregion
		#region ICancelAddNew
		public void CancelNew(int itemIndex) {
			// Acts only on the pending row. For example, after AddNew with Count 5, CancelNew(5)
			// removes row 5, while CancelNew(3) does nothing.
			if (addNewRowIndex >= 0 && addNewRowIndex == itemIndex) {
				addNewRowIndex = -1;
				RemoveAtCore(itemIndex);
			}
		}
		public void EndNew(int itemIndex) {
			if (addNewRowIndex >= 0 && addNewRowIndex == itemIndex) { 
				addNewRowIndex = -1;
				// InsertRowCore already raised ItemAdded for this index; committing the row raises
				// it a second time.
				RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, itemIndex));
			}
		}
		#endregion
		public void SetSortingProperties(PropertyDescriptor property, ListSortDirection direction) {
			this.isSorted = true;
			this.sortDirection = direction;
			this.sortProperty = property;
		}
		public void ChangeBoundedRange(BoundedRangeSender newBoundedRange) {
			// Swaps the range without resetting the sort state or raising any event.
			this.boundedRange = newBoundedRange;
		}
		public bool CheckDispose(IBoundedRange boundedRange) {
			// Reference comparison: true only when the given range is the very object now wrapped.
			// RangeDataSource.SetDisposed uses this to decide whether to dispose.
			return this.boundedRange == boundedRange;
		}
		RangeDataRow InsertRowCore(int index) {
			// A refused insert returns null, disables further inserts and raises Reset so that
			// bound controls re-read AllowNew.
			if (!boundedRange.TryInsertRow(index)) {
				SetAllowNewValue(false);
				return null;
			}
			// The new row breaks any earlier sort order, so the sort state is cleared once the
			// pending index has been recorded.
			RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
			addNewRowIndex = index;
			ResetSorting();
			return boundedRange.PrepareRowByIndex(index);
		}
		void RemoveAtCore(int index) {
			// A refused removal is silent: no exception is thrown and no event is raised.
			if (!boundedRange.TryRemoveRowAt(index))
				return;
			RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}
		void SetAllowNewValue(bool value) {
			this.allowNewValue = value;
			RaiseListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
		void ResetSorting() {
			isSorted = false;
			sortDirection = ListSortDirection.Ascending;
			sortProperty = null;
		}
	}
	#endregion
}
