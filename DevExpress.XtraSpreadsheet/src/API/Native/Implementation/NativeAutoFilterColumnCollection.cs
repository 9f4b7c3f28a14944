/*
 * Exposes a list of auto-filter columns as the public column collection. Every public member calls
 * CheckValid before reading the list. Columns enter only through AddCore. Invalidity spreads
 * downward: clearing the collection, or marking the collection itself invalid, marks each held
 * column invalid too, so stale column references fail their own checks.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Utils;
using AutoFilterColumn = DevExpress.Spreadsheet.AutoFilterColumn;
using AutoFilterColumnCollection = DevExpress.Spreadsheet.AutoFilterColumnCollection;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeAutoFilterColumnCollection
	internal class NativeAutoFilterColumnCollection : NativeObjectBase, AutoFilterColumnCollection {
		/// <summary>
		/// Holds the native columns; the indexer and typed enumerator hand them out as the public
		/// AutoFilterColumn type.
		/// </summary>
		readonly List<NativeAutoFilterColumn> innerList = new List<NativeAutoFilterColumn>();
		public NativeAutoFilterColumnCollection() : base() {
		}
		internal List<NativeAutoFilterColumn> InnerList { get { return innerList; } }
		#region AutoFilterColumnCollection Members
		public bool Contains(AutoFilterColumn filterColumn) {
			return IndexOf(filterColumn) != -1;
		}
		/// <summary>
		/// Only NativeAutoFilterColumn instances can be found; a null argument or any other
		/// implementation yields -1 through the as cast instead of an exception. Contains builds on
		/// this, so it also runs CheckValid.
		/// </summary>
		public int IndexOf(AutoFilterColumn filterColumn) {
			CheckValid();
			NativeAutoFilterColumn column = filterColumn as NativeAutoFilterColumn;
			return column != null ? InnerList.IndexOf(column) : -1;
		}
		public AutoFilterColumn this[int index] { get { CheckValid(); return innerList[index]; } }
		#endregion
		public IEnumerator<AutoFilterColumn> GetEnumerator() {
			CheckValid();
			// Wraps the list enumerator so each element passes through
			// ConvertNativeColumnToColumn, a plain upcast, giving an
			// IEnumerator<AutoFilterColumn>.
			return new EnumeratorConverter<NativeAutoFilterColumn, AutoFilterColumn>(innerList.GetEnumerator(), ConvertNativeColumnToColumn);
		}
		AutoFilterColumn ConvertNativeColumnToColumn(NativeAutoFilterColumn item) {
			return item;
		}
		IEnumerator IEnumerable.GetEnumerator() {
			CheckValid();
			return innerList.GetEnumerator();
		}
		public int Count { get { CheckValid(); return innerList.Count; } }
		public bool IsSynchronized { get { CheckValid(); return ((ICollection)innerList).IsSynchronized; } }
		public object SyncRoot { get { CheckValid(); return ((ICollection)innerList).SyncRoot; } }
		public void CopyTo(Array array, int index) {
			CheckValid();
			// Copies a snapshot of all columns into array from position index; for example, 3
			// columns with index 2 fill positions 2 to 4.
			Array.Copy(innerList.ToArray(), 0, array, index, innerList.Count);
		}
		internal void AddCore(NativeAutoFilterColumn item) {
			innerList.Add(item);
		}
		internal void ClearCore() {
			// Columns are invalidated before the list is cleared, because afterwards they can no
			// longer be reached from here.
			InvalidateColumns();
			innerList.Clear();
		}
		void InvalidateColumns() {
			foreach (NativeAutoFilterColumn item in innerList)
				item.IsValid = false;
		}
		protected override void SetIsValid(bool value) {
			base.SetIsValid(value);
			// Only a change to invalid cascades; becoming valid again leaves the columns' own
			// state untouched.
			if (!value)
				InvalidateColumns();
		}
	}
	#endregion
}
