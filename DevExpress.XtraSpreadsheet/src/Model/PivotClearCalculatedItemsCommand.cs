/*
 * Removes calculated items from a pivot cache, either all of them or only those whose area
 * references a given cache field, and then removes calculated shared items from the affected cache
 * fields. For each processed field it records a refresh entry mapping old shared-item positions to
 * surviving ones, so dependent pivot tables can remap their items. When a single field is
 * targeted, the other fields are recorded as up to date with identity index mapping. If no
 * calculated item was removed, pivot table notification is suppressed and no refresh data is
 * built.
 */
using System;
using System.Linq;
using DevExpress.Office.Localization;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Commands;
namespace DevExpress.XtraSpreadsheet.Model {
    public class PivotClearCalculatedItemsCommand : PivotCacheTransactionCommand {
        /// <summary>
        /// -1 means all fields; a specific index is range-checked in the constructor.
        /// </summary>
        int fieldIndex;
        public PivotClearCalculatedItemsCommand(PivotCache pivotCache, IErrorHandler errorHandler)
            : base(errorHandler, pivotCache) {
            fieldIndex = -1;
        }
        public PivotClearCalculatedItemsCommand(PivotCache pivotCache, int fieldIndex, IErrorHandler errorHandler)
            : base(errorHandler, pivotCache) {
            this.fieldIndex = fieldIndex;
            ValueChecker.CheckValue(fieldIndex, 0, pivotCache.CacheFields.Count - 1);
        }
        protected internal override void ExecuteCore() {
            int oldCalculatedItemsCount = PivotCache.CalculatedItems.Count;
            ClearCalculatedItems();
            if(oldCalculatedItemsCount == PivotCache.CalculatedItems.Count) {
                SuppressPivotTableNotification = true;
                return;
            }
            if(fieldIndex == -1) {
                for(int i = 0; i < PivotCache.CacheFields.Count; i++) {
                    ClearItemsFromPivotCacheField(i);
                }
            }
            else {
                // Entries are added in field order (fields before, the cleared field, then fields
                // after) so FieldInfos positions line up with cache field indices.
                for(int i = 0; i < fieldIndex; i++) {
                    RefreshInfo.FieldInfos.Add(new PivotTableCacheRefreshFieldInfo() { ItemsIsUpToDate = true });
                    RefreshInfo.AddNewToOldFieldIndices(i, i);
                }
                ClearItemsFromPivotCacheField(fieldIndex);
                for(int i = fieldIndex + 1; i < PivotCache.CacheFields.Count; i++) {
                    RefreshInfo.FieldInfos.Add(new PivotTableCacheRefreshFieldInfo() { ItemsIsUpToDate = true });
                    RefreshInfo.AddNewToOldFieldIndices(i, i);
                }
            }
        }
        void ClearItemsFromPivotCacheField(int fieldIndex) {
            PivotCacheSharedItemsCollection sharedItems = PivotCache.CacheFields[fieldIndex].SharedItems;
            int count = sharedItems.Count;
            IPivotCacheItemRefreshInfo[] existingItems = new IPivotCacheItemRefreshInfo[count];
            int j = 0;
            // i walks the original positions while j tracks the live index in the shrinking
            // collection; removing at j shifts later items down, so j advances only for kept
            // items. Example: items [A, calc, B] yield existing(0), removed, existing(1).
            for(int i = 0; i < count; i++) {
                if(sharedItems[j].IsCalculatedItem) {
                    // The removal is applied as a history item rather than by editing the
                    // collection directly.
                    HistoryHelper.ApplyHistory(new PivotCacheRemoveSharedItemHistoryItem(DocumentModel, sharedItems, j));
                    existingItems[i] = PivotCacheRemovedItemRefreshInfo.Instance;
                }
                else {
                    existingItems[i] = new PivotCacheExistingItemRefreshInfo(j);
                    j++;
                }
            }
            RefreshInfo.FieldInfos.Add(new PivotTableCacheRefreshFieldInfo(existingItems));
            RefreshInfo.AddNewToOldFieldIndices(fieldIndex, fieldIndex);
        }
        void ClearCalculatedItems() {
            PivotCacheCalculatedItemCollection items = PivotCache.CalculatedItems;
            if(fieldIndex == -1) {
                items.Clear();
                return;
            }
            // The loop runs backward so RemoveAt does not shift items not yet visited, and the
            // break ensures an item matching through several references is removed once.
            for(int i = items.Count - 1; i >= 0; i--) {
                foreach(PivotAreaReference reference in items[i].PivotArea.References) {
                    long? field = reference.Field;
                    if(field.HasValue && field.Value == fieldIndex) {
                        items.RemoveAt(i);
                        break;
                    }
                }
            }
        }
    }
}
