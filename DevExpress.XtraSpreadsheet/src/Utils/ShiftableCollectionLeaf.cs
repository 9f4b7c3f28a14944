/*
 * Stores one leaf of a ShiftableCollection: a slot array covering model indices Offset through
 * Offset + Size - 1. The leaf tracks the first and last occupied slots (int.MaxValue and
 * int.MinValue when empty) and a count of non-null slots. Every mutation (insert, clear, shift,
 * copy, remove, resize) keeps these three values in step. Stored items carry their own Index, and
 * the shift operations rewrite it to slot position plus Offset. Model indices passed in are
 * converted to slot positions by subtracting Offset. Callers must pass indices inside the leaf, or
 * the array access throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Utils {
	#region ShiftableCollectionLeaf
	public class ShiftableCollectionLeaf<T>
		where T: IIndexedObject {

		private T[] array;
		private int firstInnerIndex;
		private int lastInnerIndex;
		private int count;

		int offset = -1;

		public ShiftableCollectionLeaf(int position, int leafSize) {
			offset = position;
			this.array = new T[leafSize];

			// These sentinels mark an empty leaf; IsEmpty tests exactly this pair.
			this.firstInnerIndex = Int32.MaxValue;
			this.lastInnerIndex = Int32.MinValue;
		}

		#region Properties
		T[] InnerArray { get { return array; } }
		public int Size { get { return InnerArray.Length; } }
		public int Offset { get { return offset; } }

		public T First {
			get {
				if(firstInnerIndex > this.Size)
					return default(T);
				else
					return GetItemByInnerIndex(firstInnerIndex);
			}
		}

		public T Last {
			get {
				if(this.lastInnerIndex < 0)
					return default(T);
				else
					return GetItemByInnerIndex(this.lastInnerIndex);
			}
		}

		public T this[int index] {
			get {
				return GetItem(index);
			}
			set {
				Insert(value, index);
			}
		}

		public bool IsEmpty { get { return this.firstInnerIndex == Int32.MaxValue && this.lastInnerIndex == Int32.MinValue; } }
		public int LastInnerIndex { get { return this.lastInnerIndex; } }
		public int FirstInnerIndex { get { return this.firstInnerIndex; } }

		public int Count { get { return this.count; } }
		#endregion

		#region Methods
		T GetItem(int modelIndex) {
			return this.array[modelIndex - this.offset];
		}

		T GetItemByInnerIndex(int innerIndex) {
			return this.array[innerIndex];
		}

		int CountExistingItems(int innerIndex, int length) {
			int result = 0;
			for(int i = innerIndex; i < innerIndex + length; i++)
				if(this.array[i] != null)
					result++;
			return result;
		}

		/// <summary>
		/// Returns true when the slot was empty before the write. Writing null into an occupied
		/// slot clears it and decrements count.
		/// </summary>
		public bool Insert(T item, int modelItemIndex) {
			int offset = modelItemIndex - this.offset;
			bool isEmpty = this.InnerArray[offset] == null;
			this.InnerArray[offset] = item;
			ActualizeBoundaryIndices(item, offset);
			if(isEmpty && item != null)
				this.count++;
			else if(!isEmpty && item == null)
				this.count--;
			return isEmpty;
		}

		/// <summary>
		/// Clearing a boundary slot rescans inward for the new boundary. For example, with slots 2,
		/// 5 and 9 occupied, clearing 2 scans upward from 2 and makes 5 the first. A non-null write
		/// can only widen the span.
		/// </summary>
		void ActualizeBoundaryIndices(T item, int innerIndex) {
			if(item == null) {
				if(innerIndex == this.firstInnerIndex)
					UpdateFirstBoundaryIndex(this.firstInnerIndex);
				if(innerIndex == this.lastInnerIndex)
					UpdateLastBoundaryIndex(this.lastInnerIndex);
			}
			else {
				if(innerIndex < this.firstInnerIndex)
					this.firstInnerIndex = innerIndex;
				if(innerIndex > this.lastInnerIndex)
					this.lastInnerIndex = innerIndex;
			}
		}
		void UpdateFirstBoundaryIndex(int startIndex) {
			for(int i = startIndex; i <= lastInnerIndex; i++)
				if(array[i] != null) {
					firstInnerIndex = i;
					return;
				}
			firstInnerIndex = Int32.MaxValue;
		}

		void UpdateLastBoundaryIndex(int startIndex) {
			for(int i = startIndex; i >= firstInnerIndex; i--)
				if(array[i] != null) {
					lastInnerIndex = i;
					return;
				}
			lastInnerIndex = Int32.MinValue;
		}
		internal void ShiftDownItems(int modelItemIndex, int count) {
			Guard.ArgumentPositive(count, "Count have to be positive");
			if(!ContainsItemsAfter(modelItemIndex))
				return;
			int oldSize = this.Size;
			int innerOffset = modelItemIndex - this.offset;
			// Grows the array only if the last item would fall off the end. For example, Size 10,
			// last occupied slot 8 and count 3 give 11 >= 10, so the array is resized to 13.
			if(lastInnerIndex + count >= oldSize) {
				Array.Resize(ref this.array, oldSize + count);
            }
			// Moves slots innerOffset..last up by count, then clears the vacated gap. Items before
			// innerOffset keep their slots.
			Array.Copy(this.InnerArray, innerOffset, this.InnerArray, innerOffset + count, (lastInnerIndex - innerOffset + 1));
			Array.Clear(this.InnerArray, innerOffset, count);
			if(innerOffset <= this.firstInnerIndex)
				this.firstInnerIndex += count;
			if(innerOffset <= this.lastInnerIndex)
				this.lastInnerIndex += count;
			ShiftItemIndices(innerOffset, count);
        }
		/// <summary>
		/// Moves the whole leaf; stored items keep their slots but their Index grows by count.
		/// </summary>
		public void ShiftOffset(int count) {
			this.offset += count;
			ShiftItemIndices(count);
		}

		void ShiftItemIndices(int count) {
			foreach(T value in this.GetExistingItems()) {
				T item = value;
				item.Index += count;
			}
		}

		/// <summary>
		/// Sets each item's Index to its slot plus Offset, from startIndex through the last
		/// occupied slot.
		/// </summary>
		void ShiftItemIndices(int startIndex, int count) {
			for(int i = startIndex; i <= this.lastInnerIndex; i++)
            {
				T value = this.array[i];
                if (value != null)
                    value.Index = i + this.offset;
            }
		}

		public IEnumerable<T> GetExistingItems() {
			for(int i = this.firstInnerIndex; i <= this.lastInnerIndex; i++) {
				T current = this.array[i];
				if(current != null)
					yield return current;
			}
		}

		public IEnumerable<T> GetExistingItems(int startIndex, int endIndex) {
			// Intersects the requested model range with the occupied span, both in slot positions.
			int start = Math.Max((startIndex - this.Offset), this.FirstInnerIndex);
			int endInnerIndex = Math.Min((endIndex - this.Offset), this.LastInnerIndex);
			for(int i = start; i <= endInnerIndex; i++) {
				T current = this.array[i];
				if(current != null)
					yield return current;
			}
		}

		public void CopyFrom(ShiftableCollectionLeaf<T> leaf, int sourceIndex, int destinationIndex, int count) {
			// Count is adjusted by the items overwritten in the destination range and the items
			// copied in.
			this.count -= CountExistingItems(destinationIndex, count);
			Array.Copy(leaf.InnerArray, sourceIndex, this.InnerArray, destinationIndex, count);
			this.count += CountExistingItems(destinationIndex, count);
			// If the old occupied span started at or after the destination, the first slot is
			// rescanned from the destination. If it also ended inside the copied range, the last
			// slot is rescanned downward from the range end. Otherwise, only the last slot is
			// rescanned, when the copy reaches past it.
			if(firstInnerIndex >= destinationIndex) {
				if(lastInnerIndex < destinationIndex + count) {
					firstInnerIndex = destinationIndex;
					UpdateLastBoundaryIndex(destinationIndex + count - 1);
				}
				UpdateFirstBoundaryIndex(destinationIndex);
			} else { 
				if(lastInnerIndex < destinationIndex + count)
					UpdateLastBoundaryIndex(destinationIndex + count - 1);
			}
			ShiftItemIndices(destinationIndex, count);
		}

		public void Resize(int newSize) {
			int originalSize = this.Size;
			// If every item sits at or beyond newSize, the leaf becomes empty. When shrinking
			// otherwise, the last slot is rescanned below the new end.
			if(firstInnerIndex >= newSize) {
				firstInnerIndex = Int32.MaxValue;
				lastInnerIndex = Int32.MinValue;
				this.count = 0;
			}
			else if(newSize < originalSize)
				UpdateLastBoundaryIndex(newSize - 1);
			Array.Resize(ref array, newSize);
		}

		public void Clear(int index, int count) {
			// Four cases. If the range covers the first item but not the last, the first slot is
			// rescanned. If it covers the whole occupied span, the leaf resets to empty. If it
			// starts after the first item and reaches the last, the last slot is rescanned. A
			// range wholly outside the occupied span changes nothing.
			if(firstInnerIndex >= index) {
				if(firstInnerIndex < index + count) {
					if(lastInnerIndex >= index + count) {
						this.count -= CountExistingItems(index, count);
						Array.Clear(InnerArray, index, count);
						UpdateFirstBoundaryIndex(index + count - 1);
					}
					else {
						Array.Clear(InnerArray, firstInnerIndex, lastInnerIndex - firstInnerIndex + 1);
						lastInnerIndex = Int32.MinValue;
						firstInnerIndex = Int32.MaxValue;
						this.count = 0;
					}
				}
			}
			else {
				if(lastInnerIndex >= index) {
					this.count -= CountExistingItems(index, count);
					Array.Clear(InnerArray, index, count);
					if(lastInnerIndex < index + count) {
						UpdateLastBoundaryIndex(index);
					}
				}
			}
		}
		/// <summary>
		/// Removes slots [index, index+count), closes the gap, and shrinks the array by count.
		/// Later items move down by count slots. The number of removed items is returned.
		/// </summary>
		public int RemoveAndResize(int index, int count) {
			if(count == 0)
				return 0;
			int oldSize = this.Size;
			int newSize = oldSize - count;
			int countOfClearingItems = 0;
			for(int i = index; i < index + count; i++)
				if(InnerArray[i] != null)
					countOfClearingItems++;
			this.count -= countOfClearingItems;
			// Copies the tail down over the removed slots. For example, Size 10, index 3 and count
			// 2 copy slots 5..9 into 3..7 before the resize to 8. Removing through the end needs
			// no copy.
			if(index + count < this.Size)
				Array.Copy(this.array, index + count, this.array, index, newSize - index);
			Array.Resize(ref this.array, newSize);
			UpdateBoundaryIndicesAfterRemoveRange(index, count);
			ShiftItemIndices(index, -count);
			return countOfClearingItems;
		}

		void UpdateBoundaryIndicesAfterRemoveRange(int index, int count) {
			// Case one: the occupied span starts in or after the removed range. If the first item
			// was removed, the first slot is rescanned from index; if not, it moves down by count.
			// When the shifted last slot falls below index or goes negative, every item was
			// removed, and the leaf ends empty.
			if(this.firstInnerIndex >= index && this.firstInnerIndex != Int32.MaxValue) {
				this.lastInnerIndex -= count;
				if(lastInnerIndex >= 0) {
					if(this.firstInnerIndex < index + count)
						UpdateFirstBoundaryIndex(index);
					else
						this.firstInnerIndex -= count;
					if(this.lastInnerIndex < index)
						UpdateLastBoundaryIndex(index - 1);
				}
				else {
					lastInnerIndex = Int32.MinValue;
					firstInnerIndex = Int32.MaxValue;
				}
			}
			else if(this.lastInnerIndex >= index && this.lastInnerIndex != Int32.MinValue) {
				// Case two: the span starts before index. A last item inside the removed range
				// means the last slot is rescanned below index; otherwise it moves down by count.
				if(lastInnerIndex < index + count)
					UpdateLastBoundaryIndex(index - 1);
				else
					lastInnerIndex -= count;
			}
		}

		/// <summary>
		/// Includes modelItemIndex itself: true if any item sits at or after it.
		/// </summary>
		public bool ContainsItemsAfter(int modelItemIndex) {
			int offset = modelItemIndex - this.offset;
			return this.lastInnerIndex >= offset;
		}

		public int CompareTo(int index) {
			if(index >= this.Offset && index < this.Offset + this.Size)
				return 0;
			return this.Offset - index;
		}
		#endregion

		public override string ToString() {
			StringBuilder builder = new StringBuilder();
			// The second value printed is Size, the slot count, not the number of stored items.
			builder.AppendFormat("Leaf (si={0}, count={1}): ", this.Offset, this.Size);
			foreach(T obj in this.InnerArray) {
				if(obj == null)
					builder.Append("e, ");
				else
					builder.Append(obj.Index + ", ");
			}
			return builder.ToString();
		}
	}
	#endregion

}
