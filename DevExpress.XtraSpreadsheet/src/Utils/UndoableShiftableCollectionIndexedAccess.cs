/*
 * Stores items keyed by a model row index in an ordered list of leaf arrays, each placed at a
 * model offset, and wraps that storage in a class that records changes in the document history.
 * Each leaf keeps the bounds of its occupied slots and a count of non-null items. The leaf
 * operations that move or copy items rewrite each item's RowIndex so it equals offset plus slot.
 * The wrapper checks documentModel.IsNormalHistory on each set, clear and shift: when true it
 * creates a history item, adds it to the document history and executes it; otherwise it calls the
 * inner collection directly. Reads and enumeration pass straight to the inner collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Utils {
    #region LeafIndex
    /// <summary>
    /// A pair of 16-bit leaf positions: a range from StartIndex to EndIndex, or a single position
    /// when both are equal. Negative values hold the bitwise complement of a position. Implicit
    /// conversions to int and short return only StartIndex, and conversion from int truncates to
    /// short.
    /// </summary>
    public struct LeafIndex {
        #region Fields
        short startIndex;
        short endIndex;
        #endregion
        #region Properties
        public short StartIndex { get { return startIndex; } }
        public short EndIndex { get { return endIndex; } }
        #endregion
        public LeafIndex(short value1, short value2) {
            this.startIndex = value1;
            this.endIndex = value2;
        }
        public LeafIndex(short value) {
            this.startIndex = value;
            this.endIndex = value;
        }
        public static implicit operator int(LeafIndex c) {
            return c.StartIndex;
        }
        public static implicit operator short(LeafIndex c) {
            return c.StartIndex;
        }
        public static implicit operator LeafIndex(int value) {
            return new LeafIndex((short)value);
        }
        public static implicit operator LeafIndex(short value) {
            return new LeafIndex(value);
        }
        public bool IsConcrete() {
            return startIndex == endIndex;
        }
        /// <summary>
        /// Moves each bound by count while keeping its encoding: a non-negative value grows and a
        /// complemented one shrinks, which also moves the complemented position up. Example: -3
        /// (~2) with count 2 gives -5 (~4).
        /// </summary>
        public LeafIndex MoveDown(int count) {
            return new LeafIndex((short)(StartIndex >= 0 ? StartIndex + count : StartIndex - count), (short)(EndIndex >= 0 ? EndIndex + count : EndIndex - count));
        }
        public static short MoveDown(int value, int count) {
            return (short)(value >= 0 ? value + count : value - count);
        }
        public override string ToString() {
            // Complemented values print as ~n, so -3 prints ~2; a range prints as start...end.
            string result = StartIndex >= 0 ? StartIndex.ToString() : "~" + ~StartIndex;
            if (IsConcrete()) 
                return result;
            string end = EndIndex >= 0 ? EndIndex.ToString() : "~" + ~EndIndex;
            return result + "..." + end;
        }
        public override bool Equals(object obj) {
            if (!(obj is LeafIndex))
                return false;
            return EqualsCore((LeafIndex)obj);
        }
        bool EqualsCore(LeafIndex obj) {
            return this.StartIndex == obj.StartIndex && this.EndIndex == obj.EndIndex;
        }
        public override int GetHashCode() {
            return DevExpress.Utils.HashCodeHelper.CalcHashCode(new int[] { this.startIndex, this.endIndex });
        }
    }
    #endregion
    #region ShiftableCollectionLeafsIndexedAccess
    public class ShiftableCollectionLeafsIndexedAccess<T> : List<ShiftableCollectionLeafIndexedAccess<T>> where T : IIndexedObjectColumns {
    }
    #endregion
    #region ShiftableCollectionLeafIndexedAccess
    /// <summary>
    /// A contiguous block of slots in which slot i holds the item at model index Offset + i.
    /// firstInnerIndex and lastInnerIndex bound the occupied slots, with int.MaxValue and
    /// int.MinValue as the empty-leaf sentinels that IsEmpty tests; count tracks the non-null
    /// slots.
    /// </summary>
    public class ShiftableCollectionLeafIndexedAccess<T> where T : IIndexedObjectColumns {
        #region Fields
        T[] array;
        int offset = -1;
        int firstInnerIndex;
        int lastInnerIndex;
        int count;
        #endregion
        public ShiftableCollectionLeafIndexedAccess(int position, int leafSize) {
            offset = position;
            array = new T[leafSize];
            firstInnerIndex = int.MaxValue;
            lastInnerIndex = int.MinValue;
        }
        T[] InnerArray { get { return array; } }
        #region Properties
        public int Size { get { return InnerArray.Length; } }
        public int Offset { get { return offset; } }
        /// <summary>
        /// An empty leaf has firstInnerIndex int.MaxValue, so First is default(T); Last checks
        /// lastInnerIndex against zero for the same reason.
        /// </summary>
        public T First { get { return firstInnerIndex <= Size ? GetItemByInnerIndex(firstInnerIndex) : default(T); } }
        public T Last { get { return lastInnerIndex >= 0 ? GetItemByInnerIndex(lastInnerIndex) : default(T); } }
        /// <summary>
        /// The setter calls Insert, so assigning null clears the slot and updates the bounds and
        /// the count.
        /// </summary>
        public T this[int index] { get { return GetItem(index); } set { Insert(value, index); } }
        public bool IsEmpty { get { return firstInnerIndex == int.MaxValue && lastInnerIndex == int.MinValue; } }
        public int LastInnerIndex { get { return lastInnerIndex; } }
        public int FirstInnerIndex { get { return firstInnerIndex; } }
        public int Count { get { return count; } }
        #endregion
        /// <summary>
        /// The model index must lie between Offset and Offset+Size-1, or the array access throws.
        /// </summary>
        T GetItem(int modelIndex) {
            int i = modelIndex - offset;
            return array[i];
        }
        T GetItemByInnerIndex(int innerIndex) {
            return array[innerIndex];
        }
        /// <summary>
        /// Returns true when the slot was empty before. count rises only when a null slot gets an
        /// item and falls only when an item is replaced by null; overwriting one item with another
        /// leaves it unchanged.
        /// </summary>
        public bool Insert(T item, int modelItemIndex) {
            int index = modelItemIndex - offset;
            bool result = InnerArray[index] == null;
            InnerArray[index] = item;
            ActualizeBoundaryIndices(item, index);
            if (result && item != null)
                count++;
            else if (!result && item == null)
                count--;
            return result;
        }
        /// <summary>
        /// Clearing a boundary slot rescans inward for the nearest remaining item. Example: with
        /// the only item at slot 4, the forward rescan finds nothing and sets firstInnerIndex to
        /// int.MaxValue; the backward rescan from 4 then stops at once and sets lastInnerIndex to
        /// int.MinValue, giving the empty state.
        /// </summary>
        void ActualizeBoundaryIndices(T item, int innerIndex) {
            if (item == null) {
                if (innerIndex == firstInnerIndex)
                    UpdateFirstBoundaryIndex(firstInnerIndex);
                if (innerIndex == lastInnerIndex)
                    UpdateLastBoundaryIndex(lastInnerIndex);
            }
            else {
                if (innerIndex < firstInnerIndex)
                    firstInnerIndex = innerIndex;
                if (innerIndex > lastInnerIndex)
                    lastInnerIndex = innerIndex;
            }
        }
        /// <summary>
        /// Scans forward from startIndex up to lastInnerIndex; if every slot there is null, the
        /// lower bound becomes the empty sentinel.
        /// </summary>
        void UpdateFirstBoundaryIndex(int startIndex) {
            for (int i = startIndex; i <= lastInnerIndex; i++)
                if (array[i] != null) {
                    firstInnerIndex = i;
                    return;
                }
            firstInnerIndex = int.MaxValue;
        }
        void UpdateLastBoundaryIndex(int startIndex) {
            for (int i = startIndex; i >= firstInnerIndex; i--)
                if (array[i] != null) {
                    lastInnerIndex = i;
                    return;
                }
            lastInnerIndex = int.MinValue;
        }
        /// <summary>
        /// Opens count empty slots at modelItemIndex by moving the slots from there to
        /// lastInnerIndex further down, growing the array by count when they would not fit.
        /// Example: Offset 100, Size 8, items at slots 2 and 5, ShiftDownItems(102, 3): 5+3 reaches
        /// 8, so the array becomes 11 long. Slots 2..5 move to 5..8 and slots 2..4 are cleared. The
        /// bounds become 5 and 8, and the items get RowIndex 105 and 108.
        /// </summary>
        internal void ShiftDownItems(int modelItemIndex, int count) {
            DevExpress.Utils.Guard.ArgumentPositive(count, "Count have to be positive");
            // No item sits at or after the index, so there is nothing to move.
            if (!ContainsItemsAfter(modelItemIndex))
                return;
            int size = Size;
            int i = modelItemIndex - offset;
            if (lastInnerIndex + count >= size) {
                Array.Resize(ref array, size + count);
            }
            Array.Copy(InnerArray, i, InnerArray, i + count, lastInnerIndex - i + 1);
            Array.Clear(InnerArray, i, count);
            if (i <= firstInnerIndex)
                firstInnerIndex += count;
            if (i <= lastInnerIndex)
                lastInnerIndex += count;
            ShiftItemIndices(i, count);
        }
        /// <summary>
        /// Moves the whole leaf; each existing item's RowIndex shifts by the same count, so it
        /// still equals Offset plus slot.
        /// </summary>
        public void ShiftOffset(int count) {
            offset += count;
            ShiftItemIndices(count);
        }
        void ShiftItemIndices(int count) {
            foreach (T item in GetExistingItems())
                item.RowIndex = item.RowIndex + count;
        }
        /// <summary>
        /// RowIndex is recomputed from slot and offset for every item from startIndex to
        /// lastInnerIndex, so the result does not depend on the shift amount.
        /// </summary>
        void ShiftItemIndices(int startIndex, int count) {
            for (int i = startIndex; i <= lastInnerIndex; i++) {
                T item = array[i];
                if (item != null)
                    item.RowIndex = i + offset;
            }
        }
        public IEnumerable<T> GetExistingItems() {
            for (int i = firstInnerIndex; i <= lastInnerIndex; i++) {
                T item = array[i];
                if (item != null)
                    yield return item;
            }
        }
        /// <summary>
        /// Clamps the model range to the occupied slots; an empty leaf's sentinels make the loop
        /// run zero times.
        /// </summary>
        public IEnumerable<T> GetExistingItems(int startIndex, int endIndex) {
            int i = Math.Max(startIndex - Offset, FirstInnerIndex);
            int endInnerIndex = Math.Min(endIndex - Offset, LastInnerIndex);
            for (; i <= endInnerIndex; i++) {
                T item = array[i];
                if (item != null)
                    yield return item;
            }
        }
        /// <summary>
        /// Overwrites count slots from destinationIndex with the other leaf's slots starting at
        /// sourceIndex. count is corrected by subtracting the items in the target range before the
        /// copy and adding those present after it. The copied items get this leaf's row indices.
        /// </summary>
        public void CopyFrom(ShiftableCollectionLeafIndexedAccess<T> leaf, int sourceIndex, int destinationIndex, int count) {
            this.count -= CountExistingInRange(destinationIndex, count);
            System.Array.Copy(leaf.InnerArray, sourceIndex, InnerArray, destinationIndex, count);
            this.count += CountExistingInRange(destinationIndex, count);
            // No item lies before the target range. If none lies after it either, every item is
            // now inside the range, so both bounds are rescanned there; an empty leaf takes this
            // path and stays empty when nothing was copied.
            if (firstInnerIndex >= destinationIndex) {
                if (lastInnerIndex < destinationIndex + count) {
                    this.firstInnerIndex = destinationIndex;
                    UpdateLastBoundaryIndex(destinationIndex + count - 1);
                }
                UpdateFirstBoundaryIndex(destinationIndex);
            }
            else {
                // An earlier item keeps the lower bound; the upper bound is rescanned only when it
                // fell inside or before the range.
                if (lastInnerIndex < destinationIndex + count)
                    UpdateLastBoundaryIndex(destinationIndex + count - 1);
            }
            ShiftItemIndices(destinationIndex, count);
        }
        /// <summary>
        /// Shrinking to or below firstInnerIndex drops every item and resets the leaf to empty; any
        /// other shrink rescans lastInnerIndex from the new last slot.
        /// </summary>
        public void Resize(int newSize) {
            int currentSize = Size;
            if (firstInnerIndex >= newSize) {
                firstInnerIndex = int.MaxValue;
                lastInnerIndex = int.MinValue;
                count = 0;
            }
            else if (newSize < currentSize)
                UpdateLastBoundaryIndex(newSize - 1);
            Array.Resize(ref array, newSize);
        }
        /// <summary>
        /// Clears count slots starting at inner index index. A range that ends before
        /// firstInnerIndex, or starts after lastInnerIndex, changes nothing. A range that covers
        /// every item clears just the occupied span and resets the leaf to empty.
        /// </summary>
        public void Clear(int index, int count) {
            if (firstInnerIndex >= index) {
                if (firstInnerIndex < index + count) {
                    if (lastInnerIndex >= index + count) {
                        this.count -= CountExistingInRange(index, count);
                        Array.Clear(InnerArray, index, count);
                        // Items remain after the cleared range, so the lower bound is rescanned
                        // from the range's last slot.
                        UpdateFirstBoundaryIndex(index + count - 1);
                    }
                    else {
                        Array.Clear(InnerArray, firstInnerIndex, lastInnerIndex - firstInnerIndex + 1);
                        lastInnerIndex = int.MinValue;
                        firstInnerIndex = int.MaxValue;
                        this.count = 0;
                    }
                }
            }
            else if (lastInnerIndex >= index) {
                this.count -= CountExistingInRange(index, count);
                Array.Clear(InnerArray, index, count);
                // The upper bound fell inside the cleared range, so it is rescanned backward from
                // index.
                if (lastInnerIndex < index + count)
                    UpdateLastBoundaryIndex(index);
            }
        }
        int CountExistingInRange(int index, int count) {
            int result = 0;
            for (int k = index; k < index + count; k++)
                if (InnerArray[k] != null)
                    result++;
            return result;
        }
        /// <summary>
        /// Removes count slots at index, shrinks the array and returns how many non-null items were
        /// among them. Example: Size 10, RemoveAndResize(2, 3) moves slots 5..9 to 2..6 and leaves
        /// 7 slots; the items from slot 2 on then get RowIndex recomputed from their new slots.
        /// </summary>
        public int RemoveAndResize(int index, int count) {
            if (count == 0)
                return 0;
            int newSize = Size - count;
            int innerCount = 0;
            for (int k = index; k < index + count; k++)
                if (InnerArray[k] != null)
                    innerCount++;
            this.count -= innerCount;
            // There is no tail to move when the removed range reaches the end of the array.
            if (index + count < Size)
                Array.Copy(array, index + count, array, index, newSize - index);
            Array.Resize(ref array, newSize);
            UpdateBoundaryIndicesAfterRemoveRange(index, count);
            ShiftItemIndices(index, -count);
            return innerCount;
        }
        /// <summary>
        /// The bounds still refer to slots before the removal. If the lowest item was at or after
        /// index, lastInnerIndex first drops by count. A negative result, or one below index, means
        /// every item was removed, and the rescans leave the leaf empty. If only the highest item
        /// lies at or after index, it is rescanned from index - 1 when it was removed, or else
        /// moved down by count.
        /// </summary>
        void UpdateBoundaryIndicesAfterRemoveRange(int index, int count) {
            if (firstInnerIndex >= index && firstInnerIndex != int.MaxValue) {
                lastInnerIndex -= count;
                if (lastInnerIndex >= 0) {
                    if (firstInnerIndex < index + count)
                        UpdateFirstBoundaryIndex(index);
                    else
                        firstInnerIndex -= count;
                    if (lastInnerIndex < index)
                        UpdateLastBoundaryIndex(index - 1);
                }
                else {
                    lastInnerIndex = int.MinValue;
                    firstInnerIndex = int.MaxValue;
                }
            }
            else if (lastInnerIndex >= index && lastInnerIndex != int.MinValue) {
                if (lastInnerIndex < index + count)
                    UpdateLastBoundaryIndex(index - 1);
                else
                    lastInnerIndex -= count;
            }
        }
        /// <summary>
        /// True when the leaf holds an item at or after the given model index; always false for an
        /// empty leaf, whose lastInnerIndex is int.MinValue.
        /// </summary>
        public bool ContainsItemsAfter(int modelItemIndex) {
            int index = modelItemIndex - offset;
            return lastInnerIndex >= index;
        }
        /// <summary>
        /// Returns 0 when index lies in the leaf's span, a positive value when the leaf starts
        /// after index, and a negative one when it ends before it. Example: Offset 100, Size 10:
        /// 105 gives 0, 90 gives 10, 120 gives -20.
        /// </summary>
        public int CompareTo(int index) {
           if(index >= Offset && index < Offset + Size)
                return 0;
            return Offset - index;
        }
        /// <summary>
        /// Debug text: e marks an empty slot; otherwise the item's RowIndex is shown.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.AppendFormat("Leaf (si={0}, count={1}): ", Offset, Size);
            foreach (T element in InnerArray) {
                if (element == null)
                    result.Append("e, ");
                else
                    result.Append(element.RowIndex + ", ");
            }
            return result.ToString();
        }
    }
    #endregion
    #region UndoableShiftableCollectionIndexedAccess<T>
    /// <summary>
    /// The indexer setter, SetItemCore, ClearItemFromCollection, ClearRange, CopyRangeFrom and
    /// Clear go straight to the inner collection, with no history and no hooks.
    /// </summary>
    public class UndoableShiftableCollectionIndexedAccess<T> : IShiftableCollectionIndexedAccess<T>, IShiftableCollectionHistoryRouter<T> where T : IIndexedObjectColumns {
        #region Fields
        readonly DocumentModel documentModel;
        readonly ShiftableCollectionIndexedAccess<T> innerCollection;
        #endregion
        public UndoableShiftableCollectionIndexedAccess(DocumentModel documentModel, int capacity, int defaultLeafSize) {
            this.documentModel = documentModel;
            this.innerCollection = new ShiftableCollectionIndexedAccess<T>(capacity, defaultLeafSize);
        }
        public UndoableShiftableCollectionIndexedAccess(DocumentModel documentModel, int defaultLeafSize) {
            this.documentModel = documentModel;
            this.innerCollection = new ShiftableCollectionIndexedAccess<T>(defaultLeafSize);
        }
        #region IShiftableCollectionIndexedAccess<T> Members
        #region Properties
        public int Count { get { return innerCollection.Count; } }
        public T First { get { return innerCollection.First; } }
        public T Last { get { return innerCollection.Last; } }
        public bool IsEmpty { get { return innerCollection.IsEmpty; } }
        public ShiftableCollectionLeafsIndexedAccess<T> Leafs { get { return innerCollection.Leafs; } }
        protected ShiftableCollectionIndexedAccess<T> InnerCollection { get { return innerCollection; } }
        #endregion
        public virtual T this[int index] { get { return innerCollection[index]; } set { innerCollection[index] = value; } }
        /// <summary>
        /// Under normal history this object acts as the router and records a history item per
        /// change; otherwise the inner collection is the router and the change happens directly.
        /// </summary>
        IShiftableCollectionHistoryRouter<T> GetHistoryRouter() {
            if (documentModel.IsNormalHistory)
                return this;
            return innerCollection;
        }
        /// <summary>
        /// Without history, SetItemFromHistory applies the change and runs AfterSetItem, the same
        /// path the set-item record's redo uses.
        /// </summary>
        public void SetItem(int index, T item) {
            if (documentModel.IsNormalHistory)
                ((IShiftableCollectionHistoryRouter<T>)this).SetItem(index, item);
            else
                SetItemFromHistory(index, item);
        }
        public virtual void SetItemFromHistory(int index, T item) {
            innerCollection.SetItem(index, item);
            AfterSetItem(index, item);
        }
        /// <summary>
        /// Hook for derived classes, run after each SetItemFromHistory; empty here.
        /// </summary>
        public virtual void AfterSetItem(int index, T item) {
        }
        public void SetItemCore(int index, T item) {
            innerCollection.SetItem(index, item);
        }
        /// <summary>
        /// Without history the current item is fetched first so BeforeClearItem receives it. With
        /// history the remove record requires a non-null item, so the slot must be occupied.
        /// </summary>
        public void ClearItem(int index) {
            if (documentModel.IsNormalHistory)
                ((IShiftableCollectionHistoryRouter<T>)this).ClearItem(index);
            else ClearItemCore(index, GetItem(index));
        }
        public void ClearItemCore(int index, T item) {
            BeforeClearItem(index, item);
            innerCollection.ClearItem(index);
        }
        /// <summary>
        /// Hook run before each ClearItemCore, given the item about to be removed; empty here.
        /// </summary>
        public virtual void BeforeClearItem(int index, T item) {
        }
        public void ClearItemFromCollection(int index) {
            innerCollection.ClearItem(index);
        }
        public HistoryItem CreateAndAddSetItemHistoryItem(int index, T item) {
            ShiftableCollectionIndexedAccessSetItemHistoryItem<T> historyItem = new ShiftableCollectionIndexedAccessSetItemHistoryItem<T>(documentModel, item, index, this);
            documentModel.History.Add(historyItem);
            return historyItem;
        }
        public HistoryItem CreateAndAddRemoveHistoryItem(int index) {
            // The item is read before the record is built so undo can put it back.
            ShiftableCollectionIndexedAccessRemoveHistoryItem<T> historyItem = new ShiftableCollectionIndexedAccessRemoveHistoryItem<T>(documentModel, GetItem(index), index, this);
            documentModel.History.Add(historyItem);
            return historyItem;
        }
        void IShiftableCollectionHistoryRouter<T>.SetItem(int index, T item) {
            HistoryItem historyItem = CreateAndAddSetItemHistoryItem(index, item);
            historyItem.Execute();
        }
        void IShiftableCollectionHistoryRouter<T>.ClearItem(int index) {
            HistoryItem historyItem = CreateAndAddRemoveHistoryItem(index);
            historyItem.Execute();
        }
        void IShiftableCollectionHistoryRouter<T>.ShiftDown(int startIndex, int count) {
            ShiftableCollectionIndexedAccessShiftDownHistoryItem<T> historyItem = new ShiftableCollectionIndexedAccessShiftDownHistoryItem<T>(documentModel, startIndex, count, this);
            documentModel.History.Add(historyItem);
            historyItem.Execute();
        }
        void IShiftableCollectionHistoryRouter<T>.ShiftUp(int startIndex, int count) {
            ShiftableCollectionIndexedAccessShiftUpHistoryItem<T> historyItem = new ShiftableCollectionIndexedAccessShiftUpHistoryItem<T>(documentModel, startIndex, count, this);
            documentModel.History.Add(historyItem);
            historyItem.Execute();
        }
        public void Clear() {
            innerCollection.Clear();
        }
        public T GetItem(int modelItemIndex) {
            return innerCollection.GetItem(modelItemIndex);
        }
        /// <summary>
        /// Creates and stores a missing item without recording history, unlike the enumerator
        /// returned by GetAllItemsEnumerator with createItem.
        /// </summary>
        public T GetItemOrCreateWithoutHistory(int modelItemIndex, Func<int, T> createItem) {
            return innerCollection.GetItemOrCreate(modelItemIndex, createItem);
        }
        public bool Contains(T item) {
            return innerCollection.Contains(item);
        }
        public bool Contains(int index) {
            return innerCollection.Contains(index);
        }
        public void CopyTo(T[] array, int arrayIndex) {
            innerCollection.CopyTo(array, arrayIndex);
        }
        /// <summary>
        /// The enumerator is given this wrapper rather than the inner collection, so the items it
        /// creates are stored through SetItem and recorded in history when IsNormalHistory is true.
        /// </summary>
        public IEnumerator<T> GetAllItemsEnumerator(int startIndex, int endIndex, Func<int, T> createItem) {
            return new ShiftableCollectionAllItemsCreateEnumeratorIndexedAccess<T>(this, createItem, startIndex, endIndex);
        }
        public IEnumerable<T> GetExistingItems(int startIndex, int endIndex) {
            return innerCollection.GetExistingItems(startIndex, endIndex);
        }
        public IEnumerable<T> GetExistingItems(int startIndex, int endIndex, bool reverse) {
            return innerCollection.GetExistingItems(startIndex, endIndex, reverse);
        }
        public IEnumerable<T> GetExistingItems(int startIndex, int endIndex, bool reverse, Predicate<T> filter) {
            return innerCollection.GetExistingItems(startIndex, endIndex, reverse, filter);
        }
        public IEnumerator<T> GetExistingItemsEnumerator() {
            return innerCollection.GetExistingItemsEnumerator();
        }
        public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex) {
            return innerCollection.GetExistingItemsEnumerator(startIndex, endIndex);
        }
        public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex, bool reverse) {
            return innerCollection.GetExistingItemsEnumerator(startIndex, endIndex, reverse);
        }
        public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex, bool reverse, Predicate<T> filter) {
            return innerCollection.GetExistingItemsEnumerator(startIndex, endIndex, reverse, filter);
        }
        public IEnumerator<T> GetEnumerator() {
            return innerCollection.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
        public IEnumerable<T> GetAllItems(int startIndex, int endIndex, bool reverse) {
            return innerCollection.GetAllItems(startIndex, endIndex, reverse);
        }
        public IEnumerator<T> GetAllItemsEnumerator(int startIndex, int endIndex, bool reverse) {
            return innerCollection.GetAllItemsEnumerator(startIndex, endIndex, reverse);
        }
        public int IndexOf(T item) {
            return innerCollection.IndexOf(item);
        }
        /// <summary>
        /// With history this creates a shift-down history item; ShiftDownCore bypasses it, and
        /// ShiftUp and ShiftUpCore pair the same way.
        /// </summary>
        public void ShiftDown(int modelItemIndex, int count) {
            GetHistoryRouter().ShiftDown(modelItemIndex, count);
        }
        public void ShiftDownCore(int modelItemIndex, int count) {
            innerCollection.ShiftDown(modelItemIndex, count);
        }
        public void ShiftUp(int index, int count) {
            GetHistoryRouter().ShiftUp(index, count);
        }
        public void ShiftUpCore(int index, int count) {
            innerCollection.ShiftUp(index, count);
        }
        public void ForEach(Action<T> action) {
            innerCollection.ForEach(action);
        }
        public int LookUpLeaf(int startIndex) {
            return innerCollection.LookUpLeaf(startIndex);
        }
        public void ClearRange(int startIndex, int count) {
            innerCollection.ClearRange(startIndex, count);
        }
        public void CopyRangeFrom(ShiftableCollectionLeafIndexedAccess<T> otherLeaf, int index, int count) {
            innerCollection.CopyRangeFrom(otherLeaf, index, count);
        }
        public void CopyRangeFrom(IShiftableCollectionIndexedAccess<T> collection, int index, int count) {
            innerCollection.CopyRangeFrom(collection, index, count);
        }
        #endregion
        /// <summary>
        /// Writes only the writer's id for the item, not its content.
        /// </summary>
        protected internal virtual void SerializeItem(IHistoryWriter writer, T item) {
            writer.Write(writer.GetObjectId(item));
        }
        /// <summary>
        /// Returns default(T) here; derived classes can override it to read items back.
        /// </summary>
        protected internal virtual T DeserializeItem(IHistoryReader reader) {
            return default(T);
        }
    }
    #endregion
}
