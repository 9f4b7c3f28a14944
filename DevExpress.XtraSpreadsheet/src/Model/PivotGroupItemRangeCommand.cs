/*
 * Gathers a chosen set of items of a pivot cache field into one new named group item. It rewrites
 * the discrete map so that each selected entry points at that group. Validate resolves the base
 * field and its root, which is the field named by FieldBase or else the base itself. ExecuteCore
 * then takes one of four preparation paths, chosen by whether the base already has group items and
 * whether it already has a parent grouping field. Each path fills two sorted lists, the discrete
 * entries that join the group and the group items to drop, and picks the grouping field: the base
 * itself, its parent, or a newly inserted field. GroupItems then appends the group, re-points
 * entries, removes dropped items and records in the refresh info where each old item ends up; its
 * static helpers are also called by PivotUngroupItemsCommand.
 */
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Services;

namespace DevExpress.XtraSpreadsheet.Model {
    #region PivotGroupItemRangeCommand
    public class PivotGroupItemRangeCommand : PivotCacheTransactionCommand {
        #region Fields

        readonly IEnumerable<int> itemIndices;
        readonly int baseFieldIndex;
        /// <summary>
        /// Set by Validate (base and root) and by the preparation step (grouping), so ExecuteCore
        /// relies on Validate having run first.
        /// </summary>
        int groupingFieldIndex;
        int rootFieldIndex;
        IPivotCacheField baseField;
        IPivotCacheField groupingField;
        IPivotCacheField rootField;
        #endregion

