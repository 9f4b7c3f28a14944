/*
 * Enumerates every position from startIndex to endIndex inclusive and creates missing items as
 * they are read. MoveNext only advances an index and checks it against endIndex. Current looks up
 * the slot through GetItem and, when the slot is null, calls createItem and passes the result to
 * SetItem.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using System.Collections;

namespace DevExpress.XtraSpreadsheet.Utils {
	#region ShiftableCollectionAllItemsCreateEnumerator<T>
	/// <summary>
	/// Reading Current on an empty position creates the item through createItem and stores it with
	/// SetItem. Reading Current therefore changes the collection.
	/// </summary>
	public class ShiftableCollectionAllItemsCreateEnumerator<T> : IEnumerator<T>
		where T: IIndexedObject {
		readonly IShiftableCollection<T> collection;
		readonly int startIndex;
		readonly int endIndex;
		readonly Func<int, T> createItem;

		int currentIndex;

		public ShiftableCollectionAllItemsCreateEnumerator(IShiftableCollection<T> collection, Func<int, T> createItem, int startIndex, int endIndex) {
			this.collection = collection;
			this.startIndex = startIndex;
			this.endIndex = endIndex;
			this.createItem = createItem;
			this.Reset();
		}

		public bool MoveNext() {
			currentIndex++;
			return currentIndex <= endIndex;
		}

		public void Reset() {
			// Starts one before startIndex because MoveNext increments before it tests. For start
			// 5 and end 7, three calls return true at 5, 6 and 7, and the fourth returns false.
			this.currentIndex = startIndex - 1;
		}

		public T Current {
			get { return PrepareItem(currentIndex); }
		}

		T PrepareItem(int index) {
			T result = this.collection.GetItem(index);
			if(result == null) {
				result = this.createItem((index));
				this.collection.SetItem(index, result);
			}
			return result;
		}

		public void Dispose() {
		}

		object IEnumerator.Current {
			get { return Current; }
		}
	}
	#endregion

}
