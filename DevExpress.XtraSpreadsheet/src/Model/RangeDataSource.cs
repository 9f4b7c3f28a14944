/*
 * Provides the public binding list over a worksheet range. IBindingList, IList, ITypedList and
 * ICancelAddNew calls are forwarded to an inner IRangeDataSource, which starts out as an
 * ActiveRangeDataSource. Its ListChanged events are raised again here with this wrapper as the
 * sender. Most members call CheckValid first and throw ObjectDisposedException once SetDisposed
 * has matched the wrapped range and dropped the inner source. Invalidate instead swaps in an
 * EmptyRangeDataSource and raises Reset, so bound controls reload and see an empty source.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.API.Native;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Spreadsheet;
namespace DevExpress.XtraSpreadsheet.Model {
	#region RangeDataSource
	public class RangeDataSource : IList<RangeDataRow>, ITypedList, IBindingList, ICancelAddNew, IDisposable {
		/// <summary>
		/// Holds an ActiveRangeDataSource at first; Invalidate replaces it with an
		/// EmptyRangeDataSource, and SetDisposed sets it to null.
		/// </summary>
		IRangeDataSource dataSource;
		ListChangedEventHandler onListChanged;
		/// <summary>
		/// Set only by SetDisposed; Dispose reads it but does not set it.
		/// </summary>
		bool disposed;
		public RangeDataSource(BoundedRangeSender boundedRange, DataSourceEditingOptions editingOptions) {
			this.dataSource = CreateActActiveRangeDataSource(boundedRange, editingOptions);
		}
		#region IBindingList Members
		#region IBindingList implementation
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
			CheckValid();
			return dataSource.GetItemProperties(listAccessors);
		}
		public string GetListName(PropertyDescriptor[] listAccessors) {
			CheckValid();
			return dataSource.GetListName(listAccessors);
		}
		public bool AllowEdit { get { return dataSource.AllowEdit; } }
		public bool AllowNew { get { return dataSource.AllowNew; } }
		public bool AllowRemove { get { return dataSource.AllowRemove; } }
		public bool IsSorted { get { CheckValid(); return dataSource.IsSorted; } }
		public ListSortDirection SortDirection { get { CheckValid(); return dataSource.SortDirection; } }
		public PropertyDescriptor SortProperty { get { CheckValid(); return dataSource.SortProperty; } }
		public bool SupportsSorting { get { return dataSource.SupportsSorting; } }
		public bool SupportsChangeNotification { get { return dataSource.SupportsChangeNotification; } }
		public bool SupportsSearching { get { return false; } }
		public void AddIndex(PropertyDescriptor property) {
		}
		public object AddNew() {
			CheckValid();
			return dataSource.AddNew();
		}
		public void ApplySort(PropertyDescriptor property, ListSortDirection direction) {
			CheckValid();
			dataSource.ApplySort(property, direction);
		}
		public int Find(PropertyDescriptor property, object key) {
			// Always throws, which agrees with SupportsSearching returning false.
			throw new NotSupportedException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_SearchingInDataSourceRangeNotSupported));
		}
		public void RemoveIndex(PropertyDescriptor property) {
		}
		public void RemoveSort() {
			CheckValid();
			dataSource.RemoveSort();
		}
		public event ListChangedEventHandler ListChanged {
			add {
				onListChanged += value;
			}
			remove {
				onListChanged -= value;
			}
		}
		protected internal void RaiseListChanged(ListChangedEventArgs args) {
			if (onListChanged != null)
				onListChanged(this, args);
		}
		/// <summary>
		/// Re-raises the inner event with this wrapper as the sender, so subscribers never see the
		/// inner object.
		/// </summary>
		void OnDataChanged(object sender, ListChangedEventArgs args) {
			RaiseListChanged(args);
		}
		public RangeDataRow this[int index] { 
			get { CheckValid(); return dataSource[index]; }
			// Rows cannot be replaced through the indexer.
			set { throw new NotSupportedException(); }
		}
		public int IndexOf(RangeDataRow item) {
			CheckValid();
			// Null is answered here, because the inner IndexOf reads item.Index directly.
			if (item == null)
				return -1;
			return dataSource.IndexOf(item);
		} 
		public void Insert(int index, RangeDataRow item) {
			CheckValid();
			dataSource.Insert(index, item);
		}
		public void RemoveAt(int index) {
			CheckValid();
			dataSource.RemoveAt(index);
		}
		public int Count { get { CheckValid(); return dataSource.Count; } }
		public bool IsReadOnly { get { return dataSource.IsReadOnly; } }
		public void Add(RangeDataRow item) {
			CheckValid();
			dataSource.Add(item);
		}
		public void Clear() {
			throw new NotSupportedException();
		}
		public bool Contains(RangeDataRow item) {
			// Membership rests on the row's own Index through IndexOf; no search is made.
			return IndexOf(item) != -1;
		}
		public void CopyTo(RangeDataRow[] array, int arrayIndex) {
			CheckDestinationArray(array, arrayIndex);
			IEnumerator<RangeDataRow> en = GetEnumerator();
			while (en.MoveNext()) {
				array[arrayIndex++] = en.Current;
			}
		}
		void CheckDestinationArray(Array array, int arrayIndex) {
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Rank != 1)
				throw new ArgumentException("A multidimensional array is not supported");
			if (array.GetLowerBound(0) != 0)
				throw new ArgumentException("An array with a non-zero lower bond is not supported");
			if (arrayIndex < 0 || arrayIndex > array.Length)
				throw new ArgumentOutOfRangeException();
			// There must be room for every row. For example, with length 10, arrayIndex 7 and
			// Count 5, only 3 slots are left, so this throws.
			if (array.Length - arrayIndex < Count)
				throw new ArgumentOutOfRangeException();
		}
		public bool Remove(RangeDataRow item) {
			int index = IndexOf(item);
			// Returns false for null or for a row whose Index is -1, without touching the range.
			if (index == -1)
				return false;
			RemoveAt(index);
			return true;
		}
		public IEnumerator<RangeDataRow> GetEnumerator() {
			CheckValid();
			return dataSource.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		#endregion
		#endregion
		#region IBindingList members
		#region IList members
		/// <summary>
		/// The list counts as fixed size only when inserting and removing are both disallowed.
		/// </summary>
		public bool IsFixedSize { get { return !AllowNew && !AllowRemove; } }
		public int Add(object value) {
			// Any value that is not a RangeDataRow becomes null through the as cast, and null
			// appends a blank row; Count - 1 is reported as the new row's index.
			Add(value as RangeDataRow);
			return Count - 1;
		}
		public bool Contains(object value) {
			return IndexOf(value) != -1;
		}
		public int IndexOf(object value) {
			return IndexOf(value as RangeDataRow);
		}
		public void Insert(int index, object value) {
			Insert(index, value as RangeDataRow);
		}
		public void Remove(object value) {
			Remove(value as RangeDataRow);
		}
		object IList.this[int index] { get { return this[index]; } set { throw new NotSupportedException(); } }
		#endregion
		#region ICollection members
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }
		public void CopyTo(Array array, int index) {
			CheckDestinationArray(array, index);
			RangeDataRow[] rows = array as RangeDataRow[];
			IEnumerator<RangeDataRow> en;
			// A typed RangeDataRow[] is filled directly; any other array must be an object[].
			if (rows != null) {
				en = this.GetEnumerator();
				while (en.MoveNext()) {
					rows[index++] = en.Current;
				}
			}
			else {
				object[] target = array as object[];
				if (target == null)
					throw new ArgumentException("Invalid array type");
				// A covariant array, such as a string[] seen as object[], throws
				// ArrayTypeMismatchException on the first store; it is reported as
				// ArgumentException.
				try {
					IEnumerator<RangeDataRow> e = this.GetEnumerator();
					while (e.MoveNext()) {
						target[index++] = e.Current;
					}
				}
				catch (ArrayTypeMismatchException) {
					throw new ArgumentException("Invalid array type");
				}
			}
		}
		#endregion
		#endregion
		#region ICancelAddNew
		public void CancelNew(int itemIndex) {
			CheckValid();
			dataSource.CancelNew(itemIndex);
		}
		public void EndNew(int itemIndex) {
			CheckValid();
			dataSource.EndNew(itemIndex);
		}
		#endregion
		#region IDisposable
		public void Dispose() {
			if (disposed)
				return;
			// Only an active inner source is reported. The workbook's internal API is told through
			// the worksheet of its bounded range, and the disposed flag itself is set later by
			// SetDisposed.
			ActiveRangeDataSource activeRangeDataSource = dataSource as ActiveRangeDataSource;
			if (activeRangeDataSource != null) {
				Worksheet sheet = activeRangeDataSource.BoundedRange.Worksheet;
				sheet.Workbook.InternalAPI.OnRangeDataSourceDisposed(sheet, this);
			}
		}
		#endregion
		ActiveRangeDataSource CreateActActiveRangeDataSource(BoundedRangeSender boundedRange, DataSourceEditingOptions editingOptions) {
			ActiveRangeDataSource result = new ActiveRangeDataSource(boundedRange, editingOptions);
			// The subscription that forwards inner events; SetDisposed and Invalidate remove it
			// again.
			result.ListChanged += new ListChangedEventHandler(OnDataChanged);
			return result;
		}
		void CheckValid() {
			if (disposed)
				throw new ObjectDisposedException("RangeDataSource");
		}
		public void SetSortingProperties(PropertyDescriptor property, ListSortDirection direction) {
			// Passes straight through without CheckValid.
			dataSource.SetSortingProperties(property, direction);
		}
		public void ChangeBoundedRange(BoundedRangeSender newBoundedRange) {
			dataSource.ChangeBoundedRange(newBoundedRange);
		}
		public void SetDisposed(IBoundedRange boundedRange) {
			ActiveRangeDataSource rangeDataSource = dataSource as ActiveRangeDataSource;
			// Only the wrapper whose inner range is the same object as boundedRange reacts. After
			// that, every CheckValid-guarded member throws ObjectDisposedException.
			if (rangeDataSource != null && rangeDataSource.CheckDispose(boundedRange)) {
				rangeDataSource.ListChanged -= OnDataChanged;
				dataSource = null;
				this.disposed = true;
			}
		}
		public void Invalidate() {
			ActiveRangeDataSource rangeDataSource = dataSource as ActiveRangeDataSource;
			// Acts once: after the swap the inner source is no longer an ActiveRangeDataSource, so
			// later calls do nothing.
			if (rangeDataSource != null) {
				rangeDataSource.ListChanged -= OnDataChanged;
				dataSource = new EmptyRangeDataSource();
				RaiseListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
			}
		}
	}
	#endregion
}
