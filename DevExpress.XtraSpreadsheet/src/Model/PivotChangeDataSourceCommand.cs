/*
 * Switches a pivot table to a different data source by reusing a pivot cache already registered
 * for that source or creating one, pointing the table at it, and then running a notification
 * command. That command maps the old cache's fields and shared items onto the new cache by field
 * name and stores the mapping as refresh info. The table's calculation info and the slicers
 * consume that refresh info. If the notification succeeds and the old cache is removed because
 * nothing references it, the document's undo history is cleared.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Services;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotChangeDataSourceCommand
	public class PivotChangeDataSourceCommand : ErrorHandledWorksheetCommand {
		readonly PivotTable pivotTable;
		readonly IPivotCacheSource newSource;
		PivotCache newCache;
		public PivotChangeDataSourceCommand(PivotTable pivotTable, IPivotCacheSource newSource, IErrorHandler errorHandler)
			: base(pivotTable.DocumentModel, errorHandler) {
			this.pivotTable = pivotTable;
			this.newSource = newSource;
			// The lookup runs at construction, so Validate and ExecuteCore both see the same
			// answer; null means a cache must be created from newSource.
			this.newCache = DocumentModel.PivotCaches.TryGetPivotCache(newSource);
		}

		protected internal override bool Validate() {
			// A slicer restriction only stops validation when HandleError returns false; if the
			// handler accepts the error, validation goes on.
			if (!SlicerNotifications.CanChangePivotCache(pivotTable) && !HandleError(new ModelErrorInfo(ModelErrorType.PivotTableDataSourceCannotBeChanged)))
				return false;
			if (newCache != null)
				return true;
			// Source checks run only when no registered cache matches newSource.
			return PivotCacheCreateCommand.Validate(newSource, DocumentModel.DataContext, ErrorHandler);
		}
		protected internal override void ExecuteCore() {
			PivotCache oldCache = pivotTable.Cache;
			// The table already uses this cache, so there is nothing to remap.
			if (oldCache.Equals(newCache))
				return;
			bool cacheExists = newCache != null;
			if (!cacheExists) {
				PivotCacheCreateCommand command = new PivotCacheCreateCommand(DocumentModel, ErrorHandler, newSource);
				// On failed creation the table keeps its old cache and nothing else changes.
				if (!command.Execute())
					return;
				this.newCache = command.Result as PivotCache;
			}
			pivotTable.SetCache(newCache);
			SlicerNotifications.OnPivotCacheChanged(oldCache, newCache);
			// Old cache removal is attempted only after a successful notification, and history is
			// cleared only when the removal really happened.
			if (new PivotTableCacheChangedNotificationCommand(ErrorHandler, pivotTable, oldCache, cacheExists).Execute() &&
				DocumentModel.PivotCaches.RemoveCacheIfIsNotReferenced(oldCache))
				DocumentModel.ApplyChanges(DocumentModelChangeActions.ClearHistory);
		}
	}
	#endregion
	#region PivotTableCacheChangedNotificationCommand
	public class PivotTableCacheChangedNotificationCommand : PivotCacheErrorHandledCommand {
		#region fields
		/// <summary>
		/// One flag per old cache field, by old field index, telling whether its shared items held
		/// a blank.
		/// </summary>
		bool[] previousSharedItemsContainBlank;
		readonly PivotCache oldCache;
		readonly PivotTable pivotTable;
		readonly List<string> existingNames = new List<string>();
		readonly PivotTableCacheRefreshInfo refreshInfo = new PivotTableCacheRefreshInfo();
		/// <summary>
		/// Copies of old fields whose DatabaseField is false, each mapped to its old field index.
		/// </summary>
		readonly Dictionary<IPivotCacheField, int> nonDatabaseFields = new Dictionary<IPivotCacheField, int>();
		/// <summary>
		/// True when the new cache was already registered; old calculated items and groupings are
		/// then not carried into it.
		/// </summary>
		readonly bool existingCacheUsed;
		#endregion
		public PivotTableCacheChangedNotificationCommand(IErrorHandler errorHandler, PivotTable pivotTable, PivotCache oldCache, bool existingCacheUsed)
			: base(errorHandler, pivotTable.Cache) {
			this.pivotTable = pivotTable;
			this.oldCache = oldCache;
			this.existingCacheUsed = existingCacheUsed;
		}
		#region methods
		/// <summary>
		/// GenerateRefreshInfo must run first: it fills refreshInfo, existingNames,
		/// nonDatabaseFields and the blank flags used below.
		/// </summary>
		protected internal override void ExecuteCore() {
			GenerateRefreshInfo();
			if (!existingCacheUsed) {
				IPivotCacheFieldNameCreationService nameCreationService = DocumentModel.GetService<IPivotCacheFieldNameCreationService>();
				if (nameCreationService == null)
					throw new InvalidOperationException("Name for the field can not be assigned: service is missing.");
				PivotCacheRefreshCommand.CreateNonDatabaseFields(PivotCache, refreshInfo, nonDatabaseFields, nameCreationService,
					existingNames, previousSharedItemsContainBlank, ErrorHandler);
				CorrectCalculatedItems();
			}
			pivotTable.CalculationInfo.OnPivotCacheRefreshed(PivotCache, ErrorHandler, refreshInfo);
			SlicerNotifications.OnPivotCacheRefreshed(pivotTable, refreshInfo);
		}
		void GenerateRefreshInfo() {
			// Flags are sized by the old cache, since they are indexed by old field position.
			previousSharedItemsContainBlank = new bool[oldCache.CacheFields.Count];
			Dictionary<string, int> databaseFields = new Dictionary<string, int>();
			for (int i = 0; i < oldCache.CacheFields.Count; i++) {
				IPivotCacheField cacheField = oldCache.CacheFields[i];
				this.previousSharedItemsContainBlank[i] = cacheField.SharedItems.ContainsBlank;
				if (cacheField.DatabaseField)
					databaseFields.Add(cacheField.Name, i);
				else {
					PivotCacheField nonDatabaseField = new PivotCacheField(DocumentModel);
					nonDatabaseField.CopyFrom(cacheField as PivotCacheField);
					nonDatabaseFields.Add(nonDatabaseField, i);
				}
			}
			// Fields match by name among old database fields, e.g. old [Region, Sales] and new
			// [Sales, Date] give Sales 0→1 and Date 1→-1 with its items reset.
			for (int i = 0; i < PivotCache.CacheFields.Count; i++) {
				string newName = PivotCache.CacheFields[i].Name;
				int oldFieldIndex;
				PivotTableCacheRefreshFieldInfo fieldInfo = null;
				if (!databaseFields.TryGetValue(newName, out oldFieldIndex)) {
					oldFieldIndex = -1;
					fieldInfo = new PivotTableCacheRefreshFieldInfo() { ResetFieldItems = true };
				}
				else {
					IPivotCacheField newCacheField = PivotCache.CacheFields[i];
					IPivotCacheField oldCacheField = oldCache.CacheFields[oldFieldIndex];
					// A grouped old field resets items on an existing cache; on a created cache
					// its grouping is copied, rebased to the new index i and range grouping is
					// corrected.
					if (oldCacheField.FieldGroup.GroupItems.Count > 0) {
						if (existingCacheUsed)
							fieldInfo = new PivotTableCacheRefreshFieldInfo() { ResetFieldItems = true };
						else {
							newCacheField.FieldGroup.CopyFrom(oldCacheField.FieldGroup);
							newCacheField.FieldGroup.FieldBase = i;
							PivotCacheRefreshCommand.CorrectRangeGrouping(PivotCache, refreshInfo, newCacheField, oldCacheField.SharedItems.ContainsBlank, ErrorHandler);
						}
					}
					else if (newCacheField.FieldGroup.GroupItems.Count > 0)
						fieldInfo = new PivotTableCacheRefreshFieldInfo() { ResetFieldItems = true };
					else
						fieldInfo = AddPreviousSharedItemsCore(newCacheField, oldCacheField.SharedItems, !existingCacheUsed && oldCacheField.FieldGroup.Parent >= 0);
				}
				// fieldInfo stays null only for a grouped field copied into a created cache.
				if (fieldInfo != null)
					refreshInfo.FieldInfos.Add(fieldInfo);
				// Every new field gets a mapping, -1 when no old database field had its name.
				refreshInfo.AddNewToOldFieldIndices(i, oldFieldIndex);
				this.existingNames.Add(newName);
			}
		}
		/// <summary>
		/// Builds a table from old shared-item index to new index, -1 meaning dropped. With old
		/// [A,B,C], new [B,C,D] and saveOldItems false, the table is [-1,0,1] and new items 0 and 1
		/// are marked existing; with saveOldItems true, A is cloned, flagged unused and appended,
		/// giving [3,0,1].
		/// </summary>
		PivotTableCacheRefreshFieldInfo AddPreviousSharedItemsCore(IPivotCacheField cacheField, PivotCacheSharedItemsCollection previousSharedItems, bool saveOldItems) {
			PivotCacheSharedItemsCollection sharedItems = cacheField.SharedItems;
			PivotTableCacheRefreshFieldInfo info = new PivotTableCacheRefreshFieldInfo(previousSharedItems.Count, sharedItems.Count);
			for (int i = 0; i < previousSharedItems.Count; i++) {
				IPivotCacheRecordValue item = previousSharedItems[i];
				if (item.IsCalculatedItem) {
					if(existingCacheUsed)
						info.SharedItemIndexConversionTable[i] = -1;
					else {
						// The index is taken before Add, so it is the position the clone lands at.
						info.SharedItemIndexConversionTable[i] = sharedItems.Count;
						sharedItems.Add(item.Clone());
					}
				}
				else {
					int existingItemIndex =  sharedItems.IndexOf(item);
					if (existingItemIndex < 0) {
						if(saveOldItems) {
							item = item.Clone();
							item.IsUnusedItem = true;
							info.SharedItemIndexConversionTable[i] = sharedItems.Count;
							sharedItems.Add(item);
						}
						else
							info.SharedItemIndexConversionTable[i] = -1;
					}
					else {
						info.SharedItemIndexConversionTable[i] = existingItemIndex;
						info.AlreadyExistingItemTable[existingItemIndex] = true;
					}
				}
			}
			return info;
		}
		/// <summary>
		/// pivotTable.Cache is already the new cache here, so kept items go into it. Each old
		/// calculated item is copied and kept only when CorrectCalculatedItem accepts it against
		/// refreshInfo.
		/// </summary>
		void CorrectCalculatedItems() {
			for (int i = 0; i < oldCache.CalculatedItems.Count; i++) {
				PivotCacheCalculatedItem item = oldCache.CalculatedItems[i];
				PivotCacheCalculatedItem newItem = new PivotCacheCalculatedItem(DocumentModel);
				newItem.CopyFrom(item, DocumentModel, DocumentModel.ActiveSheet, CellPositionOffset.None);
				if (PivotCacheRefreshCommand.CorrectCalculatedItem(newItem, refreshInfo))
					pivotTable.Cache.CalculatedItems.Add(newItem);
			}
		}
		#endregion
	}
	#endregion
}
