/*
 * Enumerates a ShiftableCollection whose items live in leaves: arrays of slots, each starting at a
 * model index (Offset). ShiftableCollectionExistingItemsEnumerator yields only the occupied slots
 * in [startIndex, endIndex], forward or in reverse. ShiftableCollectionAllItemsEnumerator visits
 * every index in the range and asks a subclass for a value where no item exists.
 * FilteredEnumeratorProxy wraps any enumerator and skips items the predicate rejects. Both leaf
 * enumerators locate their first leaf in Reset, which their constructors call. Reset parks the
 * index one step before the first position, so the first MoveNext lands on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Utils {
	#region ShiftableCollectionEnumerator<T>
	public class ShiftableCollectionExistingItemsEnumerator<T> : IEnumerator<T>
		where T : IIndexedObject {
		readonly ShiftableCollection<T> collection;
		readonly int endIndex;
		int startIndex;
		ShiftableCollectionLeaf<T> currentLeaf;
		int currentLeafIndex;
		T currentItem;
		int currentItemIndex;
		int increment;
		bool reverse;

		public ShiftableCollectionExistingItemsEnumerator(ShiftableCollection<T> collection, int startIndex, int endIndex, bool reverse) {
			this.collection = collection;
			this.startIndex = startIndex;
			this.endIndex = endIndex;
			this.increment = reverse ? -1 : 1;
			this.reverse = reverse;
			Reset();
		}

		/// <summary>
		/// Steps one index at a time. When it leaves the current leaf's occupied span, it jumps to
		/// the first occupied slot of the next leaf (or the last one, in reverse). Empty slots are
		/// skipped by looping until a non-null item is read.
		/// </summary>
		public bool MoveNext() {
			if(currentLeaf == null)
				return false;
			do {
				currentItemIndex += increment;
				// The bounds are the leaf's first and last occupied slots, not its full Size, so
				// empty slots at either end of a leaf are never visited.
				if(currentItemIndex < currentLeaf.Offset + currentLeaf.FirstInnerIndex || currentItemIndex > currentLeaf.Offset + currentLeaf.LastInnerIndex) {
					currentLeafIndex += increment;
					currentLeaf = null;
					if(currentLeafIndex < 0 || currentLeafIndex >= collection.Leafs.Count)
						return false;
					currentLeaf = collection.Leafs[currentLeafIndex];
					currentItemIndex = currentLeaf.Offset;
					currentItemIndex += reverse ? currentLeaf.LastInnerIndex : currentLeaf.FirstInnerIndex;
				}
				// This range check also ends enumeration when a jump to the next leaf lands beyond
				// endIndex (or before startIndex in reverse).
				if(currentItemIndex < startIndex || currentItemIndex > endIndex)
					return false;
				currentItem = currentLeaf[currentItemIndex];
			} while(currentItem == null);
			return true;
		}

		public void Reset() {
			this.currentItem = default(T);
			this.currentLeaf = null;
			// In reverse, the search starts from endIndex; otherwise from startIndex.
			int modelItemIndex = this.reverse ? endIndex : startIndex;
			this.currentLeafIndex = collection.LookUpLeafBinarySearch(modelItemIndex);
			if(this.currentLeafIndex < 0) {
				// A negative result is the complement of the position where a leaf would start.
				// Forward, that is the next leaf after the index. In reverse, the leaf before it
				// is needed, hence the decrement. No leaf there means nothing to enumerate, so
				// currentLeaf stays null.
				this.currentLeafIndex = ~this.currentLeafIndex;
				if(this.reverse)
					this.currentLeafIndex--;
				if(currentLeafIndex < 0 || currentLeafIndex >= this.collection.Leafs.Count)
					return;
			}
			this.currentLeaf = collection.Leafs[this.currentLeafIndex];
			// Clamps the start to the leaf's occupied span. For example, with Offset 100, occupied
			// slots 3..7 and startIndex 90, enumeration starts at 103.
			if(!this.reverse)
				modelItemIndex = Math.Max(this.currentLeaf.Offset + this.currentLeaf.FirstInnerIndex, modelItemIndex);
			else
				modelItemIndex = Math.Min(this.currentLeaf.Offset + this.currentLeaf.LastInnerIndex, modelItemIndex);
			this.currentItemIndex = modelItemIndex - increment;
		}

		public T Current {
			get { return currentItem; }
		}

		object IEnumerator.Current {
			get { return Current; }
		}

		public void Dispose() {
		}		
	}
	#endregion

	#region FilteredEnumeratorProxy<T>
	public class FilteredEnumeratorProxy<T> : IEnumerator<T> {
		IEnumerator<T> innerEnumerator;
		Predicate<T> filter;

		public FilteredEnumeratorProxy(IEnumerator<T> innerEnumerator, Predicate<T> filter) {
			this.innerEnumerator = innerEnumerator;
			this.filter = filter;
		}
		#region IEnumerator<T> Members

		public T Current {
			get {
				return innerEnumerator.Current;
			}
		}

		#endregion

		#region IDisposable Members
		public void Dispose() {
			innerEnumerator.Dispose();
		}

		#endregion

		#region IEnumerator Members
		object System.Collections.IEnumerator.Current {
			get { return innerEnumerator.Current; }
		}

		/// <summary>
		/// Advances the inner enumerator until filter accepts its Current. It returns false once
		/// the inner enumerator is exhausted.
		/// </summary>
		public bool MoveNext() {
			do {
				if(!innerEnumerator.MoveNext())
					return false;
			} while(!filter(this.Current));
			return true;
		}

		public void Reset() {
			innerEnumerator.Reset();
		}
		#endregion
	}
	#endregion

	#region ShiftableCollectionAllItemsEnumerator<T>
	public abstract class ShiftableCollectionAllItemsEnumerator<T> : IEnumerator<T> 
		where T : IIndexedObject {
		readonly ShiftableCollection<T> collection;
		readonly int endIndex;
		int startIndex;
		ShiftableCollectionLeaf<T> currentLeaf;
		ShiftableCollectionLeaf<T> nextLeaf;
		int currentLeafIndex;
		T currentItem;
		int currentItemIndex;
		int increment;
		bool reverse;

		protected ShiftableCollectionAllItemsEnumerator(ShiftableCollection<T> collection, int startIndex, int endIndex, bool reverse) {
			this.collection = collection;
			this.startIndex = startIndex;
			this.endIndex = endIndex;
			this.increment = reverse ? -1 : 1;
			this.reverse = reverse;
			Reset();
		}

		public T Current {
			get { return GetCurrent(); }
		}

		object IEnumerator.Current {
			get { return Current; }
		}

		protected virtual bool IsValidItem(T item) {
			return true;
		}
		protected virtual T PrepareExistingItem(T item, int index) {
			return item;
		}
		protected abstract T GetNotExistingItem(int index);
		/// <summary>
		/// Current is computed on every read, so GetNotExistingItem or PrepareExistingItem runs
		/// again on each access. An existing item that IsValidItem rejects is treated like an empty
		/// slot.
		/// </summary>
		private T GetCurrent() {
			if((!Object.Equals(currentItem, default(T))) && IsValidItem(currentItem))
				return PrepareExistingItem(this.currentItem, this.currentItemIndex);
			else
				return GetNotExistingItem(this.currentItemIndex);
		}
		
		/// <summary>
		/// Unlike the existing-items enumerator, every index in [startIndex, endIndex] yields true.
		/// Leaf boundaries use Offset and Size (all slots), and indices between leaves leave
		/// currentItem at default.
		/// </summary>
		public bool MoveNext() {
			this.currentItemIndex += this.increment;
			if( this.currentItemIndex < this.startIndex || this.currentItemIndex > this.endIndex)
				return false;
			if(this.currentLeaf != null) {
				// Leaving the current leaf moves currentLeafIndex one step in the walk direction
				// and loads that leaf as nextLeaf. The check below adopts it as soon as the index
				// enters its slot range, immediately if the leaves are adjacent.
				if(this.currentItemIndex < this.currentLeaf.Offset || this.currentItemIndex >= (this.currentLeaf.Offset + this.currentLeaf.Size)) {
					this.currentLeaf = null;
					this.currentLeafIndex += this.increment;
					PrepareNextLeaf(this.currentLeafIndex);
				}
			}
			if(this.currentLeaf == null && this.nextLeaf != null)
			{
				if(this.currentItemIndex >= this.nextLeaf.Offset && this.currentItemIndex < (this.nextLeaf.Offset + this.nextLeaf.Size))
					this.currentLeaf = this.nextLeaf;
			}
			if(this.currentLeaf != null)
				this.currentItem = this.currentLeaf[currentItemIndex];
			else
				this.currentItem = default(T);
			return true;
		}

		void PrepareNextLeaf(int nextLeafIndex) {
			if(nextLeafIndex >= 0 && nextLeafIndex < this.collection.Leafs.Count)
				this.nextLeaf = collection.Leafs[nextLeafIndex];
			else
				this.nextLeaf = null;
		}

		public void Reset() {
			this.currentItem = default(T);
			this.currentLeaf = null;
			int modelItemIndex = this.reverse ? endIndex : startIndex;
			this.currentLeafIndex = collection.LookUpLeafBinarySearch(modelItemIndex);
			// The start index falls in a gap between leaves, so there is no current leaf yet.
			// nextLeaf becomes the first leaf ahead in the walk direction, and currentLeafIndex
			// already points at it.
			if(this.currentLeafIndex < 0) {
				this.currentLeafIndex = ~this.currentLeafIndex;
				if(this.reverse)
					this.currentLeafIndex--;
				PrepareNextLeaf(currentLeafIndex);
			}
			else {
				this.currentLeaf = collection.Leafs[this.currentLeafIndex];
				PrepareNextLeaf(this.currentLeafIndex + this.increment);
			}
			this.currentItemIndex = modelItemIndex - increment;
		}

		public void Dispose() {
		}
	}
	public class ShiftableCollectionAllItemsNULLEnumerator<T> : ShiftableCollectionAllItemsEnumerator<T>
		where T: IIndexedObject {
		public ShiftableCollectionAllItemsNULLEnumerator(ShiftableCollection<T> collection, int startIndex, int endIndex, bool reverse) 
			: base(collection, startIndex, endIndex, reverse) {
		}
		/// <summary>
		/// Indices with no stored item yield default(T).
		/// </summary>
		protected override T GetNotExistingItem(int index) {
			return default(T);
		}
		protected override bool IsValidItem(T item) {
			return true;
		}
	}
	#endregion
}
