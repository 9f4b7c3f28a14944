/*
 * Stores items sparsely by model index in an ordered list of leaves, each covering a contiguous
 * range given by its Offset and Size. A parallel array keeps one entry per defaultLeafSize-aligned
 * segment of the index space, so LookUpLeaf can find a leaf without searching the whole leaf list.
 * Reads, writes and copies resolve a leaf, create or merge one through PrepareLeaf when the index
 * falls in a gap, and then work inside it. ShiftDown and ShiftUp insert or remove index ranges by
 * moving leaf offsets and splitting or dropping leaves. Every structural change must be followed
 * by an index rebuild before the next lookup, and the stored-item count is adjusted alongside.
 */
namespace DevExpress.XtraSpreadsheet.Utils {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	public class ShiftableCollectionIndexedAccess<T> : IShiftableCollectionIndexedAccess<T>, IShiftableCollectionHistoryRouter<T>
		where T : IIndexedObjectColumns {
		readonly ShiftableCollectionLeafsIndexedAccess<T> leafs;
		/// <summary>
		/// One entry per segment of defaultLeafSize indices. A non-negative value is a leaf
		/// position; a negative value is the complement of the position where a leaf would be
		/// inserted. StartIndex and EndIndex bound the leaves that can overlap the segment.
		/// </summary>
		readonly LeafIndex[] leafIndices;
		readonly int capacity;
		int defaultLeafSize;
		/// <summary>
		/// The constructor overwrites both limits with twice and half of defaultLeafSize.
		/// </summary>
		int maxLeafSize = 8192;
		int minLeafSize = 2048;
		/// <summary>
		/// Number of non-null items stored, kept in step by every method that inserts, clears or
		/// removes.
		/// </summary>
		int count;
		const int defaultLeafSizeConst = 4096;
		#region ShiftableCollectionBase<T> implementation
		/// <summary>
		/// Capacity must be a larger exact multiple of the leaf size. For example, 1048576 with the
		/// default 4096 gives 256 segment entries.
		/// </summary>
		public ShiftableCollectionIndexedAccess(int capacity, int defaultLeafSize) {
			if (capacity <= defaultLeafSize)
				throw new ArgumentException("Collection capacity should be greater than the default leaf size");
			if (capacity % defaultLeafSize != 0)
				throw new ArgumentException("Capacity should be a multiple of defaultLeafSize");
			this.capacity = capacity;
			this.defaultLeafSize = defaultLeafSize;
			this.maxLeafSize = defaultLeafSize * 2;
			this.minLeafSize = defaultLeafSize / 2;
			this.leafs = new ShiftableCollectionLeafsIndexedAccess<T>();
			int size = capacity / defaultLeafSize;
			// 85000 is the .NET large object heap threshold in bytes, so the index array is kept
			// below it.
			if (size * 2 > 85000)
				throw new ArgumentException("Inner collection will be located in LOH. Try decreasing the defaultLeafSize.");
			this.leafIndices = new LeafIndex[capacity / defaultLeafSize];
			InitializeIndices();
		}
		public ShiftableCollectionIndexedAccess(int capacity) : this(capacity, defaultLeafSizeConst) { }
		public ShiftableCollectionLeafsIndexedAccess<T> Leafs { get { return leafs; } }
		public int Count { get { return count; } }
		public T this[int index] {
			get { return GetItem(index); }
			set { SetItem(index, value); }
		}
		public T First { 
			get { 
				if (Leafs.Count <= 0)
					return default(T);
				return Leafs[0].First;
			} 
		}
		public T Last {
			get {
				if (Leafs.Count <= 0)
					return default(T);
				return Leafs[Leafs.Count - 1].Last;
			}
		}
		/// <summary>
		/// Only the last item of the last leaf is tested, so any non-default Last counts as
		/// non-empty.
		/// </summary>
		public bool IsEmpty { get { return Object.Equals(Last, default(T)); } }
		void InitializeIndices() {
			// -1 is ~0, which LookUpLeaf reads as "no leaf here, insert at position 0" for every
			// segment.
			short invalidLeafIndex = -1;
			for (int i = 0; i < leafIndices.Length; i++)
				leafIndices[i] = invalidLeafIndex;
		}
		ShiftableCollectionAfterModificationEventHandler onAfterShiftDown;
		public event ShiftableCollectionAfterModificationEventHandler AfterShiftDown { add { onAfterShiftDown += value; } remove { onAfterShiftDown -= value; } }
		void RaiseAfterShiftDown(int index, int count) {
			if (onAfterShiftDown != null) {
				ShiftableCollectionAfterModificationEventArgs e = new ShiftableCollectionAfterModificationEventArgs(index, count);
				onAfterShiftDown(this, e);
			}
		}
		ShiftableCollectionAfterModificationEventHandler onAfterShiftUp;
		public event ShiftableCollectionAfterModificationEventHandler AfterShiftUp { add { onAfterShiftUp += value; } remove { onAfterShiftUp -= value; } }
		void RaiseAfterShiftUp(int index, int count) {
			if (onAfterShiftUp != null) {
				ShiftableCollectionAfterModificationEventArgs e = new ShiftableCollectionAfterModificationEventArgs(index, count);
				onAfterShiftUp(this, e);
			}
		}
		public int GetLastItemIndex() {
			T last = Last;
			if (last == null)
				return -1;
			return last.RowIndex;
		}
		/// <summary>
		/// A gap yields default(T), and no leaf is created on read.
		/// </summary>
		public T GetItem(int modelItemIndex) {
			int leafPosition = LookUpLeaf(modelItemIndex);
			if (leafPosition < 0)
				return default(T);
			ShiftableCollectionLeafIndexedAccess<T> leaf = Leafs[leafPosition];
			return leaf[modelItemIndex];
		}
		/// <summary>
		/// Creates the covering leaf if needed, then creates the item only when its slot is null,
		/// so a repeated call returns the same instance and counts it once.
		/// </summary>
		public T GetItemOrCreate(int modelItemIndex, Func<int, T> createItem) {
			ShiftableCollectionLeafIndexedAccess<T> leaf = GetOrCreateLeafByModelIndex(modelItemIndex);
			T item = leaf[modelItemIndex];
			if (item == null) {
				item = createItem(modelItemIndex);
				leaf.Insert(item, modelItemIndex);
				this.count++;
			}
			return item;
		}
		protected ShiftableCollectionLeafIndexedAccess<T> GetOrCreateLeafByModelIndex(int modelItemIndex) {
			int leafPosition = GetOrCreateLeafIndexByModelIndex(modelItemIndex);
			return Leafs[leafPosition];
		}
		int GetOrCreateLeafIndexByModelIndex(int modelItemIndex) {
			int leafPosition = LookUpLeaf(modelItemIndex);
			if (leafPosition < 0) {
				// A negative lookup result is the complement of the insertion position, in the
				// same style as List.BinarySearch.
				leafPosition = ~leafPosition;
				leafPosition = PrepareLeaf(modelItemIndex, leafPosition);
			}
			return leafPosition;
		}
		/// <summary>
		/// After a leaf is inserted, every leaf behind it has moved one position up. The segment
		/// where the new leaf ends keeps its start but has its end bound moved, and all later
		/// segments are renumbered with MoveDown.
		/// </summary>
		void UpdateIndicesAfterInsertLeaf(int leafPosition) {
			UpdateIndicesForLeaf(leafPosition, Leafs[leafPosition]);
			int offset = Leafs[leafPosition].Offset;
			int size = Leafs[leafPosition].Size;
			// Clamped so a leaf that reaches the capacity end still maps to the last segment.
			int leafIndicesIndex = Math.Min((offset + size - 1) / defaultLeafSize, leafIndices.Length - 1);
			if ((offset + size) % defaultLeafSize != 0) {
				LeafIndex info = leafIndices[leafIndicesIndex];
				leafIndices[leafIndicesIndex] = new LeafIndex(info.StartIndex, LeafIndex.MoveDown(info.EndIndex, 1));
			}
			leafIndicesIndex++;
			ShiftDownLeafIndices(leafIndicesIndex, 1);
		}
		void ShiftDownLeafIndices(int startLeafIndex, int count) {
			for (int i = startLeafIndex; i < leafIndices.Length; i++)
				leafIndices[i] = leafIndices[i].MoveDown(count);
		}
		/// <summary>
		/// Reads the segment entry for modelIndex. A resolved entry is returned as is, either a
		/// leaf position or a complemented gap. Otherwise the candidate leaves from StartIndex to
		/// EndIndex are scanned in order with CompareTo. Example: entry (2, ~4) tests leaves 2 and
		/// 3, and an index past leaf 3 returns ~4.
		/// </summary>
		public int LookUpLeaf(int modelIndex) {
			LeafIndex info = leafIndices[modelIndex / defaultLeafSize];
			if (info.IsConcrete())
				return info.StartIndex;
			int startPosition = info.StartIndex;
			int endPosition = info.EndIndex;
			if (startPosition < 0)
				startPosition = ~startPosition;
			int leafPosition = endPosition;
			// A complemented end bound means the last candidate is the leaf just before that
			// insertion position.
			if (endPosition < 0)
				leafPosition = ~endPosition - 1;
			do {
				ShiftableCollectionLeafIndexedAccess<T> leaf = leafs[startPosition];
				int compareResult = leaf.CompareTo(modelIndex);
				if (compareResult == 0)
					return startPosition;
				// The leaf starts after the index, so the index lies in the gap before it.
				if (compareResult > 0)
					return ~startPosition;
				startPosition = startPosition + 1;
			} while (startPosition <= leafPosition);
			return endPosition;
		}
		/// <summary>
		/// Rebuilds segment entries from the segment of firstChangedItemIndex onward, walking
		/// leaves from startLeafIndex. Call it after any change that adds, removes or moves leaves.
		/// </summary>
		void RecreateIndices(int firstChangedItemIndex, short startLeafIndex) {
			short actualStartIndex = (short)(firstChangedItemIndex / defaultLeafSize);
			bool isStartExact = (firstChangedItemIndex % defaultLeafSize == 0);
			// A segment that is only partly changed keeps the start bound from leaves before it,
			// and its end bound is pointed at startLeafIndex.
			if (!isStartExact) {
				leafIndices[actualStartIndex] = new LeafIndex(leafIndices[actualStartIndex].StartIndex, (short)~startLeafIndex);
				actualStartIndex++;
			}
			if (Leafs.Count <= 0) {
				InitializeIndices();
				return;
			}
			short lastActualIndex = actualStartIndex;
			for (short leafPosition = startLeafIndex; leafPosition < Leafs.Count; leafPosition++) {
				ShiftableCollectionLeafIndexedAccess<T> leaf = Leafs[leafPosition];
				int offsetIndex = leaf.Offset / defaultLeafSize;
				// Segments between the previous leaf and this one are gaps that insert before this
				// leaf.
				for (int modelListPositionIndex = lastActualIndex; modelListPositionIndex <= offsetIndex; modelListPositionIndex++)
					leafIndices[modelListPositionIndex] = (short)~leafPosition;
				short startIndex = leafPosition;
				short endIndex = leafPosition;
				if (leaf.Offset % defaultLeafSize != 0)
					startIndex = (short)leafIndices[offsetIndex];
				if ((leaf.Offset + leaf.Size) % defaultLeafSize != 0)
					endIndex = (short)~(leafPosition + 1);
				int endLeafIndices = (short)Math.Min((leaf.Offset + leaf.Size - 1) / defaultLeafSize, leafIndices.Length - 1);
				// A leaf spanning several segments owns the middle ones outright. The last segment
				// starts at this leaf and may end in the gap after it.
				if (endLeafIndices > offsetIndex) {
					for (int modelListPositionIndex = offsetIndex + 1; modelListPositionIndex < endLeafIndices; modelListPositionIndex++)
						leafIndices[modelListPositionIndex] = leafPosition;
					leafIndices[endLeafIndices] = new LeafIndex(leafPosition, endIndex);
					endIndex = leafPosition;
				}
				leafIndices[offsetIndex] = new LeafIndex(startIndex, endIndex);
				lastActualIndex = (short)(endLeafIndices + 1);
			}
			// Segments after the last leaf all report insertion at the end of the list.
			int invalidIndex = ~leafs.Count;
			for (int modelListPositionIndex = lastActualIndex; modelListPositionIndex < leafIndices.Length; modelListPositionIndex++)
				leafIndices[modelListPositionIndex] = invalidIndex;			
		}
		/// <summary>
		/// Makes a leaf cover modelItemIndex and returns its position. The new leaf starts at the
		/// index rounded down to a segment, but not before the previous leaf ends, and is cut short
		/// by the next leaf and by maxLeafSize. Example with 4096: previous leaf ends at 5000,
		/// index 6000, next leaf at 6500. Start is 5000 and size is 1500, which is below 2048, and
		/// 6000 &lt; 6500, so the previous leaf grows instead.
		/// </summary>
		int PrepareLeaf(int modelItemIndex, int leafPosition) {
			int leafSegmentStartIndex = 0;
			ShiftableCollectionLeafIndexedAccess<T> previousLeaf = null;
			if (leafPosition > 0) {
				previousLeaf = Leafs[leafPosition - 1];
				leafSegmentStartIndex = previousLeaf.Offset + previousLeaf.Size;
			}
			int newLeafStartIndex = Math.Max(leafSegmentStartIndex, modelItemIndex - modelItemIndex % defaultLeafSize);
			int newLeafSize = defaultLeafSize;
			ShiftableCollectionLeafIndexedAccess<T> nextLeaf = null;
			if (leafPosition < Leafs.Count) {
				nextLeaf = Leafs[leafPosition];
				newLeafSize = Math.Min(maxLeafSize, nextLeaf.Offset - newLeafStartIndex);
			}
			// A gap too small for its own leaf is absorbed by a neighbour.
			if (newLeafSize < minLeafSize) {
				if (previousLeaf != null && modelItemIndex < leafSegmentStartIndex + newLeafSize)
					leafPosition = MergeNewLeafWithPrevious(leafPosition, previousLeaf, newLeafStartIndex, newLeafSize);
				else if (nextLeaf != null)
					MergeNewLeafWithNext(leafPosition, newLeafStartIndex, newLeafSize, nextLeaf);
			} else {
				ShiftableCollectionLeafIndexedAccess<T> leaf = new ShiftableCollectionLeafIndexedAccess<T>(newLeafStartIndex, newLeafSize);
				InsertLeaf(leafPosition, leaf);
				UpdateIndicesAfterInsertLeaf(leafPosition);
			}
			return leafPosition;
		}
		/// <summary>
		/// Extends nextLeaf backward to newLeafStartIndex by pushing its items down and lowering
		/// its offset. If the result would exceed maxLeafSize, it first splits so that only the
		/// first part grows.
		/// </summary>
		void MergeNewLeafWithNext(int leafPosition, int newLeafStartIndex, int newLeafSize, ShiftableCollectionLeafIndexedAccess<T> nextLeaf) {
			ShiftableCollectionLeafIndexedAccess<T> resultLeaf = null;
			newLeafSize = nextLeaf.Offset - newLeafStartIndex;
			if (newLeafSize + nextLeaf.Size > maxLeafSize) {
				SplitLeaf(nextLeaf, leafPosition, defaultLeafSize);
				resultLeaf = Leafs[leafPosition];
			} else
				resultLeaf = nextLeaf;
			resultLeaf.ShiftDownItems(resultLeaf.Offset, newLeafSize);
			resultLeaf.ShiftOffset(-newLeafSize);
			UpdateIndicesForLeaf(leafPosition, resultLeaf);
		}
		/// <summary>
		/// Grows the previous leaf over the gap and returns the position of the leaf that now
		/// covers the index. If the previous leaf would exceed maxLeafSize, it splits and the new
		/// second part grows instead.
		/// </summary>
		int MergeNewLeafWithPrevious(int leafPosition, ShiftableCollectionLeafIndexedAccess<T> previousLeaf, int newLeafStartIndex, int newLeafSize) {
			ShiftableCollectionLeafIndexedAccess<T> resultLeaf;
			if (newLeafStartIndex - previousLeaf.Offset + newLeafSize > maxLeafSize) {
				SplitLeaf(previousLeaf, leafPosition - 1, defaultLeafSize);
				resultLeaf = Leafs[leafPosition];
			} 
			else {
				resultLeaf = previousLeaf;
				leafPosition--;
			}
			resultLeaf.Resize(resultLeaf.Size + newLeafSize);
			UpdateIndicesForLeaf(leafPosition, resultLeaf);
			return leafPosition;
		}
		/// <summary>
		/// Writes leafPosition into the segments the leaf covers. A segment boundary that the leaf
		/// starts or ends on becomes that leaf's own bound; a partial segment keeps the bound
		/// shared with its neighbour.
		/// </summary>
		void UpdateIndicesForLeaf(int leafPosition, ShiftableCollectionLeafIndexedAccess<T> leaf) {
			int offset = leaf.Offset;
			int size = leaf.Size;
			int offsetIndex = offset / defaultLeafSize;
			int endLeafIndices = Math.Min((offset + size - 1) / defaultLeafSize, leafIndices.Length - 1);
			if (offsetIndex == endLeafIndices) {
				LeafIndex info = leafIndices[offsetIndex];
				if (offset % defaultLeafSize == 0)
					info = new LeafIndex((short)leafPosition, info.EndIndex);
				if ((offset + size) % defaultLeafSize == 0)
					leafIndices[endLeafIndices] = new LeafIndex(info.StartIndex, (short)leafPosition);
				else 
					leafIndices[endLeafIndices] = new LeafIndex(info.StartIndex, info.EndIndex);
			}
			else {
				LeafIndex info1 = leafIndices[offsetIndex];
				if (offset % defaultLeafSize == 0)
					leafIndices[offsetIndex] = (short)leafPosition;
				else 
					leafIndices[offsetIndex] = new LeafIndex(info1.StartIndex, (short)leafPosition);
				LeafIndex info2 = leafIndices[endLeafIndices];
				if ((offset + size) % defaultLeafSize == 0)
					leafIndices[endLeafIndices] = (short)leafPosition;
				else 
					leafIndices[endLeafIndices] = new LeafIndex((short)leafPosition, info2.EndIndex);
				for (int i = offsetIndex + 1; i < endLeafIndices; i++)
					leafIndices[i] = (short)leafPosition;
			}
		}
		void InsertLeaf(int leafIndex, ShiftableCollectionLeafIndexedAccess<T> leaf) {
			Leafs.Insert(leafIndex, leaf);
		}
		#endregion
		#region Enumeration
		public IEnumerable<T> GetExistingItems(int startIndex, int endIndex) {
			return new Enumerable<T>(() => GetExistingItemsEnumerator(startIndex, endIndex));
		}
		public IEnumerable<T> GetExistingItems(int startIndex, int endIndex, bool reverse) {
			return new Enumerable<T>(() => GetExistingItemsEnumerator(startIndex, endIndex, reverse));
		}
		public IEnumerable<T> GetExistingItems(int startIndex, int endIndex, bool reverse, Predicate<T> filter) {
			return new Enumerable<T>(() => GetExistingItemsEnumerator(startIndex, endIndex, reverse, filter));
		}
		public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex) {
			return GetExistingItemsEnumerator(startIndex, endIndex, false);
		}
		public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex, bool reverse) {
			// Indices are clamped to the last valid position, so an oversized end stays inside the
			// index space.
			startIndex = Math.Min(startIndex, capacity - 1);
			endIndex = Math.Min(endIndex, capacity - 1);
			if (!reverse)
				return new ShiftableCollectionExistingItemsDirectEnumeratorIndexedAccess<T>(this, startIndex, endIndex);
			return new ShiftableCollectionExistingItemsEnumeratorIndexedAccess<T>(this, startIndex, endIndex, reverse);
		}
		public IEnumerator<T> GetExistingItemsEnumerator(int startIndex, int endIndex, bool reverse, Predicate<T> filter) {
			return new FilteredEnumeratorProxy<T>(GetExistingItemsEnumerator(startIndex, endIndex, reverse), filter);
		}
		/// <summary>
		/// Walks every leaf in order and yields only stored items.
		/// </summary>
		public IEnumerator<T> GetExistingItemsEnumerator() {
			foreach (ShiftableCollectionLeafIndexedAccess<T> leaf in Leafs)
				foreach (T item in leaf.GetExistingItems())
					yield return item;
		}
		public IEnumerable<T> GetAllItems(int startIndex, int endIndex, bool reverse) {
			return new Enumerable<T>(() => GetAllItemsEnumerator(startIndex, endIndex, reverse));
		}
		public IEnumerator<T> GetAllItemsEnumerator(int startIndex, int endIndex, bool reverse) {
			return new ShiftableCollectionAllItemsNULLEnumeratorIndexedAccess<T>(this, startIndex, endIndex, reverse);
		}
		#endregion
		/// <summary>
		/// Opens count empty slots at modelItemIndex, moving later items down. ShiftLeafDown
		/// reports how many leaves from the found one stay in place, and the rest have their
		/// offsets raised. The rebuild must follow, because segments now map to different leaves.
		/// </summary>
		public void ShiftDown(int modelItemIndex, int count) {
			int startLeafIndex = LookUpLeaf(modelItemIndex);
			int actualIndex;
			if (startLeafIndex >= 0)
				actualIndex = ShiftLeafDown(startLeafIndex, modelItemIndex, count);
			else {
				startLeafIndex = ~startLeafIndex;
				actualIndex = 0;
			}
			// In a gap, no leaf is split, and every leaf from the insertion position moves.
			ShiftLeafs(startLeafIndex + actualIndex, count);
			RecreateIndices(modelItemIndex, (short)startLeafIndex);
			RaiseAfterShiftDown(modelItemIndex, count);
			CheckIntegrity();
		}
		/// <summary>
		/// Returns 0 when the whole leaf moves with the shift, 1 when the items shift inside a leaf
		/// that stays in place, or the split result.
		/// </summary>
		int ShiftLeafDown(int leafPosition, int modelItemIndex, int count) {
			ShiftableCollectionLeafIndexedAccess<T> leaf = Leafs[leafPosition];
			if (leaf.Offset == modelItemIndex)
				return 0;
			if (leaf.ContainsItemsAfter(modelItemIndex)) {
				// Items pushed beyond maxLeafSize would not fit, so the leaf is split instead.
				if (leaf.LastInnerIndex + count >= maxLeafSize)
					return SplitLeafAtShiftDown(leaf, leafPosition, modelItemIndex, count);
				leaf.ShiftDownItems(modelItemIndex, count);
			}
			return 1;
		}
		/// <summary>
		/// Splits so that items after modelItemIndex land in a separate leaf already at its final
		/// place. The return value is how many leaves, at most 2, stay out of the offset shift once
		/// empty leaves are dropped.
		/// </summary>
		int SplitLeafAtShiftDown(ShiftableCollectionLeafIndexedAccess<T> leaf, int leafPosition, int modelItemIndex, int count) {
			int leafSplitPosition = modelItemIndex - leaf.Offset;
			if (leafSplitPosition == 0)
				return 0;
			int actualIndex = 2;  
			// A short head below minLeafSize is kept at defaultLeafSize rather than cut at the
			// split point.
			if (leafSplitPosition < minLeafSize)
				SplitLeafAtShiftDownAtPosition(leaf, leafPosition, count, leafSplitPosition, defaultLeafSize);  
			else
				SplitLeafAtShiftDownAtPosition(leaf, leafPosition, count, leafSplitPosition, leafSplitPosition);
			// The second leaf is tested and removed first, so leafPosition still names the
			// original leaf afterward.
			if (Leafs[leafPosition + 1].IsEmpty) {
				RemoveLeaf(leafPosition + 1);
				actualIndex--;
			}
			if (leaf.IsEmpty) {
				RemoveLeaf(leafPosition);
				actualIndex--;
			}
			return actualIndex;
		}
		void RemoveLeaf(int index) {
			leafs.RemoveAt(index);
		}
		void SplitLeafAtShiftDownAtPosition(ShiftableCollectionLeafIndexedAccess<T> leaf, int leafPosition, int count, int leafSplitIndex, int currentLeafTargetSize) {
			int itemsToMoveCount = leaf.Size - leafSplitIndex;
			int freeItemsCount = count - itemsToMoveCount;
			// When count is smaller than the tail being moved, the shifted items still overlap the
			// old range. The leaf is split at defaultLeafSize and the shift runs inside whichever
			// part holds the split point.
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
		/// Moves the tail into a new leaf aligned near its destination. Example with 4096: offset
		/// 0, size 8192, split at 5000, count 10000. itemsToMove is 3192 and free is 6808; the best
		/// start is 12288 and the transfer start is 2712. The size is max(4096, 5904) = 5904, so
		/// items land at 15000.
		/// </summary>
		void SplitLeafAtShiftDownAtPositionCore(ShiftableCollectionLeafIndexedAccess<T> leaf, int leafPosition, int count, int leafSplitIndex, int currentLeafTargetSize, int itemsToMoveCount, int freeItemsCount) {
			int nextLeafSplitIndex = leaf.Offset + currentLeafTargetSize;
			// The start is rounded down to a segment boundary.
			int theoreticallyBestNextLeafStartPosition = leaf.Offset + leaf.Size + freeItemsCount - freeItemsCount % defaultLeafSize;
			theoreticallyBestNextLeafStartPosition -= theoreticallyBestNextLeafStartPosition % defaultLeafSize;
			int nextLeafStartPosition = Leafs.Count > leafPosition + 1 ? Leafs[leafPosition + 1].Offset + count : Int32.MaxValue;
			// If the leaf would end too close to the next one, its start is pulled back so that
			// the gap stays usable.
			if (nextLeafStartPosition - theoreticallyBestNextLeafStartPosition < minLeafSize) {
				int nextLeafSize = theoreticallyBestNextLeafStartPosition - nextLeafSplitIndex;
				if (nextLeafSize > maxLeafSize)
					nextLeafSize = defaultLeafSize;
				theoreticallyBestNextLeafStartPosition -= nextLeafSize;
			}
			int newNextLeafStartPosition = nextLeafStartPosition - itemsToMoveCount;
			theoreticallyBestNextLeafStartPosition = Math.Min(theoreticallyBestNextLeafStartPosition, newNextLeafStartPosition);
			int transferItemsStartIndex = leaf.Offset + leafSplitIndex + count - theoreticallyBestNextLeafStartPosition;
			int newNextLeafSize = Math.Min(nextLeafStartPosition - theoreticallyBestNextLeafStartPosition, defaultLeafSize);
			// The new leaf must be large enough to hold every moved item at its transfer offset.
			newNextLeafSize = Math.Max(newNextLeafSize, transferItemsStartIndex + itemsToMoveCount);
			if (newNextLeafSize < minLeafSize) {
				SplitLeafAndShiftDownNext(leaf, leafPosition, count, leafSplitIndex);
				return;
			}
			ShiftableCollectionLeafIndexedAccess<T> newNextLeaf = new ShiftableCollectionLeafIndexedAccess<T>(theoreticallyBestNextLeafStartPosition, newNextLeafSize);
			newNextLeaf.CopyFrom(leaf, leafSplitIndex, transferItemsStartIndex, itemsToMoveCount);
			if (leaf.Size != currentLeafTargetSize)
				leaf.Resize(currentLeafTargetSize);
			// Stale copies of the moved items left in the original leaf are cleared.
			if (leaf.Size > leafSplitIndex)
				leaf.Clear(leafSplitIndex, leaf.Size - leafSplitIndex);
			InsertLeaf(leafPosition + 1, newNextLeaf);
		}
		/// <summary>
		/// The absolute start index is taken before the split, because the shift then runs inside
		/// the second part.
		/// </summary>
		void SplitLeafAndShiftDownNext(ShiftableCollectionLeafIndexedAccess<T> leaf, int leafPosition, int count, int leafSplitIndex) {
			int shiftItemsStartIndex = leafSplitIndex + leaf.Offset;
			SplitLeaf(leaf, leafPosition, defaultLeafSize);
			leaf = Leafs[leafPosition + 1];
			leaf.ShiftDownItems(shiftItemsStartIndex, count);
		}
		/// <summary>
		/// The shift runs inside the first part, and the second part moves whole by count.
		/// </summary>
		void SplitLeafAndShiftDownCurrent(ShiftableCollectionLeafIndexedAccess<T> leaf, int leafPosition, int count, int leafSplitIndex) {
			int shiftItemsStartIndex = leafSplitIndex + leaf.Offset;
			SplitLeaf(leaf, leafPosition, defaultLeafSize);
			leaf.ShiftDownItems(shiftItemsStartIndex, count);
			Leafs[leafPosition + 1].ShiftOffset(count);
		}
		/// <summary>
		/// Moves items from splitAtPosition onward into a new leaf placed right after it. Only the
		/// entries affected by one insertion are updated here.
		/// </summary>
		void SplitLeaf(ShiftableCollectionLeafIndexedAccess<T> leaf, int leafPosition, int splitAtPosition) {
			int itemsToMoveCount = leaf.Size - splitAtPosition;
			ShiftableCollectionLeafIndexedAccess<T> newLeaf = new ShiftableCollectionLeafIndexedAccess<T>(leaf.Offset + splitAtPosition, itemsToMoveCount);
			newLeaf.CopyFrom(leaf, splitAtPosition, 0, itemsToMoveCount);
			leaf.Resize(splitAtPosition);
			InsertLeaf(leafPosition + 1, newLeaf);
			UpdateIndicesAfterInsertLeaf(leafPosition + 1);
		}
		void ShiftLeafs(int leafPosition, int offset) {
			for (int testLeafPosition = leafPosition; testLeafPosition < Leafs.Count; testLeafPosition++)
				Leafs[testLeafPosition].ShiftOffset(offset);
		}
		/// <summary>
		/// Removes indices index to index+count-1 and moves later items up by count. The first and
		/// last removed indices are looked up before anything changes. Boundary leaves are trimmed,
		/// the leaves fully inside the range are dropped, and later leaves have their offsets
		/// lowered.
		/// </summary>
		public void ShiftUp(int index, int count) {
			int modelListPosition = index;
			int startLeafPosition = LookUpLeaf(index);
			int endLeafPosition = LookUpLeaf(index + count - 1);
			int fullyRemovedLeafStartIndex = startLeafPosition;
			int fullyRemovedLeafEndIndex = endLeafPosition;
			if (startLeafPosition >= 0)
				fullyRemovedLeafStartIndex = RemoveAllItemsAfter(index, count, startLeafPosition);
			else
				fullyRemovedLeafStartIndex = ~startLeafPosition;
			if (endLeafPosition >= 0) {
				if (endLeafPosition != startLeafPosition)
					fullyRemovedLeafEndIndex = RemoveAllItemsBefore(index, count, endLeafPosition, fullyRemovedLeafEndIndex);
				// Leaves after the end leaf get shifted, and the trimmed end leaf already sits at
				// its new offset.
				endLeafPosition = endLeafPosition + 1;
			}
			else {
				endLeafPosition = ~endLeafPosition;
				fullyRemovedLeafEndIndex = endLeafPosition - 1;
			}
			// Leaves being removed lie before endLeafPosition, so this shift never touches them.
			ShiftLeafs(endLeafPosition, -count);
			if (fullyRemovedLeafStartIndex >= 0 && fullyRemovedLeafStartIndex <= fullyRemovedLeafEndIndex) {
				int leavesToRemoveCount = fullyRemovedLeafEndIndex - fullyRemovedLeafStartIndex + 1;
				// The rebuild starts at the earliest removed leaf, which may start before index.
				modelListPosition = Math.Min(index, leafs[fullyRemovedLeafStartIndex].Offset);
				for (int i = fullyRemovedLeafStartIndex; i <= fullyRemovedLeafEndIndex; i++)
					this.count -= leafs[i].Count;
				leafs.RemoveRange(fullyRemovedLeafStartIndex, leavesToRemoveCount);
			}
			if (startLeafPosition < 0)
				startLeafPosition = ~startLeafPosition;
			RecreateIndices(modelListPosition, (short)startLeafPosition);
			RaiseAfterShiftUp(index, count);
			CheckIntegrity();
		}
		/// <summary>
		/// Trims the head of the last affected leaf. Its new offset becomes offset + removed -
		/// count, which equals index, so its remaining items start at the removal point.
		/// </summary>
		int RemoveAllItemsBefore(int index, int count, int endLeafPosition, int fullyRemovedLeafEndIndex) {
			ShiftableCollectionLeafIndexedAccess<T> leaf = Leafs[endLeafPosition];
			int removeAndResize = index + count - leaf.Offset;
			if (removeAndResize < leaf.Size) {
				this.count -= leaf.RemoveAndResize(0, removeAndResize);
				if (!leaf.IsEmpty) {
					leaf.ShiftOffset(removeAndResize - count);
					fullyRemovedLeafEndIndex--;
				}
			}
			return fullyRemovedLeafEndIndex;
		}
		/// <summary>
		/// Removes the affected part of the first leaf. If anything survives, the first fully
		/// removed leaf is the next one; otherwise this leaf is dropped with the rest.
		/// </summary>
		int RemoveAllItemsAfter(int index, int count, int startLeafPosition) {
			ShiftableCollectionLeafIndexedAccess<T> leaf = Leafs[startLeafPosition];
			int leafShiftPosition = index - leaf.Offset;
			int leafShiftCount = Math.Min(leaf.Size - leafShiftPosition, count);
			if (leafShiftPosition > 0 || leafShiftCount < leaf.Size) {
				this.count -= leaf.RemoveAndResize(leafShiftPosition, leafShiftCount);
				if (!leaf.IsEmpty)
					startLeafPosition++;
			}
			return startLeafPosition;
		}
		public void Clear() {
			leafs.Clear();
			count = 0;
			InitializeIndices();
		}
		public bool Contains(T item) {
			return Contains(item.RowIndex);
		}
		public bool Contains(int index) {
			int leafPosition = LookUpLeaf(index);
			if (leafPosition >= 0)
				return leafs[leafPosition][index] != null;
			return false;
		}
		public void CopyTo(T[] array, int arrayIndex) {
			foreach (ShiftableCollectionLeafIndexedAccess<T> leaf in Leafs)
				foreach (T item in leaf.GetExistingItems())
					array[arrayIndex++] = item;
		}
		public IEnumerator<T> GetEnumerator() {
			return GetExistingItemsEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetExistingItemsEnumerator();
		}
		public IEnumerator<T> GetAllItemsEnumerator(int startIndex, int endIndex, Func<int, T> createItem) {
			return new ShiftableCollectionAllItemsCreateEnumeratorIndexedAccess<T>(this, createItem, startIndex, endIndex);
		}
		public int IndexOf(T item) {
			if (!Contains(item))
				return -1;
			return item.RowIndex;
		}
		/// <summary>
		/// Storing null in a gap is a no-op, so clearing never creates leaves.
		/// </summary>
		public void SetItem(int index, T item) {
			int leafPosition = LookUpLeaf(index);
			if (leafPosition < 0) {
				if (item == null)
					return;
				leafPosition = ~leafPosition;
				leafPosition = PrepareLeaf(index, leafPosition);
			}
			ShiftableCollectionLeafIndexedAccess<T> leaf = Leafs[leafPosition];
			// count rises only when Insert returns true for a non-null item, and falls only when
			// it returns false for null. A leaf emptied this way is dropped and the indices are
			// rebuilt.
			if (leaf.Insert(item, index)) {
				if (item != null)
					count++;
			}
			else if (item == null) {
				count--;
				if (leaf.IsEmpty) {
					RemoveLeaf(leafPosition);
					RecreateIndices(leaf.Offset, (short)leafPosition);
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
		/// Makes this range mirror the same range of another collection, alternating between
		/// clearing gaps and copying leaf contents. Example: the source leaf spans 4096..8191 with
		/// items 4200..5000 and the range is 4000..5999. This clears 4000..4199, copies 4200..5000
		/// and clears 5001..5999.
		/// </summary>
		public void CopyRangeFrom(IShiftableCollectionIndexedAccess<T> collection, int startIndex, int count) {
			bool gap = false;
			int newIndex = -1;
			int index = startIndex;
			ShiftableCollectionLeafIndexedAccess<T> otherLeaf = null;
			int leafPosition = collection.LookUpLeaf(startIndex);
			if (leafPosition < 0) {
				leafPosition = ~leafPosition;
				gap = true;
			}
			while (index < startIndex + count) {
				if (gap) {
					if (leafPosition < collection.Leafs.Count) {
						otherLeaf = collection.Leafs[leafPosition];
						newIndex = Math.Min(otherLeaf.Offset + otherLeaf.FirstInnerIndex, startIndex + count) - 1;
					}
					else
						newIndex = startIndex + count - 1;
					ClearRange(index, newIndex - index + 1);
				}
				else {
					otherLeaf = collection.Leafs[leafPosition];
					newIndex = Math.Min(Math.Max(startIndex, otherLeaf.Offset + otherLeaf.LastInnerIndex), startIndex + count - 1);
					CopyRangeFrom(otherLeaf, index, newIndex - index + 1);
					leafPosition++;
				}
				gap = !gap;
				index = newIndex + 1;
			}
			CheckIntegrity();
		}
		/// <summary>
		/// Copies leaf by leaf, creating target leaves on demand. Each pass copies up to the end of
		/// the current target leaf.
		/// </summary>
		public void CopyRangeFrom(ShiftableCollectionLeafIndexedAccess<T> otherLeaf, int index, int count) {
			if (count <= 0)
				return;
			int endIndex = index + count - 1;
			while (index <= endIndex) {
				int leafPosition = GetOrCreateLeafIndexByModelIndex(index);
				ShiftableCollectionLeafIndexedAccess<T> leaf = Leafs[leafPosition];
				int leafShiftPosition = index - leaf.Offset;
				int copiedItemsCount = Math.Min(leaf.Size - leafShiftPosition, count);
				int itemsCount = leaf.Count;
				leaf.CopyFrom(otherLeaf, index - otherLeaf.Offset, leafShiftPosition, copiedItemsCount);
				// Adjusts by the change in this leaf's stored count, which covers both added items
				// and overwritten ones that became null.
				this.count -= (itemsCount - leaf.Count);
				if (leaf.IsEmpty) {
					RemoveLeaf(leafPosition);
					RecreateIndices(leaf.Offset, (short)leafPosition);
				}
				index += copiedItemsCount;
				count -= copiedItemsCount;
			}
			CheckIntegrity();
		}
		/// <summary>
		/// Leaves whose stored items all fall inside the range are removed outright; others have
		/// only the overlapping slice cleared.
		/// </summary>
		public void ClearRange(int startIndex, int count) {
			if (count <= 0)
				return;
			int leafPosition = LookUpLeaf(startIndex);
			if (leafPosition < 0)
				leafPosition = ~leafPosition;
			int testLeafIndex = leafPosition;
			int endIndex = startIndex + count - 1;
			while (testLeafIndex < leafs.Count) {
				ShiftableCollectionLeafIndexedAccess<T> leaf = Leafs[testLeafIndex];
				if (leaf.Offset > endIndex)
					break;
				int startShiftPosition = Math.Max(startIndex, leaf.Offset) - leaf.Offset;
				int removeCount = Math.Min(endIndex - leaf.Offset + 1, leaf.Size) - startShiftPosition;
				if (startShiftPosition <= leaf.FirstInnerIndex && removeCount + startShiftPosition > leaf.LastInnerIndex) {
					this.count -= leaf.Count;
					// The position is not advanced, because the following leaf slides into this
					// slot.
					RemoveLeaf(testLeafIndex);
				}
				else {
					int initialCount = leaf.Count;
					leaf.Clear(startShiftPosition, removeCount);
					this.count -= (initialCount - leaf.Count);
					testLeafIndex++;
				}
			}
			RecreateIndices(startIndex, (short)leafPosition);
			CheckIntegrity();
		}
		public void CheckIntegrity() {
		}
	}
	/// <summary>
	/// Enumerates stored items forward from startIndex through endIndex, reading leaves directly
	/// and skipping null slots.
	/// </summary>
	public class ShiftableCollectionExistingItemsDirectEnumeratorIndexedAccess<T> : IEnumerator<T> where T : IIndexedObjectColumns {
		readonly ShiftableCollectionIndexedAccess<T> collection;
		readonly int endIndex;
		int startIndex;
		ShiftableCollectionLeafIndexedAccess<T> currentLeaf;
		int currentLeafIndex;
		T currentItem;
		int currentItemIndex;
		public ShiftableCollectionExistingItemsDirectEnumeratorIndexedAccess(ShiftableCollectionIndexedAccess<T> collection, int startIndex, int endIndex) {
			this.collection = collection;
			this.startIndex = startIndex;
			this.endIndex = endIndex;
			Reset();
		}
		public T Current { get { return currentItem; } }
		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext() {
			if (currentLeaf == null)
					return false;
			do {
				currentItemIndex++;
				// Past the last stored item, the walk jumps to the first stored item of the next
				// leaf.
				if (currentItemIndex > currentLeaf.Offset + currentLeaf.LastInnerIndex) {
					currentLeafIndex++;
					if (currentLeafIndex >= collection.Leafs.Count)
						return false;
					currentLeaf = collection.Leafs[currentLeafIndex];
					currentItemIndex = currentLeaf.Offset + currentLeaf.FirstInnerIndex;
				}
				if (currentItemIndex > endIndex)
					return false;
				currentItem = currentLeaf[currentItemIndex];
			} while (currentItem == null);
			return true;
		}
		/// <summary>
		/// Sets currentItemIndex one before the first candidate so that the first MoveNext lands on
		/// it. A null currentLeaf means nothing remains.
		/// </summary>
		public void Reset() {
			currentItem = default(T);
			currentLeaf = null;
			int modelIndex = startIndex;
			currentLeafIndex = collection.LookUpLeaf(modelIndex);
			if (currentLeafIndex < 0) {
				currentLeafIndex = ~currentLeafIndex;
				if (currentLeafIndex >= collection.Leafs.Count)
					return;
			}
			currentLeaf = collection.Leafs[currentLeafIndex];
			if (modelIndex < currentLeaf.Offset + currentLeaf.FirstInnerIndex)
				modelIndex = currentLeaf.Offset + currentLeaf.FirstInnerIndex;
			else if (modelIndex > currentLeaf.Offset + currentLeaf.LastInnerIndex) {
				currentLeafIndex++;
				if (currentLeafIndex < collection.Leafs.Count) {
					currentLeaf = collection.Leafs[currentLeafIndex];
					modelIndex = currentLeaf.Offset + currentLeaf.FirstInnerIndex;
				}
				else
					currentLeaf = null;
			}
			currentItemIndex = modelIndex - 1;
		}
		public void Dispose() { }
	}
}
