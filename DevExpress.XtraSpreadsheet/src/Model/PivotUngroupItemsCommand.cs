/*
 * Removes grouping from a cache field. A field with a discrete map either splits chosen group
 * items back into single items or, when no items are given or nothing grouped would remain, is
 * removed. A range-grouped field, or on request a plain field with a parent, has its root's
 * grouping cleared and every non-database field derived from the root deleted. Each path records
 * in RefreshInfo how surviving fields map to their old positions, and pivot table notification is
 * suppressed when there is nothing to undo.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
    #region PivotUngroupItemsCommand
    public class PivotUngroupItemsCommand : PivotCacheTransactionCommand {
        #region Fields
        readonly int fieldIndex;
        readonly IEnumerable<int> itemIndices;
        #endregion

        public PivotUngroupItemsCommand(int fieldIndex, IEnumerable<int> itemIndices, PivotCache pivotCache, IErrorHandler errorHandler)
            : base(errorHandler, pivotCache) {
            this.fieldIndex = fieldIndex;
            this.itemIndices = itemIndices;
        }
        public PivotUngroupItemsCommand(int fieldIndex, PivotCache pivotCache, IErrorHandler errorHandler)
            : this(fieldIndex, null, pivotCache, errorHandler) {
        }
        /// <summary>
        /// When set, a field with neither a discrete map nor items but with a parent removes its
        /// root's whole grouping hierarchy without resetting the root's items.
        /// </summary>
        internal bool UngroupBaseDiscGroupField { get; set; }
        protected internal override void ExecuteCore() {
            IPivotCacheField field = PivotCache.CacheFields[fieldIndex];
            if (field.FieldGroup.DiscreteGroupingProperties.Count > 0)
                UngroupDiscrGroup(field);
            else
                if (field.FieldGroup.GroupItems.Count > 0)
                    UngroupAllFields(field, true);
                else
                    if (UngroupBaseDiscGroupField && field.FieldGroup.Parent >= 0)
                        UngroupAllFields(field, false);
                    else
                        SuppressPivotTableNotification = true;
        }
        void UngroupAllFields(IPivotCacheField field, bool resetBaseFieldItems) {
            // Works on the root, meaning the field itself or the one its FieldBase names. It
            // clears the root's grouping, then removes derived fields with the same before/after
            // pairing as PivotGroupItemsCommand.
            int baseFieldIndex = this.fieldIndex;
            if (field.FieldGroup.FieldBase >= 0)
                baseFieldIndex = field.FieldGroup.FieldBase;
            IPivotCacheField baseField = PivotCache.CacheFields[baseFieldIndex];
            PivotCacheFieldGroup fieldGroupInfo = baseField.FieldGroup;
            fieldGroupInfo.FieldBase = -1;
            fieldGroupInfo.GroupItems.Clear();
            fieldGroupInfo.RangeGroupingProperties.Clear();
            fieldGroupInfo.Parent = -1;

            int newFieldIndex = 0;
            int oldFieldIndex = 0;
            while (oldFieldIndex < PivotCache.CacheFields.Count) {
                IPivotCacheField curField = PivotCache.CacheFields[oldFieldIndex];
                if (curField.FieldGroup.FieldBase == baseFieldIndex && !curField.DatabaseField)
                    PivotCache.CacheFields.RemoveAt(oldFieldIndex);
                else {
                    RefreshInfo.AddNewToOldFieldIndices(oldFieldIndex, newFieldIndex);
                    RefreshInfo.FieldInfos.Add(new PivotTableCacheRefreshFieldInfo() { ItemsIsUpToDate = true });
                    oldFieldIndex++;
                }
                newFieldIndex++;
            }
            if (resetBaseFieldItems)
                RefreshInfo.FieldInfos[baseFieldIndex].ResetFieldItems = true;
        }
        void UngroupDiscrGroup(IPivotCacheField field) {
            // With no indices the whole discrete grouping field is removed.
            if (itemIndices == null) {
                RemoveField(field);
                return;
            }

            PivotCacheGroupItems groupItems = field.FieldGroup.GroupItems;
            PivotCacheDiscreteGroupingProperties discGroup = field.FieldGroup.DiscreteGroupingProperties;

            List<int> indicesList = PivotGroupItemRangeCommand.GetSortedUniqueIndices(field, itemIndices);
            // Counts, for each selected item, how many discrete entries point at it.
            List<int> changedDiscItemsCount = new List<int>(indicesList.Count);
            CalculateChangedCount(discGroup, indicesList, changedDiscItemsCount);
            // Selected items covering fewer than two entries are dropped from the list, and the
            // returned value is the item count after splitting the rest. Example: map
            // [0,1,1,2,2,2] with 3 items and selection 1,2 gives counts 2 and 3, so 3+1+2 = 6.
            int effGroupItemsCount = RemoveNonGroupedItemIndices(groupItems, indicesList, changedDiscItemsCount);

            if (indicesList.Count == 0) {
                SuppressPivotTableNotification = true;
                return;
            }

            // A count equal to the number of entries means every entry would be its own item, so
            // the field is removed; in the example above 6 equals 6.
            bool hasDiscItems = discGroup.Count == effGroupItemsCount;
            if (hasDiscItems)
                RemoveField(field);
            else
                AddGroupItemsAndChangeDiscrItemIndices(field, indicesList);
        }
        void CalculateChangedCount(PivotCacheDiscreteGroupingProperties discGroup, List<int> itemIndices, List<int> changedDiscItemsCount) {
            int itemIndicesCount = itemIndices.Count;
            for (int i = 0; i < itemIndicesCount; i++)
                changedDiscItemsCount.Add(0);
            int discItemsCount = discGroup.Count;
            for (int i = 0; i < discItemsCount; i++) {
                int itemIndex = discGroup[i];
                // The selection is ascending, so the binary search result indexes the matching
                // counter directly.
                int index = itemIndices.BinarySearch(itemIndex);
                if (index >= 0)
                    ++changedDiscItemsCount[index];
            }
        }
        int RemoveNonGroupedItemIndices(PivotCacheGroupItems groupItems, List<int> itemIndices, List<int> changedDiscItemsCount) {
            int discItemsCount = groupItems.Count;
            int itemIndicesCount = changedDiscItemsCount.Count;
            for (int i = itemIndicesCount - 1; i >= 0; i--) {
                int count = changedDiscItemsCount[i];
                if (count < 2)
                    itemIndices.RemoveAt(i);
                else
                    discItemsCount += count - 1;
            }
            return discItemsCount;
        }
        /// <summary>
        /// Splits the selected groups in place. Each entry pointing at one becomes a new item
        /// cloned from the root's shared item at its position, and other entries shift down; no new
        /// group index is passed.
        /// </summary>
        void AddGroupItemsAndChangeDiscrItemIndices(IPivotCacheField field, List<int> itemIndices) {
            PivotCacheDiscreteGroupingProperties groupingDiscreteProperties = field.FieldGroup.DiscreteGroupingProperties;
            PivotCacheGroupItems groupItems = field.FieldGroup.GroupItems;
            IPivotCacheField rootField = PivotCache.CacheFields[field.FieldGroup.FieldBase];
            IPivotCacheItemRefreshInfo[] sharedItemIndices = new IPivotCacheItemRefreshInfo[groupItems.Count];
            int discItemsCount = groupingDiscreteProperties.Count;
            for (int i = 0; i < discItemsCount; i++)
                PivotGroupItemRangeCommand.UngroupGroupItemOrCorrectGroupItemIndex(field, rootField, i, itemIndices, sharedItemIndices);
            PivotGroupItemRangeCommand.RemoveGroupItems(groupItems, null, itemIndices, sharedItemIndices);
            GenerateRefreshInfo(new PivotTableCacheRefreshFieldInfo(sharedItemIndices));
        }
        /// <summary>
        /// A field whose Parent was the removed field inherits the removed field's Parent. Any
        /// Parent or FieldBase above the removed index then drops by one, including an inherited
        /// one, since it is still an old index.
        /// </summary>
        void RemoveField(IPivotCacheField field) {
            PivotCache.CacheFields.RemoveAt(fieldIndex);
            PivotCacheFieldGroup fieldGroupInfo = field.FieldGroup;
            int cacheFieldCount = PivotCache.CacheFields.Count;
            for (int i = 0; i < cacheFieldCount; i++) {
                PivotCacheFieldGroup info = PivotCache.CacheFields[i].FieldGroup;
                if (info.Parent == fieldIndex)
                    info.Parent = fieldGroupInfo.Parent;
                if (info.Parent > fieldIndex)
                    --info.Parent;
                if (info.FieldBase > fieldIndex)
                    --info.FieldBase;
            }
            GenerateRefreshInfo(null);
        }
        /// <summary>
        /// Identity pairs are written below fieldIndex. With info the field keeps its index and
        /// takes that entry; without it the field is gone, so later fields map to their old index
        /// plus one. Removing field 2 of 5 gives (0,0),(1,1),(2,3),(3,4).
        /// </summary>
        void GenerateRefreshInfo(PivotTableCacheRefreshFieldInfo info) {
            for (int i = 0; i < fieldIndex; i++) {
                RefreshInfo.AddNewToOldFieldIndices(i, i);
                RefreshInfo.FieldInfos.Add(new PivotTableCacheRefreshFieldInfo() { ItemsIsUpToDate = true });
            }
            int moveDelta = 1;
            if (info != null) {
                RefreshInfo.AddNewToOldFieldIndices(fieldIndex, fieldIndex);
                RefreshInfo.FieldInfos.Add(info);
                moveDelta = 0;
            }

            int cacheFieldCount = PivotCache.CacheFields.Count;
            for (int i = fieldIndex - moveDelta + 1; i < cacheFieldCount; i++) {
                RefreshInfo.AddNewToOldFieldIndices(i, i + moveDelta);
                RefreshInfo.FieldInfos.Add(new PivotTableCacheRefreshFieldInfo() { ItemsIsUpToDate = true });
            }
        }
    }
    #endregion
}
