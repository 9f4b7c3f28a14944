/*
 * Stores custom in-place editor registrations, each pairing an editor type with a cell range, in a
 * list whose order matters. Register first replaces each earlier entry's range with what
 * ExcludeRange leaves after removing the new range. It drops entries left with nothing, then
 * appends the new one. Every removal path goes through one backward scan that reports the removed
 * indexes in ascending order through ItemsRemoved. Adds raise ItemAdded and clears raise Cleared,
 * so listeners can mirror the list by position. Range insert and remove notifications are
 * forwarded to every entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Internal {
    /// <summary>
    /// Cached R-tree over cell ranges in which each item is its own range: GetItemRange returns the
    /// item unchanged.
    /// </summary>
    public class CustomCellInplaceEditorCachedRTree : CellRangeWithUnionCachedRTreeBase<CellRangeBase> {
        protected override CellRangeBase GetItemRange(CellRangeBase item) {
            return item;
        }
    }
    public class CustomCellInplaceEditorCollection : IEnumerable<CustomCellInplaceEditorInfo>, ISupportsResetState {
        /// <summary>
        /// GetEditor returns the first match in this list, and event indexes refer to positions in
        /// it, so the order must be kept.
        /// </summary>
        readonly List<CustomCellInplaceEditorInfo> innerList;
        public CustomCellInplaceEditorCollection() {
            innerList = new List<CustomCellInplaceEditorInfo>();
        }
        public event CustomCellInplaceEditorAddEventHandler ItemAdded;
        void RaiseAdd(CustomCellInplaceEditorInfo item) {
            if (ItemAdded != null)
                ItemAdded(this, new CustomCellInplaceEditorAddEventArgs(item));
        }
        public event EventHandler Cleared;
        void RaiseCleared() {
            if (Cleared != null)
                Cleared(this, EventArgs.Empty);
        }
        /// <summary>
        /// Indexes are the positions the entries had before removal, sorted ascending.
        /// </summary>
        public event CustomCellInplaceEditorRemoveEventHandler ItemsRemoved;
        void RaiseRemove(List<int> removedIndexes) {
            if (ItemsRemoved != null)
                ItemsRemoved(this, new CustomCellInplaceEditorRemoveEventArgs(removedIndexes));
        }
        public int Count { get { return innerList.Count; } }
        public CustomCellInplaceEditorInfo this[int index] { get { return innerList[index]; } }
        protected internal List<CustomCellInplaceEditorInfo> InnerList { get { return innerList; } }
        /// <summary>
        /// Returns the new entry's position after trimming. Example: with two entries, if the first
        /// is left with no range and the second keeps a remainder, ItemsRemoved reports [0],
        /// ItemAdded fires, and Register returns 1.
        /// </summary>
        public int Register(CustomCellInplaceEditorInfo editorInfo) {
            TryMergeOrDelete(editorInfo);
            innerList.Add(editorInfo);
            RaiseAdd(editorInfo);
            return innerList.Count - 1;
        }
        /// <summary>
        /// The predicate has a side effect. An entry that keeps a remainder has its Range replaced
        /// in place without raising any event. Only entries for which ExcludeRange returns null are
        /// removed.
        /// </summary>
        void TryMergeOrDelete(CustomCellInplaceEditorInfo editorInfo) {
            Func<CustomCellInplaceEditorInfo, bool> canRemove = info => {
                CellRangeBase remainingRange = info.Range.ExcludeRange(editorInfo.Range);
                if (remainingRange == null)
                    return true;
                info.Range = remainingRange;
                return false;
            };
            UnregisterCore(canRemove);
        }
        /// <summary>
        /// Any overlap, even a single cell, removes the whole entry, not just the overlapping part.
        /// </summary>
        public void Unregister(CellRangeBase range) {
            UnregisterCore(info => info.Range.Intersects(range));
        }
        public void Unregister(CustomCellInplaceEditorType type) {
            UnregisterCore(info => info.Type == type);
        }
        public void Unregister(CellRangeBase range, CustomCellInplaceEditorType type) {
            UnregisterCore(info => info.Type == type && info.Range.Intersects(range));
        }
        /// <summary>
        /// Walks from the end so that RemoveAt never shifts an index still to be visited. Each
        /// recorded index is therefore the entry's position before any removal. Sorting turns the
        /// descending order into ascending: removing positions 1 and 3 of five records [3, 1] and
        /// reports [1, 3]. No event fires when nothing matched.
        /// </summary>
        void UnregisterCore(Func<CustomCellInplaceEditorInfo, bool> canRemove) {
            List<int> removedIndexes = new List<int>();
            for (int i = innerList.Count - 1; i >= 0; i--) {
                CustomCellInplaceEditorInfo info = innerList[i];
                if (canRemove(info)) {
                    innerList.RemoveAt(i);
                    removedIndexes.Add(i);
                }
            }
            if (removedIndexes.Count > 0) {
                removedIndexes.Sort();
                RaiseRemove(removedIndexes);
            }
        }
        /// <summary>
        /// Linear scan in list order. It returns the first entry whose range contains the cell, or
        /// null if none does.
        /// </summary>
        public CustomCellInplaceEditorInfo GetEditor(CellPosition position) {
            foreach (CustomCellInplaceEditorInfo info in innerList) {
                if (info.Range.ContainsCell(position.Column, position.Row))
                    return info;
            }
            return null;
        }
        public void ForEach(Action<CustomCellInplaceEditorInfo> action) {
            innerList.ForEach(action);
        }
        /// <summary>
        /// An empty collection returns early, so Cleared fires only when entries were actually
        /// dropped. Clearing raises Cleared, not ItemsRemoved.
        /// </summary>
        public virtual void Clear() {
            if (Count <= 0)
                return;
            innerList.Clear();
            RaiseCleared();
        }
        /// <summary>
        /// Raises ItemsRemoved even for a single index. An index out of range throws from
        /// List.RemoveAt before any event is raised.
        /// </summary>
        public virtual void RemoveAt(int index) {
            innerList.RemoveAt(index);
            RaiseRemove(new List<int>() { index });
        }
        /// <summary>
        /// Each entry adjusts its own range. The collection does not re-check overlaps or drop any
        /// entries afterwards.
        /// </summary>
        public void OnRangeInserting(InsertRangeNotificationContext context) {
            foreach (CustomCellInplaceEditorInfo info in innerList)
                info.OnRangeInserting(context);
        }
        public void OnRangeRemoving(RemoveRangeNotificationContext context) {
            foreach (CustomCellInplaceEditorInfo info in innerList)
                info.OnRangeRemoving(context);
        }
        public IEnumerator<CustomCellInplaceEditorInfo> GetEnumerator() {
            return innerList.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        /// <summary>
        /// The default state is an empty list. Reset goes through Clear, so it raises Cleared only
        /// if entries existed.
        /// </summary>
        bool ISupportsResetState.IsDefaultState() {
            return Count == 0;
        }
        void ISupportsResetState.Reset() {
            Clear();
        }
    }
}
