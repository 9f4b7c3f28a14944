/*
 * Keeps the item list of a pivot slicer cache in step with its pivot cache and sorts it, and also
 * provides a cache of precomputed cell formats with its key type. On refresh, SlicerCacheData
 * finds its source field by name and hands that field's refresh info to SlicerCacheItemCollection.
 * The collection rebuilds, remaps or keeps its items, then sorts them, optionally moving no-data
 * items last. Each item stores an index into the field's group items, when the field is grouped,
 * or otherwise its shared items. Every change to an item goes through history.
 * PrecalculatedFormattingCache maps keys, compared by cell, table and CF format indexes, to
 * formatting results and empties itself once it reaches its size limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using DevExpress.Office;
using System.Linq.Expressions;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Model {
	#region SlicerCacheData
	public class SlicerCacheData : ISlicerCacheData, ISupportsCopyFrom<SlicerCacheData> {
		readonly SlicerCacheItemCollection items;
		PivotCache pivotCache;
		/// <summary>
		/// pivotCache is dereferenced here to get its document model, so it must be non-null. The
		/// defaults are ShowMissing on, custom list sort on, ascending order, and items with data
		/// at the top.
		/// </summary>
		public SlicerCacheData(PivotCache pivotCache) {
			this.pivotCache = pivotCache;
			this.items = new SlicerCacheItemCollection(this.PivotCache.DocumentModel);
			this.ShowMissing = true;
			this.CustomListSort = true;
			this.SortOrder = SlicerCacheSortOrder.Ascending;
			this.CrossFilter = SlicerCacheCrossFilter.ShowItemsWithDataAtTop;
		}
		public SlicerCacheItemCollection Items { get { return items; } }
		public PivotCache PivotCache { get { return pivotCache; } }
		public SlicerCacheSortOrder SortOrder { get; set; }
		public bool CustomListSort { get; set; }
		public bool ShowMissing { get; set; }
		public SlicerCacheCrossFilter CrossFilter { get; set; }
		#region ISlicerCacheData Members
		/// <summary>
		/// Returns true without changes when the refresh concerns another cache. Returns false when
		/// no cache field matches sourceName, compared case-insensitively. The matching field's
		/// position is also the index into info.FieldInfos. The local suppressNoData is true only
		/// when ShowMissing is on and CrossFilter is ShowItemsWithNoData; its negation is passed as
		/// noDataLast, while the collection's own suppressNoData argument is CrossFilter == None.
		/// </summary>
		bool ISlicerCacheData.OnPivotCacheRefreshed(string sourceName, PivotCache cache, PivotTableCacheRefreshInfo info) {
			if (this.PivotCache != cache)
				return true;
			int index = cache.CacheFields.InnerList.FindIndex(x => {
				return DevExpress.Utils.StringExtensions.CompareInvariantCultureIgnoreCase(sourceName, x.Name) == 0;
			});
			if (index < 0)
				return false;
			PivotTableCacheRefreshFieldInfo fieldInfo = info.FieldInfos[index];
			bool suppressNoData = this.ShowMissing && this.CrossFilter == SlicerCacheCrossFilter.ShowItemsWithNoData;
			this.Items.OnPivotCacheRefreshed(cache, index, 
				fieldInfo, 
				this.SortOrder, 
				this.CrossFilter == SlicerCacheCrossFilter.None,
				!suppressNoData);
			return true;
		}
		/// <summary>
		/// Acts only when oldCache is the bound cache, and records the rebinding as a history item
		/// that receives SetCacheCore as its setter.
		/// </summary>
		void ISlicerCacheData.OnPivotCacheChanged(PivotCache oldCache, PivotCache newCache) {
			if (this.PivotCache != oldCache)
				return;
			HistoryHelper.ApplyHistory(new ActionPivotCacheHistoryItem(newCache.DocumentModel, oldCache, newCache, SetCacheCore));
		}
		void SetCacheCore(PivotCache value) {
			this.pivotCache = value;
		}
		#endregion
		#region ISupportsCopyFrom<SlicerCacheData> Members
		/// <summary>
		/// Copies the four settings only; the items and the bound cache are left as they are.
		/// </summary>
		public void CopyFrom(SlicerCacheData value) {
			this.SortOrder = value.SortOrder;
			this.CustomListSort = value.CustomListSort;
			this.ShowMissing = value.ShowMissing;
			this.CrossFilter = value.CrossFilter;
		}
		#endregion
	}
	#endregion
	#region SlicerCacheItemCollection
	public class SlicerCacheItemCollection : UndoableCollection<SlicerCacheItem> {
		public SlicerCacheItemCollection(DocumentModel documentModel) : base(documentModel.MainPart) {
		}
		public override SlicerCacheItem DeserializeItem(DevExpress.Office.History.IHistoryReader reader) {
			return reader.GetObject(reader.ReadInt32()) as SlicerCacheItem;
		}
		/// <summary>
		/// Does nothing, not even sorting, when the refresh info marks the items as up to date.
		/// suppressNoData forces NoData to false on every item created or updated here. noDataLast
		/// adds a second sort that moves items with unused values after the rest.
		/// </summary>
		internal void OnPivotCacheRefreshed(PivotCache cache, int fieldIndex, PivotTableCacheRefreshFieldInfo info, 
			SlicerCacheSortOrder sortOrder, bool suppressNoData, bool noDataLast) {
			if (info.ItemsIsUpToDate)
				return;
			IPivotCacheField field = cache.CacheFields[fieldIndex];
			// A reset, or a copy from another field, discards the current items. It rebuilds one
			// selected item per group item when the field is grouped, otherwise one per shared
			// item, so earlier selections are lost.
			if (info.ResetFieldItems || info.CopyItemsFrom >= 0) {
				this.Clear();
				if (field.FieldGroup.GroupItems.Count > 0)
					GenerateNewItems(field.FieldGroup.GroupItems, field, suppressNoData);
				else
					GenerateNewItems(field.SharedItems, field, suppressNoData);
			}
			else {
				IPivotCacheItemRefreshInfo[] newItemsTable = info.NewItemsTable;
				// When a new items table is supplied, a visitor applies it; otherwise the index
				// conversion tables below are used.
				if (newItemsTable != null) {
					UpdateSlicerCacheItemsVisitor updateSlicerItemsVisitor = new UpdateSlicerCacheItemsVisitor(this, newItemsTable, field, suppressNoData);
					updateSlicerItemsVisitor.Process();
				}
				else {
					int[] sourceSharedItemsTable = info.SharedItemIndexConversionTable;
					// Walks backwards so that RemoveAt never shifts an item not yet visited. The
					// table maps each old index to its new one, with a negative entry meaning the
					// value is gone. Example: with [2, -1, 0], the item at old index 1 is removed,
					// old 0 becomes 2 and old 2 becomes 0, each with NoData recomputed.
					for (int i = this.Count - 1; i >= 0; i--) {
						SlicerCacheItem item = this[i];
						int itemIndex = item.ItemIndex;
						int newSharedItemIndex = sourceSharedItemsTable[itemIndex];
						if (newSharedItemIndex < 0)
							this.RemoveAt(i);
						else
							UpdateItem(item, field, newSharedItemIndex, suppressNoData);
					}
					// Appends a fresh selected item for every new index whose entry is false. With
					// [true, false, true], only index 1 is added.
					bool[] alreadyExistingItemsTable = info.AlreadyExistingItemTable;
					for (int i = 0; i < alreadyExistingItemsTable.Length; i++) {
						if (alreadyExistingItemsTable[i])
							continue;
						this.Add(CreateNewItem(field, i, suppressNoData));
					}
				}
			}
			bool ascending = sortOrder == SlicerCacheSortOrder.Ascending;
			SimpleCollection<IPivotCacheRecordValue> sharedItems = field.SharedItems;
			bool groupedItems = field.FieldGroup.GroupItems.Count > 0;
			if (groupedItems)
				sharedItems = field.FieldGroup.GroupItems;
			else
				sharedItems = field.SharedItems;
			IComparer<SlicerCacheItem> comparer;
			// Fields grouped by months sort with the month comparer. All other fields compare
			// through the group items or shared items that ItemIndex points into.
			if (groupedItems && field.FieldGroup.RangeGroupingProperties.GroupBy == PivotCacheGroupValuesBy.Months)
				comparer = new PivotGroupedByMonthSlicerCacheItemComparer(ascending);
			else
				comparer = new SlicerCacheItemComparer(ascending, sharedItems);
			UndoableCollectionSorter<SlicerCacheItem> sorter = new UndoableCollectionSorter<SlicerCacheItem>(this, comparer);
			sorter.Sort();
			// bool.CompareTo orders false before true, so this second sort places items with used
			// values first and unused ones last.
			if (noDataLast) {
				comparer = new NoDataSlicerCacheItemComparer(sharedItems);
				sorter = new UndoableCollectionSorter<SlicerCacheItem>(this, comparer);
				sorter.Sort();
			}
		}
		void GenerateNewItems(SimpleCollection<IPivotCacheRecordValue> collection, IPivotCacheField field, bool suppressNoData) {
			for (int i = 0; i < collection.Count; i++)
				this.Add(CreateNewItem(field, i, suppressNoData));
		}
		/// <summary>
		/// Reads the value from the group items when any exist, otherwise from the shared items,
		/// matching the index space used in OnPivotCacheRefreshed. New items start selected. NoData
		/// is set only when the value is unused and suppressNoData is false.
		/// </summary>
		internal SlicerCacheItem CreateNewItem(IPivotCacheField field, int sharedItemIndex, bool suppressNoData) {
			IPivotCacheRecordValue value = 
				(field.FieldGroup.GroupItems.Count > 0 ? field.FieldGroup.GroupItems[sharedItemIndex] : field.SharedItems[sharedItemIndex]);
			return new SlicerCacheItem(sharedItemIndex, this.DocumentModel) {
				Selected = true,
				NoData = value.IsUnusedItem && !suppressNoData
			};
		}
		/// <summary>
		/// Repoints the item and recomputes NoData the same way CreateNewItem does. Both setters go
		/// through history, and the item's selection is kept.
		/// </summary>
		internal void UpdateItem(SlicerCacheItem item, IPivotCacheField field, int newSharedItemIndex, bool suppressNoData) {
			IPivotCacheRecordValue value = 
				(field.FieldGroup.GroupItems.Count > 0 ? field.FieldGroup.GroupItems[newSharedItemIndex] : field.SharedItems[newSharedItemIndex]);
			item.ItemIndex = newSharedItemIndex;
			item.NoData = value.IsUnusedItem && !suppressNoData;
		}
	}
	#endregion
	#region SlicerCacheItemComparer
	public class SlicerCacheItemComparer : SharedItemComparer<SlicerCacheItem> {
		public SlicerCacheItemComparer(bool ascending, SimpleCollection<IPivotCacheRecordValue> sharedItems)
			: base(ascending, sharedItems) {
		}
	}
	#endregion
	#region PivotGroupedByMonthSlicerCacheItemComparer
	public class PivotGroupedByMonthSlicerCacheItemComparer : PivotGroupedByMonthSharedItemComparer<SlicerCacheItem> {
		public PivotGroupedByMonthSlicerCacheItemComparer(bool ascending) : base(ascending) {
		}
	}
	#endregion
	#region NoDataSlicerCacheItemComparer
	public class NoDataSlicerCacheItemComparer : IComparer<SlicerCacheItem> {
		readonly SimpleCollection<IPivotCacheRecordValue> sharedItems;
		public NoDataSlicerCacheItemComparer(SimpleCollection<IPivotCacheRecordValue> sharedItems) {
			this.sharedItems = sharedItems;
		}
		#region IComparer<SlicerCacheItem> Members
		/// <summary>
		/// Both items' ItemIndex values must be valid positions in sharedItems, the same collection
		/// the items index into.
		/// </summary>
		public int Compare(SlicerCacheItem x, SlicerCacheItem y) {
			return Compare(sharedItems[x.ItemIndex], sharedItems[y.ItemIndex]);
		}
		#endregion
		int Compare(IPivotCacheRecordValue pivotCacheRecordValue1, IPivotCacheRecordValue pivotCacheRecordValue2) {
			return pivotCacheRecordValue1.IsUnusedItem.CompareTo(pivotCacheRecordValue2.IsUnusedItem);
		}
	}
	#endregion
	#region SlicerCacheItem
	/// <summary>
	/// Each setter records the old and new value through HistoryHelper, with the matching Core
	/// method as the apply step. The Core methods write the field directly.
	/// </summary>
	public class SlicerCacheItem : ISharedItemIndex, ISupportsCopyFrom<SlicerCacheItem> {
		readonly IDocumentModel documentModel;
		int itemIndex;
		bool selected;
		bool noData;
		public SlicerCacheItem(int index, IDocumentModel documentModel) {
			this.itemIndex = index;
			this.documentModel = documentModel;		
		}
		public int ItemIndex {
			get { return itemIndex; }
			set { HistoryHelper.SetValue(documentModel, this.itemIndex, value, SetItemIndexCore); }
		}
		public bool Selected {
			get { return selected; } 
			set { HistoryHelper.SetValue(documentModel, this.selected, value, SetSelectedCore); }
		}
		public bool NoData {
			get { return noData; }
			set { HistoryHelper.SetValue(documentModel, this.noData, value, SetNoDataCore); }
		}
		protected internal void SetItemIndexCore(int value) {
			this.itemIndex = value;
		}
		protected internal void SetSelectedCore(bool value) {
			this.selected = value;
		}
		protected internal void SetNoDataCore(bool value) {
			this.noData = value;
		}
		#region ISupportsCopyFrom<SlicerCacheItem> Members
		/// <summary>
		/// Writes the fields directly, so no history is recorded, and leaves ItemIndex unchanged.
		/// </summary>
		public void CopyFrom(SlicerCacheItem value) {
			this.selected = value.Selected;
			this.noData = value.NoData;
		}
		#endregion
	}
	#endregion
	#region PrecalculatedFormatting
	public class PrecalculatedFormatting {
		public TileLayout.LayoutCellAlignment Alignment { get; set; }
		public TileLayout.LayoutCellFont Font { get; set; }
		public Office.Drawing.FontInfo FontInfo { get; set; }
		public TileLayout.LayoutCellFill Fill { get; set; }
		public int NumberFormatIndex { get; set; }
		public TileLayout.CellBordersInfo Borders { get; set; }
		internal TileLayout.LayoutCellFill GetOrCreateFill() {
			if (Fill == null)
				Fill = new TileLayout.LayoutCellFill();
			return Fill;
		}
		internal TileLayout.CellBordersInfo GetOrCreateBorders() {
			if (Borders == null)
				Borders = new TileLayout.CellBordersInfo();
			return Borders;
		}
		/// <summary>
		/// The clone receives the source's property values as they are. Fill and Borders are not
		/// duplicated, so GetOrCreateFill or GetOrCreateBorders on the clone returns the object
		/// copied from the source whenever the source had one.
		/// </summary>
		public PrecalculatedFormatting Clone() {
			PrecalculatedFormatting result = new PrecalculatedFormatting();
			result.CopyFrom(this);
			return result;
		}
		public void CopyFrom(PrecalculatedFormatting other) {
			Alignment = other.Alignment;
			Borders = other.Borders;
			Fill = other.Fill;
			Font = other.Font;
			NumberFormatIndex = other.NumberFormatIndex;
			FontInfo = other.FontInfo;
		}
	}
	#endregion
	#region PrecalculatedFormattingCache
	public class PrecalculatedFormattingCache {
		/// <summary>
		/// When CleanWhenOverflow runs with 8192 or more entries, the whole dictionary is dropped
		/// rather than trimmed.
		/// </summary>
		public const short MaxCount = 8192;
		readonly Dictionary<PrecalculatedFormattingKey, PrecalculatedFormatting> cache = new Dictionary<PrecalculatedFormattingKey, PrecalculatedFormatting>();
		public bool TryGetFormat(PrecalculatedFormattingKey formatKey, out PrecalculatedFormatting layoutFormat) {
			return cache.TryGetValue(formatKey, out layoutFormat);
		}
		/// <summary>
		/// Dictionary.Add throws ArgumentException when an equal key is already registered, so a
		/// key should be checked with TryGetFormat first.
		/// </summary>
		public void Register(PrecalculatedFormattingKey formatKey, PrecalculatedFormatting layoutFormat) {
			cache.Add(formatKey, layoutFormat);
		}
		public void Clear() {
			cache.Clear();
		}
		public void CleanWhenOverflow() {
			if (cache.Count >= MaxCount)
				Clear();
		}
	}
	#endregion
	#region PrecalculatedFormattingKey
	public class PrecalculatedFormattingKey : IEquatable<PrecalculatedFormattingKey> {
		int cellFormatIndex;
		List<int> tableFormatIndexes;
		List<int> cfFormatIndexes;
		/// <summary>
		/// Bits 0-3 hold ValueType, bit 4 holds HasFormula, and bit 5 holds HasCFPriority.
		/// </summary>
		byte packedValues;
		const byte MaskValueType = (byte)0x0F;
		const byte MaskHasFormula = (byte)0x10;
		const byte MaskHasCFPriority = (byte)0x20;
		public PrecalculatedFormattingKey(int defaultCellFormatIndex) {
			cellFormatIndex = defaultCellFormatIndex;
			tableFormatIndexes = new List<int>();
			cfFormatIndexes = new List<int>();
		}
		#region PackedValues
		public int CellFormatIndex { get { return cellFormatIndex; } set { cellFormatIndex = value; } }
		public bool HasFormula {
			get { return Utils.PackedValues.GetBoolBitValue(packedValues, MaskHasFormula); }
			set { Utils.PackedValues.SetBoolBitValue(ref packedValues, MaskHasFormula, value); }
		}
		public VariantValueType ValueType {
			get { return (VariantValueType)(packedValues & MaskValueType); }
			set {
				// Clears the low four bits before OR-ing in the new type, so the HasFormula and
				// HasCFPriority bits survive. A type value above 15 would lose its upper bits.
				packedValues = (byte)(packedValues & ~MaskValueType);
				packedValues |= (byte)((byte)value & MaskValueType);
			}
		}
		bool HasCFPriority {
			get { return Utils.PackedValues.GetBoolBitValue(packedValues, MaskHasCFPriority); }
			set { Utils.PackedValues.SetBoolBitValue(ref packedValues, MaskHasCFPriority, value); }
		}
		#endregion
		public void SetTableFormatting(int formatIndex) {
			tableFormatIndexes.Add(formatIndex);
		}
		public void SetCFFormatIndex(int formatIndex) {
			cfFormatIndexes.Add(formatIndex);
		}
		public IEnumerable<int> GetTableFormattingEnumerable() {
			return tableFormatIndexes;
		}
		/// <summary>
		/// Skips slot 0 when it holds the priority. Example: after SetCFFormatIndex(5),
		/// SetCFFormatIndex(7) and SetCFPriority(3), the list is [3, 5, 7]; this method yields 5
		/// and 7, and GetCFPriority returns 3.
		/// </summary>
		public IEnumerable<int> GetCFFormatIndexesEnumerable() {
			int startIndex = HasCFPriority ? 1 : 0;
			for (int i = startIndex; i < cfFormatIndexes.Count; i++)
				yield return cfFormatIndexes[i];
		}
		/// <summary>
		/// The priority lives in slot 0 of the CF list. A second call overwrites it,
		/// RemoveCFPriority drops the slot and clears the flag, and GetCFPriority returns -1 when
		/// no priority is set.
		/// </summary>
		public void SetCFPriority(int priority) {
			if (HasCFPriority) {
				cfFormatIndexes[0] = priority;
				return;
			}
			cfFormatIndexes.Insert(0, priority);
			HasCFPriority = true;
		}
		public int GetCFPriority() {
			return HasCFPriority ? cfFormatIndexes[0] : -1;
		}
		public void RemoveCFPriority() {
			if (HasCFPriority) {
				cfFormatIndexes.RemoveAt(0);
				HasCFPriority = false;
			}
		}
		/// <summary>
		/// Compares the cell format index, then both lists element by element in order; lists of
		/// different lengths are unequal.
		/// </summary>
		public bool Equals(PrecalculatedFormattingKey other) {
			if (other == null)
				return false;
			int tableFormatIndexesCount = tableFormatIndexes.Count;
			int cfFormatIndexesCount = cfFormatIndexes.Count;
			if (cellFormatIndex != other.cellFormatIndex ||
				tableFormatIndexesCount != other.tableFormatIndexes.Count ||
				cfFormatIndexesCount != other.cfFormatIndexes.Count)
				return false;
			for (int i = 0; i < tableFormatIndexesCount; i++) {
				if (tableFormatIndexes[i] != other.tableFormatIndexes[i])
					return false;
			}
			for (int i = 0; i < cfFormatIndexesCount; i++) {
				if (cfFormatIndexes[i] != other.cfFormatIndexes[i])
					return false;
			}
			return true;
		}
		public override bool Equals(object obj) {
			PrecalculatedFormattingKey other = obj as PrecalculatedFormattingKey;
			return Equals(other);
		}
		/// <summary>
		/// Mixes the cell format index with the packed bits, then folds in each list in order.
		/// </summary>
		public override int GetHashCode() {
			int result = DevExpress.Utils.HashCodeHelper.Calculate(cellFormatIndex, packedValues);
			result = DevExpress.Utils.HashCodeHelper.CombineInt32List(result, tableFormatIndexes);
			result = DevExpress.Utils.HashCodeHelper.CombineInt32List(result, cfFormatIndexes);  
			return result;
		}
	}
	#endregion
}