        public PivotGroupItemRangeCommand(int fieldIndex, IEnumerable<int> itemIndices, PivotCache pivotCache, IErrorHandler errorHandler)
            : base(errorHandler, pivotCache) {
            this.baseFieldIndex = fieldIndex;
            this.itemIndices = itemIndices;
        }
        protected internal override bool Validate() {
            // An index of -2 is reported as PivotFieldCantBeGrouped, and the command stops only
            // when the error handler returns false.
            if (baseFieldIndex == -2 && !HandleError(new ModelErrorInfo(ModelErrorType.PivotFieldCantBeGrouped)))
                return false;

            baseField = PivotCache.CacheFields[baseFieldIndex];
            // A field produced by grouping names its source in FieldBase, and cloned items and the
            // new field's name come from that root; a plain field is its own root.
            if (baseField.FieldGroup.FieldBase >= 0) {
                rootFieldIndex = baseField.FieldGroup.FieldBase;
                rootField = PivotCache.CacheFields[rootFieldIndex];
            } else {
                rootFieldIndex = baseFieldIndex;
                rootField = baseField;
            }
            return PivotCacheGroupItemsCalculator.CanGroupSelection(baseField, ErrorHandler);
        }
        protected internal override void ExecuteCore() {
            // Identity mappings for every existing field are recorded before any field can be
            // inserted, so later steps only overwrite the grouping field's entry.
            PrepareRefreshInfo();
            List<int> itemIndicesList = GetSortedUniqueIndices(baseField, itemIndices);
            // Zero or one distinct item forms no group, so only the identity refresh info prepared
            // above remains.
            if (itemIndicesList.Count <= 1)
                return;

            // Compared after grouping to tell whether a new field was inserted.
            int initialFieldCount = PivotCache.CacheFields.Count;
            List<int> groupedDiscItems = new List<int>();
            List<int> removedGroupItems = new List<int>();
            // Group items present means the base is itself a grouping level; a non-negative Parent
            // means a higher grouping level already exists above it.
            if (baseField.FieldGroup.GroupItems.Count > 0) {
                if (baseField.FieldGroup.Parent < 0)
                    PrepareDataFromNonDatabaseField(itemIndicesList, groupedDiscItems, removedGroupItems);
                else
                    PrepareDataFromGroupedNonDatabaseField(itemIndicesList, groupedDiscItems, removedGroupItems);
            } else {
                if (baseField.FieldGroup.Parent < 0)
                    PrepareDataFromDatabaseField(itemIndicesList, groupedDiscItems, removedGroupItems);
                else
                    PrepareDataFromGroupedDatabaseField(itemIndicesList, groupedDiscItems, removedGroupItems);
            }

            // Sized by the grouping field's item count before the new group is appended; slot k
            // will describe where old item k ends up.
            IPivotCacheItemRefreshInfo[] sharedItemIndices = new IPivotCacheItemRefreshInfo[groupingField.FieldGroup.GroupItems.Count];
            GroupItems(groupedDiscItems, removedGroupItems, sharedItemIndices);

            // When a field was inserted, its refresh entry also asks to copy items from the base
            // field; otherwise the existing grouping field's entry is replaced.
            if (initialFieldCount == PivotCache.CacheFields.Count)
                RefreshInfo.FieldInfos[groupingFieldIndex] = new PivotTableCacheRefreshFieldInfo(sharedItemIndices);
            else
                RefreshInfo.FieldInfos[groupingFieldIndex] = new PivotTableCacheRefreshFieldInfo(sharedItemIndices) { CopyItemsFrom = baseFieldIndex };
        }
        /// <summary>
        /// Checks each index against 0..count-1, where count is the shared item count, or the
        /// discrete entry count for a field without shared items. It builds an ascending list by
        /// binary-search insertion, which drops duplicates: input 3,1,3 with four shared items
        /// gives [1,3], and 4 is rejected by CheckValue. Empty input gives an empty list.
        /// </summary>
        public static List<int> GetSortedUniqueIndices(IPivotCacheField baseField, IEnumerable<int> itemIndices) {
            int maxIndex = baseField.SharedItems.Count;
            if (maxIndex == 0)
                maxIndex = baseField.FieldGroup.DiscreteGroupingProperties.Count;
            maxIndex--;
            List<int> itemIndicesList = new List<int>();
            foreach (int index in itemIndices) {
                ValueChecker.CheckValue(index, 0, maxIndex);
                int pos = itemIndicesList.BinarySearch(index);
                if (pos < 0)
                    itemIndicesList.Insert(~pos, index);
            }
            return itemIndicesList;
        }
        void PrepareRefreshInfo() {
            int fieldCount = PivotCache.CacheFields.Count;
            for (int i = 0; i < fieldCount; i++) {
                RefreshInfo.AddNewToOldFieldIndices(i, i);
                RefreshInfo.FieldInfos.Add(new PivotTableCacheRefreshFieldInfo() { ItemsIsUpToDate = true });
            }
        }
        /// <summary>
        /// Here the selected indices name group items of the base. Each grouped entry points at
        /// exactly one dropped item, so the counts differ only when a selected item already covers
        /// two or more entries. With equal counts the group is formed in place; otherwise a new
        /// parent field gets a copy of the base's map and items and is grouped instead.
        /// </summary>
        void PrepareDataFromNonDatabaseField(List<int> itemIndices, List<int> groupedDiscItems, List<int> removedGroupItems) {
            PrepareDataFromNonDatabaseFieldCore(baseField, itemIndices, groupedDiscItems, removedGroupItems);
            if (groupedDiscItems.Count != removedGroupItems.Count) {
                groupingFieldIndex = PivotGroupItemsCommand.CreateNewField(rootField.Name, baseFieldIndex, PivotCache, RefreshInfo, true);
                groupingField = PivotCache.CacheFields[groupingFieldIndex];
                groupingField.FieldGroup.DiscreteGroupingProperties.CopyFrom(baseField.FieldGroup.DiscreteGroupingProperties);
                groupingField.FieldGroup.GroupItems.CopyFromNoHistory(baseField.FieldGroup.GroupItems);
            } else {
                groupingFieldIndex = baseFieldIndex;
                groupingField = baseField;
            }
        }
        /// <summary>
        /// Uses the same count test as the case without a parent. When a selected item is a
        /// multi-entry group, the grouping moves to the existing parent: parent entry i is selected
        /// when base entry i was, and the parent items those entries point at are dropped.
        /// </summary>
        void PrepareDataFromGroupedNonDatabaseField(List<int> itemIndices, List<int> groupedDiscItems, List<int> removedGroupItems) {
            PrepareDataFromNonDatabaseFieldCore(baseField, itemIndices, groupedDiscItems, removedGroupItems);
            if (groupedDiscItems.Count != removedGroupItems.Count) {
                groupingFieldIndex = baseField.FieldGroup.Parent;
                groupingField = PivotCache.CacheFields[groupingFieldIndex];
                // A copy is needed because both output lists are cleared and then refilled from
                // it.
                List<int> groupedDiscItemsPrev = new List<int>(groupedDiscItems);
                groupedDiscItems.Clear(); removedGroupItems.Clear();
                PrepareDataForGroupedFieldCore(groupingField, groupedDiscItemsPrev, groupedDiscItems, removedGroupItems);
            } else {
                groupingFieldIndex = baseFieldIndex;
                groupingField = baseField;
            }
        }
        /// <summary>
        /// Selected shared item indices are used directly as discrete entry indices of the parent,
        /// which becomes the grouping field.
        /// </summary>
        void PrepareDataFromGroupedDatabaseField(List<int> itemIndices, List<int> groupedDiscItems, List<int> removedGroupItems) {
            groupingFieldIndex = baseField.FieldGroup.Parent;
            groupingField = PivotCache.CacheFields[groupingFieldIndex];
            PrepareDataForGroupedFieldCore(groupingField, itemIndices, groupedDiscItems, removedGroupItems);
        }
        /// <summary>
        /// Each selected shared item is both an entry to group and, once CreateNewField builds its
        /// one-to-one map, an item to drop.
        /// </summary>
        void PrepareDataFromDatabaseField(List<int> itemIndices, List<int> groupedDiscItems, List<int> removedGroupItems) {
            int count = itemIndices.Count;
            for (int i = 0; i < count; i++) {
                int index = itemIndices[i];
                groupedDiscItems.Add(index);
                removedGroupItems.Add(index);
            }

            CreateNewField();
        }
        /// <summary>
        /// Entry i is selected when the group item it points at is in the sorted selection; several
        /// entries may share one dropped item.
        /// </summary>
        void PrepareDataFromNonDatabaseFieldCore(IPivotCacheField field, List<int> itemIndices, List<int> groupedDiscItems, List<int> removedGroupItems) {
            PivotCacheDiscreteGroupingProperties fieldDiscGroup = field.FieldGroup.DiscreteGroupingProperties;
            int discItemsCount = fieldDiscGroup.Count;
            for (int i = 0; i < discItemsCount; i++) {
                int discTableRecordsIndex = fieldDiscGroup[i];                
                if (itemIndices.BinarySearch(discTableRecordsIndex) >= 0) {
                    groupedDiscItems.Add(i);
                    AddToRemovedGroupItems(discTableRecordsIndex, removedGroupItems);
                }
            }
        }
        /// <summary>
        /// The selection here holds discrete positions, already ascending from either caller, so
        /// entry i is tested directly and the item it points at is queued for removal.
        /// </summary>
        void PrepareDataForGroupedFieldCore(IPivotCacheField field, List<int> itemIndices, List<int> groupedDiscItems, List<int> removedGroupItems) {
            PivotCacheDiscreteGroupingProperties fieldDiscGroup = field.FieldGroup.DiscreteGroupingProperties;
            int discItemsCount = fieldDiscGroup.Count;
            for (int i = 0; i < discItemsCount; i++) {
                if (itemIndices.BinarySearch(i) >= 0) {
                    int discTableIndex = fieldDiscGroup[i];
                    groupedDiscItems.Add(i);
                    AddToRemovedGroupItems(discTableIndex, removedGroupItems);
                }
            }
        }
        /// <summary>
        /// Sorted insert without duplicates; RemoveGroupItems and the index correction both
        /// binary-search this list.
        /// </summary>
        void AddToRemovedGroupItems(int value, List<int> removeGroupItems) {
            int pos = removeGroupItems.BinarySearch(value);
            if (pos < 0) 
                removeGroupItems.Insert(~pos, value);
        }
        /// <summary>
        /// Inserts a non-database field above the base and copies the base's map and items into it.
        /// Each shared item k then gets a new entry pointing at a clone of itself: an empty base
        /// with shared items A,B,C yields map [0,1,2] and items [A,B,C].
        /// </summary>
        void CreateNewField() {
            groupingFieldIndex = PivotGroupItemsCommand.CreateNewField(rootField.Name, baseFieldIndex, PivotCache, RefreshInfo, true);
            groupingField = PivotCache.CacheFields[groupingFieldIndex];

            PivotCacheDiscreteGroupingProperties groupingDiscreteProperties = groupingField.FieldGroup.DiscreteGroupingProperties;
            PivotCacheGroupItems groupItems = groupingField.FieldGroup.GroupItems;
            groupingDiscreteProperties.CopyFrom(baseField.FieldGroup.DiscreteGroupingProperties);
            groupItems.CopyFromNoHistory(baseField.FieldGroup.GroupItems);
            foreach (IPivotCacheRecordValue sharedItem in baseField.SharedItems) {
                groupingDiscreteProperties.AddCore(groupItems.Count);
                groupItems.AddCore(sharedItem.Clone());
            }
        }
        /// <summary>
        /// The group is appended last but will sit at Count minus the dropped count once the
        /// dropped items, all before it, are removed. Example: items [A,B,C,D], map [0,1,2,3],
        /// selection 1,2 gives new index 4-2=2, entries 1 and 2 point at 2, entry 0 keeps 0 and
        /// entry 3 shifts to 1. Removing items 2 then 1 leaves [A,D,Group] with map [0,2,2,1].
        /// </summary>
        void GroupItems(List<int> groupedDiscItems, List<int> removedGroupItems, IPivotCacheItemRefreshInfo[] sharedItemIndices) {
            PivotCacheDiscreteGroupingProperties groupingDiscreteProperties = groupingField.FieldGroup.DiscreteGroupingProperties;
            PivotCacheGroupItems groupItems = groupingField.FieldGroup.GroupItems;
            int newGroupItemIndex = groupItems.Count - removedGroupItems.Count;

            // The name is derived from the string values of the items present before the group is
            // added.
            string itemName = GetGroupItemName(groupItems);
            groupItems.Add(new PivotCacheRecordOrdinalCharacterValue(itemName));

            int discItemsCount = groupingDiscreteProperties.Count;
            for (int i = 0; i < discItemsCount; i++) {
                if (groupedDiscItems.BinarySearch(i) >= 0) {
                    groupingDiscreteProperties.RemoveAt(i);
                    groupingDiscreteProperties.Insert(i, newGroupItemIndex);
                } else {
                    UngroupGroupItemOrCorrectGroupItemIndex(groupingField, rootField, i, removedGroupItems, sharedItemIndices);
                }
            }
            RemoveGroupItems(groupItems, newGroupItemIndex, removedGroupItems, sharedItemIndices);
        }
        /// <summary>
        /// Handles an entry that is not joining a new group. If its item is being dropped, the
        /// entry is split out into a new item cloned from the root's shared item at the same
        /// position and appended at the end. Otherwise its index drops by the number of dropped
        /// items below it, taken from the binary-search insertion point: item 5 with dropped [1,3]
        /// becomes 3.
        /// </summary>
        public static void UngroupGroupItemOrCorrectGroupItemIndex(IPivotCacheField groupingField, IPivotCacheField rootField, int discGroupIndex, List<int> ungroupedGroupItems, IPivotCacheItemRefreshInfo[] sharedItemIndices) {
            PivotCacheDiscreteGroupingProperties groupingDiscreteProperties = groupingField.FieldGroup.DiscreteGroupingProperties;
            PivotCacheGroupItems groupItems = groupingField.FieldGroup.GroupItems;
            int itemIndex = groupingDiscreteProperties[discGroupIndex];
            IPivotCacheItemRefreshInfo sharedItemRefreshInfo = sharedItemIndices[itemIndex];
            int pos = ungroupedGroupItems.BinarySearch(itemIndex);
            if (pos >= 0) {
                // Count includes items already appended in this pass, so successive split-out
                // entries get consecutive final indices.
                int newGroupItemIndex = groupItems.Count - ungroupedGroupItems.Count;
                groupingDiscreteProperties.RemoveAt(discGroupIndex);
                groupingDiscreteProperties.Insert(discGroupIndex, newGroupItemIndex);

                // The dropped item's slot collects the final index of every entry split out of it.
                if (sharedItemRefreshInfo == null) {
                    sharedItemRefreshInfo = new PivotCacheUngroupItemRefreshInfo();
                    sharedItemIndices[itemIndex] = sharedItemRefreshInfo;
                }
                sharedItemRefreshInfo.AddUngroupItem(newGroupItemIndex);
                groupItems.Add(rootField.SharedItems[discGroupIndex].Clone());
            } else {
                int decreaseIndex = ~pos;
                if (decreaseIndex > 0) {
                    groupingDiscreteProperties.RemoveAt(discGroupIndex);
                    groupingDiscreteProperties.Insert(discGroupIndex, itemIndex - decreaseIndex);
                }
                // Only the first entry seen for an item records its mapping; later entries of that
                // item compute the same shifted index.
                if (sharedItemRefreshInfo == null)
                    sharedItemIndices[itemIndex] = new PivotCacheExistingItemRefreshInfo(itemIndex - decreaseIndex);
            }
        }
        /// <summary>
        /// Removes dropped items from the highest index down so that pending indices do not shift.
        /// Every unmapped slot receives the same shared group-item record. A given new group index
        /// goes to the lowest dropped item, either on that shared record (and so on every slot
        /// holding it) or appended to that item's ungroup record; the ungroup command passes null.
        /// </summary>
        public static void RemoveGroupItems(PivotCacheGroupItems groupItems, int? newGroupItemIndex, List<int> ungroupedGroupItems, IPivotCacheItemRefreshInfo[] sharedItemIndices) {
            PivotCacheGroupItemRefreshInfo groupItemRefreshInfo = new PivotCacheGroupItemRefreshInfo(true);
            int count = ungroupedGroupItems.Count;
            for (int i = count - 1; i >= 0; i--) {
                int index = ungroupedGroupItems[i];
                groupItems.RemoveAt(index);

                IPivotCacheItemRefreshInfo existingRefreshInfo = sharedItemIndices[index];
                if (existingRefreshInfo == null)
                    sharedItemIndices[index] = groupItemRefreshInfo;
            }
            if (newGroupItemIndex != null) {
                int itemIndex = ungroupedGroupItems[0];
                IPivotCacheItemRefreshInfo oldRefreshInfo = sharedItemIndices[itemIndex];
                if (oldRefreshInfo == groupItemRefreshInfo)
                    groupItemRefreshInfo.NewItemIndex = newGroupItemIndex.Value;
                else
                    ((PivotCacheUngroupItemRefreshInfo)oldRefreshInfo).NewItemIndices.Add(newGroupItemIndex.Value);
            }
        }
        /// <summary>
        /// Throws when the document has no name creation service; only string-typed items, ordinal
        /// or plain character values, are passed to it.
        /// </summary>
        string GetGroupItemName(PivotCacheGroupItems groupItems) {
            IPivotCacheFieldNameCreationService service = DocumentModel.GetService<IPivotCacheFieldNameCreationService>();
            if (service == null)
                Exceptions.ThrowInvalidOperationException("Name for the group item can not be assigned: service is missing.");

            List<string> itemValues = new List<string>();
            int count = groupItems.Count;
            for (int i = 0; i < count; i++) {
                IPivotCacheRecordValue recordValue = groupItems[i];
                if (recordValue.ValueType == PivotCacheRecordValueType.String) {
                    string stringValue;
                    PivotCacheRecordOrdinalCharacterValue ordinalValue = recordValue as PivotCacheRecordOrdinalCharacterValue;
                    if (ordinalValue == null) {
                        PivotCacheRecordCharacterValue plainValue = recordValue as PivotCacheRecordCharacterValue;
                        stringValue = plainValue.Value;
                    } else
                        stringValue = ordinalValue.Value;
                    itemValues.Add(stringValue);
                }
            }
            return service.GetNewName("Group", itemValues);
        }
    }
    #endregion
}
