/*
 * Applies a pivot cache refresh to field-level mappings and to the item lists built on each cache
 * field. PivotTableCacheRefreshInfo keeps new-to-old and old-to-new field index maps and a
 * per-field refresh record, and AddGroupedField slots a new grouped field in ahead of trailing
 * calculated fields. Each shared item of a field gets an IPivotCacheItemRefreshInfo saying whether
 * it is kept, removed, split into several items or merged into a group item.
 * UpdatePivotFieldItemsVisitorBase walks an item collection, looks up each item's record by its
 * ItemIndex, and lets the record call back into the matching Visit overload, which edits the
 * collection in place.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotTableCacheRefreshInfo {
		readonly Dictionary<int, int> newToOldFieldIndices;
		readonly Dictionary<int, int> oldToNewFieldIndices;
		readonly List<PivotTableCacheRefreshFieldInfo> fieldInfos;
		public PivotTableCacheRefreshInfo() {
			newToOldFieldIndices = new Dictionary<int, int>();
			oldToNewFieldIndices = new Dictionary<int, int>();
			fieldInfos = new List<PivotTableCacheRefreshFieldInfo>();
		}
		public Dictionary<int, int> NewToOldFieldIndices { get { return newToOldFieldIndices; } }
		public Dictionary<int, int> OldToNewFieldIndices { get { return oldToNewFieldIndices; } }
		public List<PivotTableCacheRefreshFieldInfo> FieldInfos { get { return fieldInfos; } }
		public Dictionary<int, List<int>> NewToGroupedFieldIndices { get; set; }
		/// <summary>
		/// A negative old index marks a field with no predecessor, such as a new grouped field. It
		/// is kept in the new-to-old map but never in the reverse map. Dictionary.Add throws if
		/// either key is already present.
		/// </summary>
		public void AddNewToOldFieldIndices(int newFieldIndex, int oldFieldIndex) {
			this.newToOldFieldIndices.Add(newFieldIndex, oldFieldIndex);
			if(oldFieldIndex >= 0) {
				this.oldToNewFieldIndices.Add(oldFieldIndex, newFieldIndex);
			}
		}
		/// <summary>
		/// Example: five cache fields where 3 and 4 are calculated and 2 is not. Field 4's mapping
		/// moves to key 5, then field 3's moves to key 4. Their reverse entries are incremented,
		/// the loop stops at 2, and the grouped field gets index 3, which is returned. Every
		/// calculated field passed must already have a non-negative mapping in both maps, or the
		/// indexers throw.
		/// </summary>
		public int AddGroupedField(PivotCacheFieldsCollection cacheFields, int baseField, bool copyItemsFromBaseField) {
			if(NewToGroupedFieldIndices == null)
				NewToGroupedFieldIndices = new Dictionary<int, List<int>>();
			List<int> groupItems;
			// Every grouped field made from the same base field is collected in one list under
			// that base field's index.
			if(!NewToGroupedFieldIndices.TryGetValue(baseField, out groupItems)) {
				groupItems = new List<int>();
				NewToGroupedFieldIndices.Add(baseField, groupItems);
			}
			int groupedField = cacheFields.Count - 1;
			// The walk runs from the highest index down so each moved key is freed before the
			// field below it takes it; going upward would hit duplicate-key errors.
			while(cacheFields[groupedField].IsCalculated) {
				int oldIndex = newToOldFieldIndices[groupedField];
				newToOldFieldIndices.Remove(groupedField);
				newToOldFieldIndices.Add(groupedField + 1, oldIndex);
				oldToNewFieldIndices[oldIndex]++;
				groupedField--;
			}
			groupedField++;
			this.AddNewToOldFieldIndices(groupedField, -1);
			PivotTableCacheRefreshFieldInfo groupedInfo;
			// The new field either copies its items from the base field or starts with its items
			// reset.
			if(copyItemsFromBaseField) {
				groupedInfo = new PivotTableCacheRefreshFieldInfo() { CopyItemsFrom = baseField };
			} else {
				groupedInfo = new PivotTableCacheRefreshFieldInfo() { ResetFieldItems = true };
			}
			// The record is inserted at the grouped field's own index, so later records shift by
			// one just as the calculated fields' mappings did.
			FieldInfos.Insert(groupedField, groupedInfo);
			groupItems.Add(groupedField);
			return groupedField;
		}
	}
	public class PivotTableCacheRefreshFieldInfo {
		/// <summary>
		/// -1 means there is no field to copy items from.
		/// </summary>
		int copyItemsFrom = -1;
		public PivotTableCacheRefreshFieldInfo() { }
		/// <summary>
		/// The conversion table gets one slot per old item, and the existence flags get one slot
		/// per new item.
		/// </summary>
		public PivotTableCacheRefreshFieldInfo(int oldCount, int newCount) {
			this.SharedItemIndexConversionTable = new int[oldCount];
			this.AlreadyExistingItemTable = new bool[newCount];
		}
		/// <summary>
		/// Each entry is read by the visitors using an item's current ItemIndex, so the array must
		/// cover every index present in the collection.
		/// </summary>
		public PivotTableCacheRefreshFieldInfo(IPivotCacheItemRefreshInfo[] sharedItemIndexConversionTable) {
			this.NewItemsTable = sharedItemIndexConversionTable;
		}
		public int CopyItemsFrom { get { return copyItemsFrom; } set { copyItemsFrom = value; } }
		public bool ResetFieldItems { get; set; }
		public bool ItemsIsUpToDate { get; set; }
		public int[] SharedItemIndexConversionTable { get; private set; }
		public bool[] AlreadyExistingItemTable { get; private set; }
		public IPivotCacheItemRefreshInfo[] NewItemsTable { get; private set; }
	}
	/// <summary>
	/// Each old item maps to exactly one new item at NewItemIndex, so the visitor updates it in
	/// place.
	/// </summary>
	public class PivotCacheExistingItemRefreshInfo : IPivotCacheItemRefreshInfo {
		int newItemIndex;
		public PivotCacheExistingItemRefreshInfo(int newItemIndex) {
			this.newItemIndex = newItemIndex;
		}
		public int OldItemCount { get { return 1; } }
		public int NewItemCount { get { return 1; } }
		public int NewItemIndex { get { return newItemIndex; } }
		public void AddUngroupItem(int newItemIndex) { }
		public virtual void Visit(PivotCacheItemRefreshInfoVisitor visitor) {
			visitor.Visit(this);
		}
		public virtual void AfterVisit() {
		}
	}
	/// <summary>
	/// The record has no state, so the private constructor limits it to the single shared Instance.
	/// </summary>
	public class PivotCacheRemovedItemRefreshInfo : IPivotCacheItemRefreshInfo {
		PivotCacheRemovedItemRefreshInfo() {
		}
		public int OldItemCount { get { return 1; } }
		public int NewItemCount { get { return 0; } }
		public int NewItemIndex { get { return -1; } }
		public void AddUngroupItem(int newItemIndex) { }
		public virtual void Visit(PivotCacheItemRefreshInfoVisitor visitor) {
			visitor.Visit(this);
		}
		public virtual void AfterVisit() {
		}
		public static PivotCacheRemovedItemRefreshInfo Instance = new PivotCacheRemovedItemRefreshInfo();
	}
	/// <summary>
	/// One old item expands into one new item per entry in NewItemIndices; with an empty list it
	/// behaves like a removal.
	/// </summary>
	public class PivotCacheUngroupItemRefreshInfo : IPivotCacheItemRefreshInfo {
		List<int> newItemIndices;
		public PivotCacheUngroupItemRefreshInfo() {
			this.newItemIndices = new List<int>();
		}
		public PivotCacheUngroupItemRefreshInfo(int capacity) {
			this.newItemIndices = new List<int>(capacity);
		}
		public int OldItemCount { get { return 1; } }
		public int NewItemCount { get { return NewItemIndices.Count; } }
		public List<int> NewItemIndices { get { return newItemIndices; } }
		public void AddUngroupItem(int newItemIndex) {
			this.NewItemIndices.Add(newItemIndex);
		}
		public void Visit(PivotCacheItemRefreshInfoVisitor visitor) {
			visitor.Visit(this);
		}
		public void AfterVisit() { }
	}
	/// <summary>
	/// Several old items share one record and collapse into one group item. NewItemCount is 1 until
	/// the group item has been inserted and 0 afterwards, so later members are only removed.
	/// </summary>
	public class PivotCacheGroupItemRefreshInfo : IPivotCacheItemRefreshInfo {
		bool groupItemAdded;
		public PivotCacheGroupItemRefreshInfo(bool shouldAddItem) {
			this.groupItemAdded = !shouldAddItem;
		}
		public int OldItemCount { get { return 1; } }
		public int NewItemCount { get { return this.groupItemAdded ? 0 : 1; } }
		public int NewItemIndex { get; set; }
		public bool GroupItemAdded {
			get { return groupItemAdded; }
			internal set { groupItemAdded = value; }
		}
		public void AddUngroupItem(int newItemIndex) { }
		public void Visit(PivotCacheItemRefreshInfoVisitor visitor) {
			visitor.Visit(this);
		}
		public void AfterVisit() {
			this.groupItemAdded = true;
		}
	}
	public abstract class UpdatePivotFieldItemsVisitorBase<T> : PivotCacheItemRefreshInfoVisitor {
		readonly Office.SimpleCollection<T> items;
		readonly IPivotCacheItemRefreshInfo[] sharedItemIndexTable;
		T item;
		int itemIndex;
		List<PivotCacheGroupItemRefreshInfo> processedGroupItems;
		public abstract int Count { get; }
		public abstract int GetItemIndex(T item);
		public abstract T CreateItem(int newSharedItemIndex);
		public abstract void UpdateItem(T item, int newSharedItemIndex);
		protected UpdatePivotFieldItemsVisitorBase(Office.SimpleCollection<T> items, IPivotCacheItemRefreshInfo[] sharedItemIndexTable) {
			this.items = items;
			this.sharedItemIndexTable = sharedItemIndexTable;
			this.processedGroupItems = new List<PivotCacheGroupItemRefreshInfo>();
		}
		/// <summary>
		/// Count is re-read on each pass because the collection shrinks and grows. itemIndex
		/// advances by NewItemCount, which must be read before AfterVisit. Example: items A, B, C,
		/// where A and B share a group record and C is kept. A is replaced by the group item and
		/// the index becomes 1. B is removed and the index stays 1. C is updated, giving the group
		/// item followed by C.
		/// </summary>
		public void Process() {
			while(itemIndex < Count) {
				item = items[itemIndex];
				IPivotCacheItemRefreshInfo info;
				int itemSharedIndex = GetItemIndex(item);
				info = sharedItemIndexTable[itemSharedIndex];
				info.Visit(this);
				itemIndex += info.NewItemCount;
				info.AfterVisit();
			}
			// Group records are reset so the same table can drive another pass over a different
			// collection.
			foreach(PivotCacheGroupItemRefreshInfo info in processedGroupItems)
				info.GroupItemAdded = false;
		}
		public void Visit(PivotCacheExistingItemRefreshInfo info) {
			UpdateItem(item, info.NewItemIndex);
		}
		public void Visit(PivotCacheRemovedItemRefreshInfo info) {
			// The following item slides into itemIndex, which is why a removal advances the loop
			// by zero.
			items.RemoveAt(itemIndex);
		}
		public void Visit(PivotCacheUngroupItemRefreshInfo info) {
			// The old item is replaced in place by the new items, in list order, starting at
			// itemIndex.
			items.RemoveAt(itemIndex);
			for(int i = 0; i < info.NewItemIndices.Count; i++) {
				int newItemIndex = info.NewItemIndices[i];
				T ungroupItem = CreateItem(newItemIndex);
				items.Insert(itemIndex + i, ungroupItem);
			}
		}
		public void Visit(PivotCacheGroupItemRefreshInfo info) {
			items.RemoveAt(itemIndex);
			// Only the first old item of a group inserts the group item; the record is remembered
			// so Process can reset it at the end.
			if(!info.GroupItemAdded) {
				T groupItem = CreateItem(info.NewItemIndex);
				items.Insert(itemIndex, groupItem);
				processedGroupItems.Add(info);
			}
		}
	}
	public class UpdatePivotFieldItemsVisitor : UpdatePivotFieldItemsVisitorBase<PivotItem> {
		readonly PivotItemCollection items;
		readonly IPivotCacheField cacheField;
		readonly System.Func<int, IPivotCacheField, bool, PivotItem> createItem;
		readonly System.Action<PivotItem, IPivotCacheField, int> updateItem;
		readonly bool hideNewItems;
		public UpdatePivotFieldItemsVisitor(PivotItemCollection items, IPivotCacheItemRefreshInfo[] sharedItemIndexTable,
			System.Func<int, IPivotCacheField, bool, PivotItem> createItem,
			System.Action<PivotItem, IPivotCacheField, int> updateItem, IPivotCacheField cacheField, bool hideNewItems)
			: base(items, sharedItemIndexTable) {
			this.items = items;
			this.createItem = createItem;
			this.updateItem = updateItem;
			this.cacheField = cacheField;
			this.hideNewItems = hideNewItems;
		}
		/// <summary>
		/// The walk stops at DataItemsCount, so entries past the data items are never visited.
		/// </summary>
		public override int Count { get { return items.DataItemsCount; } }
		public override int GetItemIndex(PivotItem item) {
			return item.ItemIndex;
		}
		public override PivotItem CreateItem(int newSharedItemIndex) {
			// Every item created during the walk gets the same hideNewItems flag.
			return this.createItem(newSharedItemIndex, cacheField, this.hideNewItems);
		}
		public override void UpdateItem(PivotItem item, int newSharedItemIndex) {
			this.updateItem(item, cacheField, newSharedItemIndex);
		}
	}
	public class UpdateSlicerCacheItemsVisitor : UpdatePivotFieldItemsVisitorBase<SlicerCacheItem> {
		readonly SlicerCacheItemCollection items;
		readonly IPivotCacheField cacheField;
		readonly bool suppressNoData;
		public UpdateSlicerCacheItemsVisitor(SlicerCacheItemCollection items, IPivotCacheItemRefreshInfo[] sharedItemIndexTable,
			IPivotCacheField cacheField, bool suppressNoData)
			: base(items, sharedItemIndexTable) {
			this.items = items;
			this.cacheField = cacheField;
			this.suppressNoData = suppressNoData;
		}
		public override int Count { get { return items.Count; } }
		public override int GetItemIndex(SlicerCacheItem item) {
			return item.ItemIndex;
		}
		public override SlicerCacheItem CreateItem(int newSharedItemIndex) {
			// Creation and update are handed to the slicer item collection, with suppressNoData
			// applied to every item.
			return items.CreateNewItem(cacheField, newSharedItemIndex, this.suppressNoData);
		}
		public override void UpdateItem(SlicerCacheItem item, int newSharedItemIndex) {
			items.UpdateItem(item, cacheField, newSharedItemIndex, this.suppressNoData);
		}
	}
}
