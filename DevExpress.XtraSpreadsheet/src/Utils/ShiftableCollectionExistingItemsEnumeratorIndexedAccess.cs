/*
 * Provides enumerators that walk a leaf-partitioned shiftable collection over an inclusive
 * model-index range from startIndex to endIndex, forward or in reverse. In Reset, each enumerator
 * uses LookUpLeaf to find the leaf that holds the first index to visit, treating a negative result
 * as the bitwise complement of a leaf position. It then sets the cursor one step before that
 * index, so the first MoveNext lands on it. The existing-items enumerator jumps between the
 * occupied spans of leaves and skips null slots. The all-items enumerators visit every index in
 * the range and supply a substitute for gaps, either created and stored on demand or returned by a
 * subclass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Utils
{
    #region ShiftableCollectionExistingItemsEnumeratorIndexedAccess
    /// <summary>
    /// Yields only non-null items. Whenever currentLeaf is set, currentLeafIndex is its position in
    /// collection.Leafs; a null currentLeaf makes MoveNext return false at once.
    /// </summary>
    public class ShiftableCollectionExistingItemsEnumeratorIndexedAccess<T> : IEnumerator<T> where T : IIndexedObjectColumns {
        readonly ShiftableCollectionIndexedAccess<T> collection;
        readonly int endIndex;
        int startIndex;
        ShiftableCollectionLeafIndexedAccess<T> currentLeaf;
        int currentLeafIndex;
        T currentItem;
        int currentItemIndex;
        int increment;
        bool reverse;
        public ShiftableCollectionExistingItemsEnumeratorIndexedAccess(ShiftableCollectionIndexedAccess<T> collection, int startIndex, int endIndex, bool reverse) {
            this.collection = collection;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
            this.increment = reverse ? -1 : 1;
            this.reverse = reverse;
            Reset();
        }
        #region IEnumerator<T> Members
        /// <summary>
        /// Before the first MoveNext and after Reset this is default(T).
        /// </summary>
        public T Current { get { return currentItem; } }
        #endregion
        #region IEnumerator Members
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() {
            if (currentLeaf == null)
                return false;
            do {
                currentItemIndex += increment;
                // Stepping past the first or last occupied slot of the current leaf moves to the
                // neighbouring leaf rather than the next slot, so empty slots at leaf edges and
                // gaps between leaves are never scanned.
                if (currentItemIndex < currentLeaf.Offset + currentLeaf.FirstInnerIndex || currentItemIndex > currentLeaf.Offset + currentLeaf.LastInnerIndex) {
                    currentLeafIndex += increment;
                    currentLeaf = null;
                    // Running off either end of the leaf list ends enumeration; currentLeaf is
                    // already null, so later calls also return false.
                    if (currentLeafIndex < 0 || currentLeafIndex >= collection.Leafs.Count)
                        return false;
                    currentLeaf = collection.Leafs[currentLeafIndex];
                    currentItemIndex = currentLeaf.Offset;
                    // Lands on the new leaf's last occupied slot in reverse and its first occupied
                    // slot going forward.
                    currentItemIndex += reverse ? currentLeaf.LastInnerIndex : currentLeaf.FirstInnerIndex;
                }
                // The range check comes after the leaf jump, so a jump that lands beyond endIndex
                // (or below startIndex in reverse) ends the walk.
                if (currentItemIndex < startIndex || currentItemIndex > endIndex)
                    return false;
                currentItem = currentLeaf[currentItemIndex];
            } while (currentItem == null);
            return true;
        }
        public void Reset() {
            currentItem = default(T);
            currentLeaf = null;
            int index = reverse ? endIndex : startIndex;
            this.currentLeafIndex = collection.LookUpLeaf(index);
            // The complemented value is used as the position of the next leaf forward; in reverse
            // the leaf before it is taken instead.
            if (this.currentLeafIndex < 0) {
                this.currentLeafIndex = ~this.currentLeafIndex;
                if (reverse)
                    this.currentLeafIndex--;
                if (currentLeafIndex < 0 || currentLeafIndex >= collection.Leafs.Count)
                    return;
            }
            currentLeaf = collection.Leafs[this.currentLeafIndex];
            // Clamps the start into the leaf's occupied span. Example: forward with startIndex 50
            // and a leaf at Offset 100 with FirstInnerIndex 3 gives index 103 and currentItemIndex
            // 102, so the first MoveNext reads model index 103.
            if (!reverse)
                index = Math.Max(currentLeaf.Offset + currentLeaf.FirstInnerIndex, index);
            else
                index = Math.Min(currentLeaf.Offset + currentLeaf.LastInnerIndex, index);
            this.currentItemIndex = index - increment;
        }
        #endregion
        #region IDisposable Members
        public void Dispose() {
        }
        #endregion
    }
    #endregion
    #region ShiftableCollectionAllItemsCreateEnumeratorIndexedAccess
    /// <summary>
    /// Visits every index from startIndex to endIndex in ascending order only. Reading Current
    /// creates a missing item through createItem and stores it with collection.SetItem, so
    /// enumerating with Current fills the range.
    /// </summary>
    public class ShiftableCollectionAllItemsCreateEnumeratorIndexedAccess<T> : IEnumerator<T> where T : IIndexedObjectColumns {
        readonly IShiftableCollectionIndexedAccess<T> collection;
        readonly int startIndex;
        readonly int endIndex;
        readonly Func<int, T> createItem;
        int currentIndex;
        public ShiftableCollectionAllItemsCreateEnumeratorIndexedAccess(IShiftableCollectionIndexedAccess<T> collection, Func<int, T> createItem, int startIndex, int endIndex) {
            this.collection = collection;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
            this.createItem = createItem;
            Reset();
        }
        /// <summary>
        /// Computed on every read; a second read at the same position finds the item stored by the
        /// first.
        /// </summary>
        public T Current { get { return PrepareItem(currentIndex); } }
        object IEnumerator.Current { get { return Current; } }
        T PrepareItem(int index) {
            T result = collection.GetItem(index);
            if (result == null) {
                result = createItem(index);
                collection.SetItem(index, result);
            }
            return result;
        }
        public void Dispose() {
        }
        /// <summary>
        /// Example: startIndex 5 and endIndex 7 yield 5, 6 and 7, then false at 8.
        /// </summary>
        public bool MoveNext() {
            currentIndex++;
            return currentIndex <= endIndex;
        }
        public void Reset() {
            this.currentIndex = startIndex - 1;
        }
    }
    #endregion
    #region ShiftableCollectionAllItemsEnumeratorIndexedAccess (abstract class)
    /// <summary>
    /// Visits every index in the range, including slots no leaf covers. currentLeaf is the leaf
    /// whose whole span, Offset through Offset+Size-1, holds the cursor; nextLeaf is the next leaf
    /// in the walk direction. When currentLeaf is set, currentLeafIndex is its position; otherwise
    /// it is nextLeaf's position.
    /// </summary>
    public abstract class ShiftableCollectionAllItemsEnumeratorIndexedAccess<T> : IEnumerator<T> where T : IIndexedObjectColumns {
        readonly ShiftableCollectionIndexedAccess<T> collection;
        readonly int endIndex;
        #region Fields
        int startIndex;
        ShiftableCollectionLeafIndexedAccess<T> currentLeaf;
        ShiftableCollectionLeafIndexedAccess<T> nextLeaf;
        int currentLeafIndex;
        T currentItem;
        int currentItemIndex;
        int increment;
        bool reverse;
        #endregion
        /// <summary>
        /// Supplies Current for an index with no item, which is either a gap between leaves or a
        /// null slot inside a leaf.
        /// </summary>
        protected abstract T GetNotExistingItem(int index);
        protected ShiftableCollectionAllItemsEnumeratorIndexedAccess(ShiftableCollectionIndexedAccess<T> collection, int startIndex, int endIndex, bool reverse) {
            this.collection = collection;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
            this.increment = reverse ? -1 : 1;
            this.reverse = reverse;
            Reset();
        }
        #region IEnumerator<T> Members
        public T Current { get { return GetCurrent(); } }
        #endregion
        #region IEnumerator Members
        object IEnumerator.Current { get { return Current; } }
        protected virtual bool IsValidItem(T item) {
            return true;
        }
        protected virtual T PrepareExistingItem(T item, int index) {
            return item;
        }
        /// <summary>
        /// A stored item counts as existing only if it differs from default(T) and passes
        /// IsValidItem; otherwise the subclass value for the index is returned.
        /// </summary>
        T GetCurrent() {
            if (!Object.Equals(currentItem, default(T)) && IsValidItem(currentItem))
                return PrepareExistingItem(currentItem, currentItemIndex);
            else
                return GetNotExistingItem(currentItemIndex);
        }
        public bool MoveNext() {
            this.currentItemIndex += increment;
            if (currentItemIndex < startIndex || currentItemIndex > endIndex)
                return false;
            if (currentLeaf != null) {
                // Leaving currentLeaf's span advances currentLeafIndex and makes the leaf at that
                // position the candidate. The candidate is adopted in this same call when the
                // cursor already lies in its span, as happens with adjacent leaves.
                if (currentItemIndex < currentLeaf.Offset || currentItemIndex >= currentLeaf.Offset + currentLeaf.Size) {
                    currentLeaf = null;
                    this.currentLeafIndex += increment;
                    PrepareNextLeaf(currentLeafIndex);
                }
            }
            // In a gap between leaves both checks fail, currentLeaf stays null and the item
            // becomes default(T).
            if (currentLeaf == null && nextLeaf != null && currentItemIndex >= nextLeaf.Offset && currentItemIndex < nextLeaf.Offset + nextLeaf.Size)
                currentLeaf = nextLeaf;
            if (currentLeaf != null)
                this.currentItem = currentLeaf[currentItemIndex];
            else
                this.currentItem = default(T);
            return true;
        }
        /// <summary>
        /// Positions outside the leaf list set nextLeaf to null, so past the last leaf only
        /// substitutes are produced until the range ends.
        /// </summary>
        private void PrepareNextLeaf(int nextLeafIndex) {
            if (nextLeafIndex >= 0 && nextLeafIndex < collection.Leafs.Count) {
                this.nextLeaf = collection.Leafs[nextLeafIndex];
                return;
            }
            this.nextLeaf = null;
        }
        public void Reset() {
            currentItem = default(T);
            currentLeaf = null;
            int index = reverse ? endIndex : startIndex;
            currentLeafIndex = collection.LookUpLeaf(index);
            // The start index falls in a gap, so only a candidate leaf is known, taken from the
            // complemented position (one earlier in reverse).
            if (currentLeafIndex < 0) {
                currentLeafIndex = ~currentLeafIndex;
                if (reverse)
                    currentLeafIndex--;
                PrepareNextLeaf(currentLeafIndex);
            }
            else {
                currentLeaf = collection.Leafs[currentLeafIndex];
                // The start index lies in a leaf: that leaf becomes current and its neighbour in
                // the walk direction becomes the candidate.
                PrepareNextLeaf(currentLeafIndex + increment);
            }
            currentItemIndex = index - increment;
        }
        #endregion
        #region IDisposable Members
        public void Dispose() {
        }
        #endregion
    }
    #endregion
    #region ShiftableCollectionAllItemsNULLEnumeratorIndexedAccess
    /// <summary>
    /// Returns default(T) for gaps and accepts every stored item, so Current yields default(T) at
    /// every index without a stored item.
    /// </summary>
    public class ShiftableCollectionAllItemsNULLEnumeratorIndexedAccess<T> : ShiftableCollectionAllItemsEnumeratorIndexedAccess<T> where T : IIndexedObjectColumns {
        public ShiftableCollectionAllItemsNULLEnumeratorIndexedAccess(ShiftableCollectionIndexedAccess<T> collection, int startIndex, int endIndex, bool reverse)
            : base(collection, startIndex, endIndex, reverse) {
        }
        protected override T GetNotExistingItem(int index) {
            return default(T);
        }
        protected override bool IsValidItem(T item) {
            return true;
        }
    }
    #endregion
}
