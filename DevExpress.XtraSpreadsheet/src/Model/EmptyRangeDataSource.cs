/*
 * Stands in for a bound range that no longer has rows. It reports zero rows, read-only, and false
 * for every capability flag, and every mutating call does nothing. RangeDataSource.Invalidate
 * swaps it in for the active source, so bound controls reload into an empty list.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using DevExpress.XtraSpreadsheet.API.Native;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;

namespace DevExpress.XtraSpreadsheet.Model {
	public class EmptyRangeDataSource : IRangeDataSource {
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
			// Callers get null here, not an empty collection.
			return null;
		}
		public string GetListName(PropertyDescriptor[] listAccessors) {
			return string.Empty;
		}
		public bool AllowEdit { get { return false; } }
		public bool AllowNew { get { return false; } }
		public bool AllowRemove { get { return false; } }
		public bool IsSorted { get { return false; } }
		public ListSortDirection SortDirection { get { return ListSortDirection.Ascending; } }
		public PropertyDescriptor SortProperty { get { return null; } }
		public bool SupportsSorting { get { return false; } }
		/// <summary>
		/// Reporting false tells binding consumers not to expect ListChanged from this source.
		/// </summary>
		public bool SupportsChangeNotification { get { return false; } }
		/// <summary>
		/// AddNew returns null, and the indexer returns null for any index, including out-of-range
		/// ones.
		/// </summary>
		public object AddNew() {
			return null;
		}
		/// <summary>
		/// ApplySort and RemoveSort do nothing rather than throw, although SupportsSorting is
		/// false; the active source throws NotSupportedException in that case.
		/// </summary>
		public void ApplySort(PropertyDescriptor property, ListSortDirection direction) {
		}
		public void RemoveSort() {
		}
		public RangeDataRow this[int index] {
			get {
				return null;
			}
		}
		/// <summary>
		/// Every row gives -1, so the wrapper's Contains returns false and its Remove returns false
		/// for any row.
		/// </summary>
		public int IndexOf(RangeDataRow item) { return -1; }
		/// <summary>
		/// Insert, RemoveAt and Add ignore their arguments, so out-of-range indexes raise no
		/// exception.
		/// </summary>
		public void Insert(int index, RangeDataRow item) {
		}
		public void RemoveAt(int index) {
		}
		public int Count { get { return 0; } }
		public bool IsReadOnly { get { return true; } }
		public void Add(RangeDataRow item) {
		}
		public IEnumerator<RangeDataRow> GetEnumerator() {
			// The enumerator ends at once, so the wrapper's CopyTo writes nothing.
			yield break;
		}
		IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		/// <summary>
		/// CancelNew and EndNew ignore the index, since no new row can be pending here.
		/// </summary>
		public void CancelNew(int itemIndex) {
		}
		public void EndNew(int itemIndex) {
		}
		public void SetSortingProperties(PropertyDescriptor property, ListSortDirection direction) {
		}
		public void ChangeBoundedRange(BoundedRangeSender newBoundedRange) {
		}
	}
}
