/*
 * Lists, as positions in Field.Items, the items of one pivot field that belong in the layout for
 * the key being built by the layout calculation. The base class takes its own copy of the current
 * key, the last data item position and the transaction's visibility flags for the current key
 * field, and offers a hidden-or-filtered test. PivotFieldItemsEnumerator works lazily: it writes
 * each candidate's ItemIndex into the key and checks the calculated cache's subtotals for that
 * key. PivotFieldItemsSortedEnumerator does all its work in the constructor, reading a sort value
 * for each eligible item and yielding positions in sorter order. ForcedItem lives on the shared
 * calculation data, so setting it is seen by every enumerator using that data.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class PivotFieldItemsEnumeratorBase {
		readonly PivotField field;
		readonly PivotFieldItemsVisibilityData fieldVisibilityData;
		readonly int lastDataItemIndex;
		/// <summary>
		/// A private copy of processData.CurrentKey, so writing an item into the current key
		/// field's slot leaves the caller's key unchanged.
		/// </summary>
		readonly int[] currentKey;
		readonly PivotTableLayoutCalculationData processData;
		readonly IGroupingPropertiesInfo currentGroupingPropertiesInfo;
		protected PivotFieldItemsEnumeratorBase(PivotField field, PivotTableLayoutCalculationData processData) {
			this.field = field;
			this.processData = processData;
			this.currentGroupingPropertiesInfo = processData.CurrentGroupingPropertiesInfo;
			// With 5 data items this is 4; with none it is -1, so MoveNext returns false at once
			// and the sorted loop never runs.
			this.lastDataItemIndex = field.Items.DataItemsCount - 1;
			this.currentKey = PrepareInitialKey(processData.CurrentKey);
			// Must follow the assignment of processData, because the lookup indexes by
			// CurrentKeyFieldIndex, which is read from it.
			this.fieldVisibilityData = GetFieldVisibilityData();
		}
		PivotFieldItemsVisibilityData GetFieldVisibilityData() {
			List<PivotFieldItemsVisibilityData> fieldsVisibility = Transaction.FieldItemsVisibility.FieldItemsVisibility;
			// A null list means the transaction holds no visibility flags, so only
			// PivotItem.IsHidden can hide an item.
			return fieldsVisibility == null ? null : fieldsVisibility[CurrentKeyFieldIndex];
		}
		protected PivotTable PivotTable { get { return Field.PivotTable; } }
		protected IGroupingPropertiesInfo CurrentGroupingPropertiesInfo { get { return currentGroupingPropertiesInfo; } }
		public int CurrentFieldIndex { get { return processData.CurrentFieldIndex; } }
		public int CurrentKeyFieldIndex { get { return processData.CurrentKeyFieldIndex; } }
		public int[] CurrentKey { get { return currentKey; } }
		public PivotField Field { get { return field; } }
		public int LastDataItemIndex { get { return lastDataItemIndex; } }
		public IPivotTableTransaction Transaction { get { return processData.Transaction; } }
		public bool ForcedItem { get { return processData.ForcedItem; } set { processData.ForcedItem = value; } }
		public PivotFieldItemsVisibilityData FieldVisibilityData { get { return fieldVisibilityData; } }
		int[] PrepareInitialKey(int[] key) {
			int keyLength = key.Length;
			int[] result = new int[keyLength];
			Array.Copy(key, result, keyLength);
			return result;
		}
		protected bool ItemIsHiddenOrFiltered(PivotItem currentItem) {
			if (currentItem.IsHidden)
				return true;
			// The flags are indexed by the item's ItemIndex, not by its position in Field.Items.
			if ((FieldVisibilityData != null) && (!FieldVisibilityData[currentItem.ItemIndex]))
				return true;
			return false;
		}
	}
	public class PivotFieldItemsEnumerator : PivotFieldItemsEnumeratorBase, IEnumerator<int> {
		int itemIndex;
		public PivotFieldItemsEnumerator(PivotField field, PivotTableLayoutCalculationData processData)
			: base(field, processData) {
			this.Init();
		}
		public int Current { get { return itemIndex; } }
		object System.Collections.IEnumerator.Current { get { return itemIndex; } }
		void Init() {
			// Starts one before the first position, so the first MoveNext examines position 0.
			this.itemIndex = -1;
		}
		public bool MoveNext() {
			while (itemIndex < this.LastDataItemIndex) {
				itemIndex++;
				PivotItem currentItem = Field.Items[itemIndex];
				// Items the grouping rejects are passed over without touching the key.
				if (CurrentGroupingPropertiesInfo.ValidateKey(currentItem.ItemIndex)) {
					// The key is written before ShouldSkipItem, which looks up subtotals by the
					// whole key.
					CurrentKey[CurrentKeyFieldIndex] = currentItem.ItemIndex;
					if (!ShouldSkipItem(CurrentKey, currentItem, Field))
						return true;
				}
			}
			return false;
		}
		public void Reset() {
			this.Init();
		}
		/// <summary>
		/// Checks run in order: hidden or filtered skips; a subtotal that failed filters skips; a
		/// subtotal that passed keeps the item unless it has a missing value. Otherwise the item is
		/// kept and ForcedItem set when the field shows items with no data or the item is
		/// calculated. Otherwise it is kept only if ForcedItem is already set and it has no missing
		/// value. E.g. no subtotal, ShowItemsWithNoData false, not calculated, ForcedItem false:
		/// skipped.
		/// </summary>
		bool ShouldSkipItem(PivotDataKey currentKey, PivotItem currentItem, PivotField field) {
			if (ItemIsHiddenOrFiltered(currentItem))
				return true;
			PivotCellCalculationInfo subtotalInfo;
			if (this.PivotTable.CalculatedCache.Subtotals.TryGetValue(currentKey, out subtotalInfo)) {
				if (!subtotalInfo.PassedFilters)
					return true;
				else if (!currentItem.HasMissingValue)
					return false;
			}
			if (field.ShowItemsWithNoData || currentItem.CalculatedMember || CurrentGroupingPropertiesInfo.BaseItemIsCalculated(this.PivotTable.Cache, this.PivotTable.Cache.CacheFields[CurrentFieldIndex], currentItem.ItemIndex)) {
				this.ForcedItem = true;
				return false;
			}
			if (this.ForcedItem && !currentItem.HasMissingValue)
				return false;
			return true;
		}
		#region IDisposable Members
		/// <summary>
		/// The lazy enumerator holds nothing to release.
		/// </summary>
		public void Dispose() {
		}
		#endregion
	}
	#region PivotFieldItemsSortedEnumerator
	public class PivotFieldItemsSortedEnumerator : PivotFieldItemsEnumeratorBase, IEnumerator<int> {
		IEnumerator<PivotFieldItemSortInfo> innerEnumerator;
		public PivotFieldItemsSortedEnumerator(PivotField field, PivotTableLayoutCalculationData processData)
			: base(field, processData) {
			this.PrepareInnerEnumerator();
		}
		public int Current { get { return innerEnumerator.Current.Index; } }
		object System.Collections.IEnumerator.Current { get { return innerEnumerator.Current.Index; } }
		public bool MoveNext() {
			return innerEnumerator.MoveNext();
		}
		public void Dispose() {
			innerEnumerator.Dispose();
		}
		public void Reset() {
			this.innerEnumerator.Reset();
		}
		/// <summary>
		/// Builds the full sorted sequence at once, so MoveNext only steps through the result.
		/// </summary>
		void PrepareInnerEnumerator() {
			BTreeSorter<PivotFieldItemSortInfo> sortInfos = GetDataValuesSorter(this.Field);
			int sortingDataFieldIndex = Field.SortingDataFieldIndex;
			PivotDataConsolidateFunction subtotal = this.PivotTable.DataFields[sortingDataFieldIndex].Subtotal;
			PivotCellCalculationContext context = this.PivotTable.CalculatedCache.CellCalculationContext;
			int[] sortingCriteriaKey = PrepareSortingCriteriaKey();
			// The field is treated as the last in the key when its position plus the sort area's
			// reference count reaches the key length. E.g. key length 3, field at 2, one
			// reference: 3 >= 3, so the sort value comes from a cell, not a subtotal.
			bool fieldIsRightMost = this.CurrentKeyFieldIndex + Field.SortArea.References.Count >= this.CurrentKey.Length;
			for (int i = 0; i <= this.LastDataItemIndex; i++) {
				PivotItem currentItem = Field.Items[i];
				if (!ItemIsHiddenOrFiltered(currentItem)) {
					CurrentKey[CurrentKeyFieldIndex] = currentItem.ItemIndex;
					PivotCellCalculationInfo info = null;
					PivotCacheHasKeyResponse response = PivotCacheHasKeyResponse.No; 
					if(this.PivotTable.CalculatedCache.TryGetSubtotalInfo(CurrentKey, out info)) {
						response = info.PassedFilters ? PivotCacheHasKeyResponse.Valid : PivotCacheHasKeyResponse.Filtered;
					}
					// An item is taken when its subtotal passed filters, or when none exists and
					// the field shows items with no data.
					if(response != PivotCacheHasKeyResponse.Filtered && (response != PivotCacheHasKeyResponse.No || Field.ShowItemsWithNoData)) {
						// With a sorting key the sort value is read at that key, so info is
						// replaced by the result of this lookup.
						if (sortingCriteriaKey != null) {
							sortingCriteriaKey[CurrentKeyFieldIndex] = currentItem.ItemIndex;
							if (fieldIsRightMost)
								this.PivotTable.CalculatedCache.TryGetCellInfo(sortingCriteriaKey, out info);
							else
								this.PivotTable.CalculatedCache.TryGetSubtotalInfo(sortingCriteriaKey, out info);
						}
						// Items with no cache entry sort by a Missing value.
						VariantValue sortValue = VariantValue.Missing;
						if (info != null)
							sortValue = info.GetValue(sortingDataFieldIndex, subtotal, context);
						// Stores the position i, so Current yields positions like the unsorted
						// enumerator.
						sortInfos.Insert(new PivotFieldItemSortInfo(i, sortValue));
					}
				}
			}
			innerEnumerator = sortInfos.GetEnumerator();
		}
		/// <summary>
		/// Returns null for fewer than two references, meaning items sort by their own subtotal.
		/// Otherwise copies the current key and fixes the slot of each field named by references
		/// from index 1 on to the item that reference selects.
		/// </summary>
		int[] PrepareSortingCriteriaKey() {
			PivotAreaReferenceCollection refs = Field.SortArea.References;
			int references = refs.Count;
			if (references < 2)
				return null;
			int[] result = new int[CurrentKey.Length];
			Dictionary<int, int> keyPositionsByFieldIndexTable = this.PivotTable.CalculatedCache.CellCalculationContext.KeyPositionsByFieldIndexTable;
			Array.Copy(CurrentKey, result, CurrentKey.Length);
			for (int i = 1; i < references; i++) {
				int blockKeyIndex = -1;
				PivotAreaReference reference = refs[i];
				int blockAbsoluteFieldIndex = (int)reference.Field.Value;
				PivotField currField = this.PivotTable.Fields[blockAbsoluteFieldIndex];
				// A referenced field with no slot in the key cannot be located.
				if (!keyPositionsByFieldIndexTable.TryGetValue(blockAbsoluteFieldIndex, out blockKeyIndex))
					throw new InvalidOperationException("The field is sorted by a non referenced field value.");
				// SharedItemsIndex[0] is taken as a position in that field's Items; its ItemIndex
				// is what goes into the key.
				PivotItem currItem = currField.Items[(int)reference.SharedItemsIndex[0]];
				result[blockKeyIndex] = currItem.ItemIndex;
			}
			return result;
		}
		BTreeSorter<PivotFieldItemSortInfo> GetDataValuesSorter(PivotField field) {
			return new BTreeSorter<PivotFieldItemSortInfo>(new PivotFieldItemSortInfoComparer(field.SortType, PivotTable.DocumentModel.SharedStringTable));
		}
		#region PivotFieldItemSortInfo
		class PivotFieldItemSortInfo {
			#region Properties
			public int Index { get; set; }
			public VariantValue SortValue { get; set; }
			#endregion
			public PivotFieldItemSortInfo(int index, VariantValue sortValue) {
				this.Index = index;
				this.SortValue = sortValue;
			}
		}
		#endregion
		#region PivotFieldItemSortInfoComparer
		class PivotFieldItemSortInfoComparer : IComparer<PivotFieldItemsSortedEnumerator.PivotFieldItemSortInfo> {
			readonly DefaultVariantValueComparer comparer;
			int direction;
			public PivotFieldItemSortInfoComparer(PivotTableSortTypeField sortType, SharedStringTable stringTable) {
				this.comparer = new DefaultVariantValueComparer(stringTable);
				// Ascending gives 1, any other sort type -1. If the value comparer returns -1 for
				// x before y, descending turns this into 1, so y comes first.
				this.direction = (sortType == PivotTableSortTypeField.Ascending) ? 1 : -1;
			}
			#region IComparer<PivotFieldItemSortInfo> Members
			public int Compare(PivotFieldItemsSortedEnumerator.PivotFieldItemSortInfo x, PivotFieldItemsSortedEnumerator.PivotFieldItemSortInfo y) {
				return comparer.Compare(x.SortValue, y.SortValue) * direction;
			}
			#endregion
		}
		#endregion
	}
	#endregion
}
