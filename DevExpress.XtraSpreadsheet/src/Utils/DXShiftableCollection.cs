/*
 * Stores items of T in a sparse, position-indexed collection split into leaves, each covering a
 * contiguous block of model indexes given by its Offset and Size, kept in ascending offset order.
 * Lookups go through LookUpLeafBinarySearch, which first tries the last-used leaf and otherwise
 * binary-searches the leaf list, returning the complement of the insertion position on a miss;
 * writers then create or enlarge a leaf via PrepareLeaf. ShiftDown opens a gap of count positions
 * and ShiftUp deletes a range, both by splitting or trimming the leaf at the index and moving the
 * offsets of later leaves, then raising AfterShiftDown or AfterShiftUp. The count field tracks
 * occupied slots and every method that adds or clears items adjusts it, while the cached leaf is
 * reset whenever leaves are inserted, removed or moved.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Utils {
	#region ShiftableCollection
	/// <summary>
	/// Unoccupied slots hold default(T); SetItem, ClearRange, CopyRangeFrom and ShiftUp drop a leaf
	/// once it has no items left.
	/// </summary>
	public class ShiftableCollection<T> : IShiftableCollection<T>, IEnumerable<T>, IShiftableCollectionHistoryRouter<T> where T : IIndexedObject {
		public ShiftableCollection() {
			this.leafs = new ShiftableCollectionLeafs<T>();
		}
		/// <summary>
		/// Derives the split and merge thresholds from one size, e.g. 1000 gives max 2000 and min
		/// 500; the parameterless constructor uses 4096, 8192 and 2048, the same ratio.
		/// </summary>
		public ShiftableCollection(int defaultLeafSize)
			: this() {
			this.defaultLeafSize = defaultLeafSize;
			this.maxLeafSize = defaultLeafSize * 2;
			this.minLeafSize = defaultLeafSize / 2;
		}
		int defaultLeafSize = 4096;
		int maxLeafSize = 8192;
		int minLeafSize = 2048;
		readonly ShiftableCollectionLeafs<T> leafs;
		int count;
		/// <summary>
		/// Last leaf found by a lookup and its position in leafs; a null leaf with index -1 means
		/// no cache, and any change to leaf positions must reset both via ResetCachedIndex.
		/// </summary>
		ShiftableCollectionLeaf<T> cachedLeaf;
		int cachedLeafIndex = -1;
		/// <summary>
		/// Guards the lookup methods and the cache fields they update; the shift, set and clear
		/// methods modify leaves without taking it.
		/// </summary>
		object locker = new object();
		public ShiftableCollectionLeafs<T> Leafs { get { return leafs; } }
		public int Count { get { return count; } }
		#region ShiftableCollection::Indexer
		public T this[int index] {
			get { return GetItem(index); }
			set { SetItem(index, value); }
		}
		#endregion
		#region ShiftableCollection::Properties
		/// <summary>
		/// Read the boundary item of the first or last leaf, or default(T) when there are no
		/// leaves.
		/// </summary>
		public T First { get { return Leafs.Count <= 0 ? default(T) : Leafs[0].First; } }
		public T Last { get { return Leafs.Count <= 0 ? default(T) : Leafs[Leafs.Count - 1].Last; } }
		/// <summary>
		/// Emptiness is decided by comparing Last with default(T), so with no leaves this reports
		/// true.
		/// </summary>
		public bool IsEmpty {
			get {
				return Object.Equals(Last, default(T));
			}
		}
		#endregion
		#region ShiftableCollection::OnAfterShiftDown
		ShiftableCollectionAfterModificationEventHandler onAfterShiftDown;
		public event ShiftableCollectionAfterModificationEventHandler AfterShiftDown {
			add { onAfterShiftDown += value; }
			remove { onAfterShiftDown -= value; }
		}
		void RaiseAfterShiftDown(int index, int count) {
			if (onAfterShiftDown != null) {
				ShiftableCollectionAfterModificationEventArgs args = new ShiftableCollectionAfterModificationEventArgs(index, count);
				onAfterShiftDown(this, args);
			}
		}
		#endregion
		#region ShiftableCollection::OnAfterShiftUp
		ShiftableCollectionAfterModificationEventHandler onAfterShiftUp;
		public event ShiftableCollectionAfterModificationEventHandler AfterShiftUp {
			add { onAfterShiftUp += value; }
			remove { onAfterShiftUp -= value; }
		}
		void RaiseAfterShiftUp(int index, int count) {
			if (onAfterShiftUp != null) {
				ShiftableCollectionAfterModificationEventArgs args = new ShiftableCollectionAfterModificationEventArgs(index, count);
				onAfterShiftUp(this, args);
			}
		}
		#endregion
		#region ShiftableCollection::GetItem
		/// <summary>
		/// Returns default(T) when no leaf covers the index, without creating anything.
		/// </summary>
		public T GetItem(int modelItemIndex) {
			ShiftableCollectionLeaf<T> leaf = GetLeafByModelIndex(modelItemIndex);
			if (leaf == null)
				return default(T);
			return leaf[modelItemIndex];
		}
		/// <summary>
		/// Creates the covering leaf if needed and calls createItem only when the slot is null,
		/// counting the new item; an existing item is returned unchanged.
		/// </summary>
		public T GetItemOrCreate(int modelItemIndex, Func<int, T> createItem) {
			ShiftableCollectionLeaf<T> leaf = GetOrCreateLeafByModelIndex(modelItemIndex);
			T item = leaf[modelItemIndex];
			if (item == null) {
				item = createItem(modelItemIndex);
				leaf.Insert(item, modelItemIndex);
				count++;
			}
			return item;
		}
		/// <summary>
		/// Unlike the create variants, a miss yields null and leaves the cache as it was.
		/// </summary>
		internal ShiftableCollectionLeaf<T> GetLeafByModelIndex(int modelItemIndex) {
			lock (locker) {
				int leafIndex = LookUpLeafBinarySearch(modelItemIndex);
				ShiftableCollectionLeaf<T> result = null;
				if (leafIndex >= 0) {
					result = Leafs[leafIndex];
					cachedLeaf = result;
					cachedLeafIndex = leafIndex;
				}
				return result;
			}
		}
		/// <summary>
		/// On a miss the complement of the search result is the insertion position, which
		/// PrepareLeaf turns into the position of a leaf covering the index, either new or an
		/// enlarged neighbour.
		/// </summary>
		ShiftableCollectionLeaf<T> GetOrCreateLeafByModelIndex(int modelItemIndex) {
			lock (locker) {
				int leafIndex = LookUpLeafBinarySearch(modelItemIndex);
				if (leafIndex < 0) { 
					leafIndex = ~leafIndex;
					leafIndex = PrepareLeaf(modelItemIndex, leafIndex);
				}
				ShiftableCollectionLeaf<T> result = Leafs[leafIndex];
				cachedLeaf = result;
				cachedLeafIndex = leafIndex;
				return result;
			}
		}
		/// <summary>
		/// Same steps as GetOrCreateLeafByModelIndex but returns the position, which CopyRangeFrom
		/// needs to remove the leaf if it empties.
		/// </summary>
		int GetOrCreateLeafIndexByModelIndex(int modelItemIndex) {
			lock (locker) {
				int leafIndex = LookUpLeafBinarySearch(modelItemIndex);
				if (leafIndex < 0) { 
					leafIndex = ~leafIndex;
					leafIndex = PrepareLeaf(modelItemIndex, leafIndex);
				}
				ShiftableCollectionLeaf<T> result = Leafs[leafIndex];
				cachedLeaf = result;
				cachedLeafIndex = leafIndex;
				return cachedLeafIndex;
			}
		}
		/// <summary>
		/// Returns the position of the leaf covering modelIndex, or a negative value whose
		/// complement is where such a leaf would go. With a cached leaf, a hit inside it returns at
		/// once and otherwise only the leaves after or before it are searched; e.g. cached leaf 3
		/// covering 4096 to 8191 and index 9000 searches positions 3 to the last.
		/// </summary>
		public int LookUpLeafBinarySearch(int modelIndex) {
			lock (locker) {
				if (cachedLeaf != null) {
					if (modelIndex >= cachedLeaf.Offset) {
						if (modelIndex < cachedLeaf.Offset + cachedLeaf.Size) {
							return cachedLeafIndex;
						}
						else
							return Algorithms.BinarySearchReverseOrder<ShiftableCollectionLeaf<T>>(leafs, new ShiftableCollectionLeafComparable<T>(modelIndex), cachedLeafIndex, leafs.Count - 1);
					}
					else
						return Algorithms.BinarySearchReverseOrder<ShiftableCollectionLeaf<T>>(leafs, new ShiftableCollectionLeafComparable<T>(modelIndex), 0, cachedLeafIndex);
				}
				// Without a cache, an empty list gives -1, i.e. insertion position 0.
				if (leafs.Count == 0)
					return -1;
				else
					return Algorithms.BinarySearchReverseOrder<ShiftableCollectionLeaf<T>>(leafs, new ShiftableCollectionLeafComparable<T>(modelIndex));
			}
		}
		/// <summary>
		/// Aligns the new leaf to a grid of defaultLeafSize counted from the end of the previous
		/// leaf and stops it at the next leaf. E.g. with 4096, previous leaf ending at 8192 and
		/// index 10000: (10000 - 8192) % 4096 = 1808, so the leaf starts at 8192 with size 4096, or
		/// less if the next leaf begins before 12288. Returns the position of the leaf that now
		/// covers the index.
		/// </summary>
		int PrepareLeaf(int modelItemIndex, int leafPosition) {
			int previousLeafEndIndex = 0;
			ShiftableCollectionLeaf<T> previousLeaf = null;
			if (leafPosition > 0) {
				previousLeaf = Leafs[leafPosition - 1];
				previousLeafEndIndex = previousLeaf.Offset + previousLeaf.Size;
			}
			int newLeafStartIndex = modelItemIndex - ((modelItemIndex - previousLeafEndIndex) % defaultLeafSize);
			int newLeafSize = defaultLeafSize;
			ShiftableCollectionLeaf<T> nextLeaf = null;
			if (leafPosition < Leafs.Count) {
				nextLeaf = Leafs[leafPosition];
				newLeafSize = Math.Min(defaultLeafSize, nextLeaf.Offset - newLeafStartIndex);
			}
			// A block below minLeafSize is not created alone: it joins the previous leaf when the
			// index lies within newLeafSize positions of its end, otherwise the next leaf. The
			// size only drops below defaultLeafSize when a next leaf exists.
			if (newLeafSize < minLeafSize) {
				if (previousLeaf != null && modelItemIndex < (previousLeafEndIndex + newLeafSize)) {
					leafPosition = MergeNewLeafWithPrevious(leafPosition, previousLeaf, newLeafStartIndex, newLeafSize);
				}
				else if (nextLeaf != null) {
					MergeNewLeafWithNext(leafPosition, newLeafStartIndex, newLeafSize, nextLeaf);
				}
			}
			else {
				ShiftableCollectionLeaf<T> newLeaf = new ShiftableCollectionLeaf<T>(newLeafStartIndex, newLeafSize);
				InsertLeaf(leafPosition, newLeaf);
			}
			return leafPosition;
		}
		/// <summary>
		/// Extends the next leaf backwards to newLeafStartIndex, recomputing the gap as its offset
		/// minus that start. If the grown leaf would exceed maxLeafSize, the next leaf is first
		/// split at defaultLeafSize and only its front part, still at leafPosition, grows.
		/// </summary>
		void MergeNewLeafWithNext(int leafPosition, int newLeafStartIndex, int newLeafSize, ShiftableCollectionLeaf<T> nextLeaf) {
			ShiftableCollectionLeaf<T> pivotLeaf = null;
			newLeafSize = nextLeaf.Offset - newLeafStartIndex;
			int nextLeafSize = newLeafSize + nextLeaf.Size;
			if (nextLeafSize > maxLeafSize) {
				SplitLeaf(nextLeaf, leafPosition, defaultLeafSize);
				pivotLeaf = Leafs[leafPosition];
			}
			else {
				pivotLeaf = nextLeaf;
			}
			// Items move down by the gap while the offset is lowered by the same amount, so the
			// pivot begins at newLeafStartIndex and the caller's leafPosition still points at it.
			pivotLeaf.ShiftDownItems(pivotLeaf.Offset, newLeafSize);
			pivotLeaf.ShiftOffset(-newLeafSize);
		}
		/// <summary>
		/// Grows the previous leaf forward by newLeafSize or, if that would pass maxLeafSize,
		/// splits it at defaultLeafSize and grows the tail part, which lands at leafPosition.
		/// Returns the grown leaf's position: leafPosition - 1 without a split, leafPosition with
		/// one.
		/// </summary>
		int MergeNewLeafWithPrevious(int leafPosition, ShiftableCollectionLeaf<T> previousLeaf, int newLeafStartIndex, int newLeafSize) {
			ShiftableCollectionLeaf<T> pivotLeaf;
			int oldLeafSize = newLeafStartIndex - previousLeaf.Offset;
			int previousLeafSize = oldLeafSize + newLeafSize;
			if (previousLeafSize > maxLeafSize) {
				SplitLeaf(previousLeaf, leafPosition - 1, defaultLeafSize);
				pivotLeaf = Leafs[leafPosition];
			}
			else {
				pivotLeaf = previousLeaf;
				leafPosition--;
			}
			pivotLeaf.Resize(pivotLeaf.Size + newLeafSize);
			return leafPosition;
		}
		/// <summary>
		/// Positions after the insertion point change, so the cache is dropped.
		/// </summary>
		void InsertLeaf(int leafIndex, ShiftableCollectionLeaf<T> leaf) {
			Leafs.Insert(leafIndex, leaf);
			ResetCachedIndex();
		}
		/// <summary>
		/// Wraps a factory lambda rather than a ready enumerator, so no enumerator is built until
		/// the lambda is invoked.
		/// </summary>
		public IEnumerable<T> GetExistingItems(int startIndex, int endIndex) {
			return new Enumerable<T>(() => GetExistingItemsEnumerator(startIndex, endIndex));
		}
		public IEnumerable<T> GetExistingItems(int startIndex, int endIndex, bool reverse, Predicate<T> filter) {
			return new Enumerable<T>(() => GetExistingItemsEnumerator(startIndex, endIndex, reverse, filter));
		}
		public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex) {
			return GetExistingItemsEnumerator(startIndex, endIndex, false);
		}
		/// <summary>
		/// Forward and reverse walks use different enumerator types; only the reverse one receives
		/// the flag.
		/// </summary>
		public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex, bool reverse) {
			if (!reverse) {
				return new ShiftableCollectionExistingItemsDirectEnumerator<T>(this, startIndex, endIndex);
			}
			else {
				return new ShiftableCollectionExistingItemsEnumerator<T>(this, startIndex, endIndex, reverse);
			}
		}
		public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex, bool reverse, Predicate<T> filter) {
			return new FilteredEnumeratorProxy<T>(GetExistingItemsEnumerator(startIndex, endIndex, reverse), filter);
		}
		/// <summary>
		/// Yields occupied items in ascending leaf order through each leaf's GetExistingItems.
		/// </summary>
		public IEnumerator<T> GetExistingItemsEnumerator() {
			foreach (ShiftableCollectionLeaf<T> leaf in Leafs)
				foreach (T item in leaf.GetExistingItems())
					yield return item;
		}
		public IEnumerable<T> GetAllItems(int startIndex, int endIndex, bool reverse) {
			return new Enumerable<T>(() => GetAllItemsEnumerator(startIndex, endIndex, reverse));
		}
		public IEnumerator<T> GetAllItemsEnumerator(int startIndex, int endIndex, bool reverse) {
			return new ShiftableCollectionAllItemsNULLEnumerator<T>(this, startIndex, endIndex, reverse);
		}
		#endregion
		#region ShiftableCollection::ShiftDown
		/// <summary>
		/// Opens count empty positions at modelItemIndex. ShiftLeafDown handles the leaf holding
		/// the index and returns how many leaves from its position are already placed; every leaf
		/// from there on has its offset raised by count. On a miss the complement is the first leaf
		/// after the index, and it and all later leaves move.
		/// </summary>
		public void ShiftDown(int modelItemIndex, int count) {
			int leafPosition = LookUpLeafBinarySearch(modelItemIndex);
			if (leafPosition >= 0) {
				leafPosition += ShiftLeafDown(leafPosition, modelItemIndex, count);
			}
			else {
				leafPosition = ~leafPosition;
			}
			ShiftLeafs(leafPosition, count);
			RaiseAfterShiftDown(modelItemIndex, count);
		}
		/// <summary>
		/// Returns 0 when the leaf starts at the index, so the whole leaf moves with the rest; 1
		/// when its items are shifted in place or nothing after the index needs moving; otherwise
		/// the result of SplitLeafAtShiftDown. A split happens when the last occupied inner
		/// position plus count reaches maxLeafSize, e.g. 8000 + 500 against 8192.
		/// </summary>
		int ShiftLeafDown(int leafPosition, int modelItemIndex, int count) {
			ShiftableCollectionLeaf<T> leaf = Leafs[leafPosition];
			if (leaf.Offset == modelItemIndex)
				return 0;
			if (leaf.ContainsItemsAfter(modelItemIndex)) {
				if ((leaf.LastInnerIndex + count) >= maxLeafSize) {
					return SplitLeafAtShiftDown(leaf, leafPosition, modelItemIndex, count);
				}
				leaf.ShiftDownItems(modelItemIndex, count);
				return 1;
			}
			return 1;
		}
		/// <summary>
		/// The result starts at 2 because the split leaves the old leaf plus one new leaf at
		/// leafPosition + 1, both already at final offsets; each one found empty is removed and
		/// lowers it. A split point under minLeafSize keeps the old leaf at defaultLeafSize rather
		/// than shrinking it to a tiny block.
		/// </summary>
		int SplitLeafAtShiftDown(ShiftableCollectionLeaf<T> leaf, int leafPosition, int modelItemIndex, int count) {
			int leafSplitIndex = modelItemIndex - leaf.Offset;
			if (leafSplitIndex == 0)
				return 0;
			int leafIndexDecrease = 2;
			if (leafSplitIndex < minLeafSize) {
				SplitLeafAtShiftDownAtPosition(leaf, leafPosition, count, leafSplitIndex, defaultLeafSize);
			}
			else {
				SplitLeafAtShiftDownAtPosition(leaf, leafPosition, count, leafSplitIndex, leafSplitIndex);
			}
			// The new leaf is checked first so removing it does not change leafPosition for the
			// old one.
			if (Leafs[leafPosition + 1].IsEmpty) {
				RemoveLeaf(leafPosition + 1);
				leafIndexDecrease--;
			}
			if (leaf.IsEmpty) {
				RemoveLeaf(leafPosition);
				leafIndexDecrease--;
			}
			return leafIndexDecrease;
		}
		void RemoveLeaf(int index) {
			leafs.RemoveAt(index);
			ResetCachedIndex();
		}
		/// <summary>
		/// itemsToMoveCount counts positions from the split to the leaf end, and freeItemsCount is
		/// how far the gap reaches beyond them. When the gap is shorter than the tail, e.g. size
		/// 8192, split 3000, count 1000 gives -4192, the leaf is split at defaultLeafSize and
		/// shifted inside the half holding the split point; otherwise the tail moves into a new
		/// leaf.
		/// </summary>
		void SplitLeafAtShiftDownAtPosition(ShiftableCollectionLeaf<T> leaf, int leafPosition, int count, int leafSplitIndex, int currentLeafTargetSize) {
			int itemsToMoveCount = leaf.Size - leafSplitIndex;
			int freeItemsCount = count - itemsToMoveCount;
			if (freeItemsCount < 0) {
				if (leafSplitIndex <= defaultLeafSize)
					SplitLeafAndShiftDownCurrent(leaf, leafPosition, count, leafSplitIndex);
				else
					SplitLeafAndShiftDownNext(leaf, leafPosition, count, leafSplitIndex);
				return;
			}
			SplitLeafAtShiftDownAtPositionCore(leaf, leafPosition, count, leafSplitIndex, currentLeafTargetSize, itemsToMoveCount, freeItemsCount);
		}
		/// <summary>
		/// Builds a new leaf for the moved tail at an offset aligned to defaultLeafSize. E.g.
		/// default 4096, leaf at 0 of size 8192, split 3000, count 10000, no next leaf: tail 5192,
		/// free 4808; maxNewLeafOffset = 8192 + 4808 - 712 = 12288; newItemStartIndex = 712; size =
		/// max(4096, 712 + 5192) = 5904. The item from 3000 lands at 13000, and the old leaf
		/// shrinks to 3000.
		/// </summary>
		void SplitLeafAtShiftDownAtPositionCore(ShiftableCollectionLeaf<T> leaf, int leafPosition, int count, int leafSplitIndex, int currentLeafTargetSize, int itemsToMoveCount, int freeItemsCount) {
			int newLeafStartIndex = leaf.Offset + currentLeafTargetSize;
			int maxNewLeafOffset = leaf.Offset + leaf.Size + freeItemsCount - freeItemsCount % defaultLeafSize;
			maxNewLeafOffset = maxNewLeafOffset - (maxNewLeafOffset % defaultLeafSize); 
			// The next leaf's offset is taken after the pending shift by count, since ShiftLeafs
			// moves it later; without a next leaf the limit is Int32.MaxValue.
			int nextLeafOffset = Leafs.Count > (leafPosition + 1) ? (Leafs[leafPosition + 1].Offset + count) : Int32.MaxValue;
			// If the aligned offset would leave less than minLeafSize before the next leaf, the
			// new leaf starts earlier by the space after the current leaf's target end, or by
			// defaultLeafSize when that space exceeds maxLeafSize.
			if (nextLeafOffset - maxNewLeafOffset < minLeafSize) {
				int freeSpaceCount = maxNewLeafOffset - newLeafStartIndex;
				if (freeSpaceCount > maxLeafSize)
					freeSpaceCount = defaultLeafSize;
				maxNewLeafOffset -= freeSpaceCount;
			}
			// The new leaf must start early enough for every moved position to fit before the next
			// leaf.
			int maxAvailableIndex = nextLeafOffset - itemsToMoveCount;
			maxNewLeafOffset = Math.Min(maxNewLeafOffset, maxAvailableIndex);
			// Inner position of the first moved item, chosen so it ends up at its old index plus
			// count.
			int newItemStartIndex = leaf.Offset + leafSplitIndex + count - maxNewLeafOffset;
			int newLeafSize = Math.Min(nextLeafOffset - maxNewLeafOffset, defaultLeafSize);
			// The size is capped at defaultLeafSize and the gap to the next leaf but raised to
			// hold every moved position; if it is still under minLeafSize the plain split path is
			// used.
			newLeafSize = Math.Max(newLeafSize, newItemStartIndex + itemsToMoveCount);
			if (newLeafSize < minLeafSize) {
				SplitLeafAndShiftDownNext(leaf, leafPosition, count, leafSplitIndex);
				return;
			}
			ShiftableCollectionLeaf<T> newLeaf = new ShiftableCollectionLeaf<T>(maxNewLeafOffset, newLeafSize);
			newLeaf.CopyFrom(leaf, leafSplitIndex, newItemStartIndex, itemsToMoveCount);
			// The old leaf takes its target size, and slots from the split point on, already
			// copied to the new leaf, are cleared; they remain only when the target exceeds the
			// split point.
			if (leaf.Size != currentLeafTargetSize) {
				leaf.Resize(currentLeafTargetSize);
			}
			if (leaf.Size > leafSplitIndex) {
				leaf.Clear(leafSplitIndex, leaf.Size - leafSplitIndex);
			}
			InsertLeaf(leafPosition + 1, newLeaf);
		}
		/// <summary>
		/// Splits at defaultLeafSize and shifts inside the second part, now at leafPosition + 1.
		/// </summary>
		void SplitLeafAndShiftDownNext(ShiftableCollectionLeaf<T> leaf, int leafPosition, int count, int leafSplitIndex) {
			int modelItemIndex = leafSplitIndex + leaf.Offset;
			SplitLeaf(leaf, leafPosition, defaultLeafSize);
			leaf = Leafs[leafPosition + 1];
			leaf.ShiftDownItems(modelItemIndex, count);
		}
		/// <summary>
		/// Splits at defaultLeafSize, shifts inside the first part, and moves the second part by
		/// count, since it lies after the index and ShiftLeafs starts two positions further on.
		/// </summary>
		void SplitLeafAndShiftDownCurrent(ShiftableCollectionLeaf<T> leaf, int leafPosition, int count, int leafSplitIndex) {
			int modelItemIndex = leafSplitIndex + leaf.Offset;
			SplitLeaf(leaf, leafPosition, defaultLeafSize);
			leaf.ShiftDownItems(modelItemIndex, count);
			Leafs[leafPosition + 1].ShiftOffset(count);
		}
		/// <summary>
		/// The original keeps inner positions below splitAtPosition and a new leaf right after it
		/// takes the rest at the same model indexes; e.g. offset 8192, size 8192, split 4096 gives
		/// leaves at 8192 and 12288, each 4096 long.
		/// </summary>
		void SplitLeaf(ShiftableCollectionLeaf<T> leaf, int leafPosition, int splitAtPosition) {
			int newLeafSize = leaf.Size - splitAtPosition;
			ShiftableCollectionLeaf<T> newLeaf = new ShiftableCollectionLeaf<T>(leaf.Offset + splitAtPosition, newLeafSize);
			newLeaf.CopyFrom(leaf, splitAtPosition, 0, newLeafSize);
			leaf.Resize(splitAtPosition);
			InsertLeaf(leafPosition + 1, newLeaf);
			ResetCachedIndex();
		}
		/// <summary>
		/// Adds offset, negative for ShiftUp, to each leaf from leafPosition on; the cache is
		/// dropped if the cached leaf was among them.
		/// </summary>
		void ShiftLeafs(int leafPosition, int offset) {
			for (int i = leafPosition; i < Leafs.Count; i++)
				Leafs[i].ShiftOffset(offset);
			if (cachedLeafIndex >= leafPosition)
				ResetCachedIndex();
		}
		#endregion
		/// <summary>
		/// Deletes positions index to index + count - 1 and moves later items up by count. The
		/// leaves holding the first and last deleted positions are trimmed; leaves between them,
		/// plus either end leaf that was fully covered or emptied, are removed afterwards with
		/// their item counts subtracted. Leaves after the end leaf move by -count before that
		/// removal.
		/// </summary>
		public void ShiftUp(int index, int count) {
			int startLeafPosition = LookUpLeafBinarySearch(index);
			int endLeafPosition = LookUpLeafBinarySearch(index + count - 1);
			int fullyRemovedLeafStartIndex = startLeafPosition;
			int fullyRemovedLeafEndIndex = endLeafPosition;
			if (startLeafPosition >= 0) {
				fullyRemovedLeafStartIndex = RemoveAllItemsAfter(index, count, startLeafPosition, fullyRemovedLeafStartIndex);
			}
			else {
				fullyRemovedLeafStartIndex = ~startLeafPosition;
			}
			// When both ends hit the same leaf, RemoveAllItemsAfter has already trimmed it, so
			// only the shift start advances past it.
			if (endLeafPosition >= 0) {
				if (endLeafPosition != startLeafPosition)
					fullyRemovedLeafEndIndex = RemoveAllItemsBefore(index, count, endLeafPosition, fullyRemovedLeafEndIndex);
				endLeafPosition++;
			}
			else {
				// On a miss the complement is the first leaf after the range, where shifting
				// starts, and full removal ends just before it.
				endLeafPosition = ~endLeafPosition;
				fullyRemovedLeafEndIndex = (endLeafPosition - 1);
			}
			ShiftLeafs(endLeafPosition, -count);
			// Nothing is removed when the start moved past the end, e.g. a single trimmed leaf
			// that kept items.
			if (fullyRemovedLeafStartIndex >= 0 && fullyRemovedLeafStartIndex <= fullyRemovedLeafEndIndex) {
				int fullyRemovedLeafsCount = fullyRemovedLeafEndIndex - fullyRemovedLeafStartIndex + 1;
				for (int i = fullyRemovedLeafStartIndex; i <= fullyRemovedLeafEndIndex; i++)
					this.count -= leafs[i].Count;
				leafs.RemoveRange(fullyRemovedLeafStartIndex, fullyRemovedLeafsCount);
				ResetCachedIndex();
			}
			RaiseAfterShiftUp(index, count);
		}
		/// <summary>
		/// Trims the front of the last touched leaf up to the range end. E.g. offset 4096, index
		/// 3000, count 2000: removeBeforeOffset = 904 and the offset moves by 904 - 2000 = -1096,
		/// so 4096 becomes 3000, the index. A leaf lying wholly inside the range, or emptied, stays
		/// in the full-removal span.
		/// </summary>
		int RemoveAllItemsBefore(int index, int count, int endLeafPosition, int fullyRemovedLeafEndIndex) {
			ShiftableCollectionLeaf<T> lastLeaf = Leafs[endLeafPosition];
			int removeBeforeOffset = index + count - lastLeaf.Offset;
			if (removeBeforeOffset < lastLeaf.Size) {
				this.count -= lastLeaf.RemoveAndResize(0, removeBeforeOffset);
				if (!lastLeaf.IsEmpty) {
					lastLeaf.ShiftOffset(removeBeforeOffset - count);
					fullyRemovedLeafEndIndex--;
				}
			}
			return fullyRemovedLeafEndIndex;
		}
		/// <summary>
		/// Trims the first touched leaf from the range start to the range end or its own end. A
		/// leaf starting exactly at index and ending inside the range is left for full removal; if
		/// trimming leaves items, the leaf is excluded from that span.
		/// </summary>
		int RemoveAllItemsAfter(int index, int count, int startLeafPosition, int fullyRemovedLeafStartIndex) {
			ShiftableCollectionLeaf<T> firstLeaf = Leafs[startLeafPosition];
			int removeAfterOffset = index - firstLeaf.Offset;
			int removeCount = Math.Min(firstLeaf.Size - removeAfterOffset, count);
			if (removeAfterOffset > 0 || removeCount < firstLeaf.Size) {
				this.count -= firstLeaf.RemoveAndResize(removeAfterOffset, removeCount);
				if (!firstLeaf.IsEmpty) {
					fullyRemovedLeafStartIndex++;
				}
			}
			return fullyRemovedLeafStartIndex;
		}
		void ResetCachedIndex() {
			cachedLeaf = null;
			cachedLeafIndex = -1;
		}
		#region IShiftableCollection Members
		public void Clear() {
			leafs.Clear();
			count = 0;
			ResetCachedIndex();
		}
		public bool Contains(T item) {
			return Contains(item.Index);
		}
		/// <summary>
		/// Looks up the covering leaf without creating one; an uncovered index gives false, and a
		/// covered slot is compared with default(T) as object references.
		/// </summary>
		public bool Contains(int index) {
			int leafIndex = LookUpLeafBinarySearch(index);
			if (leafIndex >= 0)
				return ((object)leafs[leafIndex][index] != (object)default(T));
			return false;
		}
		/// <summary>
		/// Writes only occupied items, in leaf order, into consecutive array slots from arrayIndex,
		/// so model positions are not kept.
		/// </summary>
		public void CopyTo(T[] array, int arrayIndex) {
			foreach (ShiftableCollectionLeaf<T> leaf in Leafs)
				foreach (T item in leaf.GetExistingItems())
					array[arrayIndex++] = item;
		}
		#endregion
		#region IEnumerable Members
		public IEnumerator<T> GetEnumerator() {
			return GetExistingItemsEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetExistingItemsEnumerator();
		}
		#endregion
		#region ShiftableCollection::Enumerator
		public IEnumerator<T> GetAllItemsEnumerator(int startIndex, int endIndex, Func<int, T> createItem) {
			return new ShiftableCollectionAllItemsCreateEnumerator<T>(this, createItem, startIndex, endIndex);
		}
		#endregion
		/// <summary>
		/// The result is item.Index once Contains finds a slot at that index occupied.
		/// </summary>
		public int IndexOf(T item) {
			if (!Contains(item))
				return -1;
			return item.Index;
		}
		/// <summary>
		/// Stores item at index or clears the slot when item is null; writing null to an uncovered
		/// index does nothing and creates no leaf. The element count changes only when leaf.Insert
		/// returns true with a non-null item (+1) or false with a null item (-1), and a leaf left
		/// empty by the latter is removed.
		/// </summary>
		public void SetItem(int index, T item) {
			int leafIndex = LookUpLeafBinarySearch(index);
			if (leafIndex < 0) { 
				if (item == null)
					return;
				leafIndex = ~leafIndex;
				leafIndex = PrepareLeaf(index, leafIndex);
			}
			ShiftableCollectionLeaf<T> leaf = Leafs[leafIndex];
			cachedLeaf = leaf;
			cachedLeafIndex = leafIndex;
			if (leaf.Insert(item, index)) {
				if (item != null)
					this.count++;
			}
			else {
				if (item == null) {
					this.count--;
					if (leaf.IsEmpty) {
						RemoveLeaf(leafIndex);
					}
				}
			}
		}
		public void ClearItem(int index) {
			SetItem(index, default(T));
		}
		public void ForEach(Action<T> action) {
			foreach (T item in this)
				action(item);
		}
		/// <summary>
		/// Makes positions startIndex to startIndex + count - 1 match the other collection by
		/// alternating between its gaps and leaves: in a gap (copyFromCurrent true) this range is
		/// cleared up to the next other leaf's first occupied position, and on a leaf slots up to
		/// its last occupied position are copied. Each step toggles the mode and continues after
		/// endIndex; the walk starts in gap mode when startIndex lies outside the other
		/// collection's leaves.
		/// </summary>
		public void CopyRangeFrom(IShiftableCollection<T> collection, int startIndex, int count) {
			bool copyFromCurrent = false;
			int endIndex = -1;
			int currentIndex = startIndex;
			ShiftableCollectionLeaf<T> otherLeaf = null;
			int otherLeafIndex = collection.LookUpLeafBinarySearch(startIndex);
			if (otherLeafIndex < 0) {
				otherLeafIndex = ~otherLeafIndex;
				copyFromCurrent = true;
			}
			while (currentIndex < startIndex + count) {
				if (copyFromCurrent) {
					if (otherLeafIndex < collection.Leafs.Count) {
						otherLeaf = collection.Leafs[otherLeafIndex];
						endIndex = Math.Min(otherLeaf.Offset + otherLeaf.FirstInnerIndex, startIndex + count) - 1;
					}
					else {
						// Past the other collection's last leaf, the rest of the range is cleared.
						endIndex = startIndex + count - 1;
					}
					ClearRange(currentIndex, endIndex - currentIndex + 1);
				}
				else {
					otherLeaf = collection.Leafs[otherLeafIndex];
					// Max with startIndex keeps endIndex in the range when the leaf's last item
					// lies before it.
					endIndex = Math.Min(Math.Max(startIndex, otherLeaf.Offset + otherLeaf.LastInnerIndex), startIndex + count - 1);
					CopyRangeFrom(otherLeaf, currentIndex, endIndex - currentIndex + 1);
					otherLeafIndex++;
				}
				copyFromCurrent = !copyFromCurrent;
				currentIndex = endIndex + 1;
			}
		}
		/// <summary>
		/// Copies slots of otherLeaf into this collection leaf by leaf, creating target leaves as
		/// needed. The parameter count shadows the field, so the total is adjusted through
		/// this.count by the change in the target leaf's Count, which may rise or fall; a target
		/// leaf left empty is removed. E.g. target leaves 0 to 4095 and 4096 to 8191, index 4000,
		/// count 200: 96 slots are copied, then 104.
		/// </summary>
		public void CopyRangeFrom(ShiftableCollectionLeaf<T> otherLeaf, int index, int count) {
			if (count <= 0)
				return;
			int endIndex = index + count - 1;
			while (index <= endIndex) {
				int leafIndex = GetOrCreateLeafIndexByModelIndex(index);
				ShiftableCollectionLeaf<T> thisLeaf = Leafs[leafIndex];
				int leafOffset = index - thisLeaf.Offset;
				int currentCount = Math.Min(thisLeaf.Size - leafOffset, count);
				int prevCount = thisLeaf.Count;
				thisLeaf.CopyFrom(otherLeaf, index - otherLeaf.Offset, leafOffset, currentCount);
				this.count -= (prevCount - thisLeaf.Count);
				if (thisLeaf.IsEmpty)
					RemoveLeaf(leafIndex);
				index += currentCount;
				count -= currentCount;
			}
		}
		/// <summary>
		/// Clears positions startIndex to startIndex + count - 1, starting at the covering leaf or
		/// the first one after it and ending at the first leaf that starts past the range. A leaf
		/// whose occupied span lies wholly in the range is removed with its whole count, and the
		/// loop stays at that position since the next leaf moves into it; otherwise only
		/// overlapping slots are cleared.
		/// </summary>
		public void ClearRange(int startIndex, int count) {
			if (count <= 0)
				return;
			int currentLeafIndex = LookUpLeafBinarySearch(startIndex);
			if (currentLeafIndex < 0)
				currentLeafIndex = ~currentLeafIndex;
			int endOffset = startIndex + count - 1;
			while (currentLeafIndex < leafs.Count) {
				ShiftableCollectionLeaf<T> leaf = Leafs[currentLeafIndex];
				if (leaf.Offset > endOffset)
					return;
				// fromInner and toInner bound the overlap in inner positions; e.g. a leaf at 4096
				// of size 4096 and range 5000 to 9999 give 904 to 4096.
				int fromInner = Math.Max(startIndex, leaf.Offset) - leaf.Offset;
				int toInner = Math.Min(endOffset - leaf.Offset + 1, leaf.Size);
				int removeCount = toInner - fromInner;
				if (fromInner <= leaf.FirstInnerIndex && (removeCount + fromInner) > leaf.LastInnerIndex) {
					this.count -= leaf.Count;
					RemoveLeaf(currentLeafIndex);
				}
				else {
					int oldCount = leaf.Count;
					leaf.Clear(fromInner, removeCount);
					this.count -= (oldCount - leaf.Count);
					currentLeafIndex++;
				}
			}
		}
		public override string ToString() {
			return base.ToString();
		}
	}
	#endregion
}
