/*
 * Evaluates a pivot table's calculated items for every combination of key-field items, stores the
 * results in a shared cache, and tracks which field items stay visible.
 * PivotCalculatedItemsCalculator first orders the calculated items so that an item referenced by
 * another is evaluated earlier and flags items caught in cycles. It then walks each key
 * combination, discards combinations that contradict discrete grouping, and evaluates the item's
 * formula while the data context points at this pivot table. PivotCellCalculationContext is the
 * state shared with formula evaluation: the current key, data field index and cell info, plus
 * lookups from field index to key position and to affected-field slot. PivotFieldItemsVisibility
 * builds per-field visibility arrays; FilterRecord reads the range-group arrays built by
 * ApplyRangeGroupFieldsLabelFilters, while FilterDataKey reads the per-key-field arrays built by
 * ApplyHiddenItemsAndLabelFilters.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotCalculatedItemsCalculator
	public class PivotCalculatedItemsCalculator {
		readonly PivotCalculatedCache calculatedCache;
		readonly IPivotTableTransaction transaction;
		readonly PivotCellCalculationContext cellCalculationContext;
		/// <summary>
		/// Position i of every data key holds an item index of the field keyFieldIndices[i].
		/// </summary>
		readonly List<int> keyFieldIndices;
		#region ctor
		public PivotCalculatedItemsCalculator(PivotCalculatedCache calculatedCache, IPivotTableTransaction transaction, PivotCellCalculationContext cellCalculationContext, List<int> keyFieldIndices) {
			this.calculatedCache = calculatedCache;
			this.transaction = transaction;
			this.cellCalculationContext = cellCalculationContext;
			this.keyFieldIndices = keyFieldIndices;
		}
		#endregion
		#region Properties
		PivotTable PivotTable { get { return transaction.PivotTable; } }
		DocumentModel DocumentModel { get { return PivotTable.DocumentModel; } }
		int KeyFieldIndicesCount { get { return keyFieldIndices.Count; } }
		public PivotCalculatedCache CalculatedCache { get { return calculatedCache; } }
		public PivotCellCalculationContext CellCalculationContext { get { return cellCalculationContext; } }
		#endregion
		#region Process
		/// <summary>
		/// HasCycleReferences is set on every call, so it is reset to false when processing is
		/// skipped.
		/// </summary>
		public void Process() {
			bool hasCycleReference = false;
			if(ShouldProcessCalculatedItems())
				hasCycleReference = ProcessCore();
			PivotTable.HasCycleReferences = hasCycleReference;
		}
		bool ProcessCore() {
			bool hasCycleReference = false;
			// Formula evaluation resolves references through the data context's current pivot
			// table, so it is switched to this table; the finally block restores the previous one
			// even if evaluation throws.
			PivotTable prevPivotTable = DocumentModel.DataContext.CurrentPivotTable;
			PivotTable.DocumentModel.DataContext.CurrentPivotTable = PivotTable;
			try {
				List<PivotCacheCalculatedItemInfo> calculatedCacheItems = DetermineRealCalculationOrder();
				List<int> rootFieldIndices = GatherRootFieldIndices();
				foreach (PivotCacheCalculatedItemInfo calculatedItemInfo in calculatedCacheItems) {
					// The first reference of the item's pivot area names the field the calculated
					// item belongs to.
					int calculatedFieldIndex = (int)calculatedItemInfo.Item.PivotArea.References[0].Field.Value;
					int calculatedFieldKeyPosition = -1;
					if (cellCalculationContext.KeyPositionsByFieldIndexTable.TryGetValue(calculatedFieldIndex, out calculatedFieldKeyPosition)) {
						// One key array per item; the recursion overwrites its positions in place.
						int[] currentKey = new int[KeyFieldIndicesCount];
						CalculateItemRecursive(currentKey, calculatedItemInfo, calculatedFieldKeyPosition, 0, rootFieldIndices);
					}
					hasCycleReference |= calculatedItemInfo.HasCycleReference;
				}
			} finally {
				this.PivotTable.DocumentModel.DataContext.CurrentPivotTable = prevPivotTable;
			}
			return hasCycleReference;
		}
		bool ShouldProcessCalculatedItems() {
			// GetCalculatedValue evaluates only non-calculated data fields, so without key fields
			// or such data fields there is nothing to compute.
			return KeyFieldIndicesCount > 0 && PivotTable.DataFields.Count > 0 && PivotTable.DataFields.HasNonCalculatedDataFields(PivotTable.Cache);
		}
		#endregion
		#region DetermineRealCalculationOrder
		/// <summary>
		/// Keeps only items whose field is a key field, then reorders the list so that items
		/// referenced by a formula come before the item using them, and marks cycles.
		/// </summary>
		List<PivotCacheCalculatedItemInfo> DetermineRealCalculationOrder() {
			List<PivotCacheCalculatedItemInfo> itemInfos = new List<PivotCacheCalculatedItemInfo>();
			foreach (PivotCacheCalculatedItem calculatedCacheItem in PivotTable.Cache.CalculatedItems) {
				int calculatedFieldIndex = (int)calculatedCacheItem.PivotArea.References[0].Field.Value;
				int calculatedFieldKeyPosition = -1;
				if(cellCalculationContext.KeyPositionsByFieldIndexTable.TryGetValue(calculatedFieldIndex, out calculatedFieldKeyPosition)) {
					PivotCacheCalculatedItemInfo info = new PivotCacheCalculatedItemInfo(calculatedCacheItem);
					itemInfos.Add(info);
				}
			}
			// left advances only when nothing was moved in front of it, so a moved item is
			// examined next. Trace for A referencing B, B referencing A, list [A,B]: B moves to
			// front, [B,A]; A moves to front, [A,B]; B must move again and is flagged as a cycle,
			// [B,A]; B is skipped, then A sees the cyclic B earlier in the list and is flagged
			// too.
			for (int left = 0; left < itemInfos.Count; ) {
				PivotCacheCalculatedItemInfo leftItemInfo = itemInfos[left];
				bool insertedItem = false;
				if (!leftItemInfo.HasCycleReference) {
					List<PivotItemReference> references = GetItemReferences(leftItemInfo.Item);
					// References are inserted at left from last to first, so the first reference
					// ends up earliest in the list.
					for (int right = references.Count - 1; right >= 0; right--) {
						int rightIndex = GetReferencedItemIndex(itemInfos, references[right]);
						if (rightIndex >= 0) {
							PivotCacheCalculatedItemInfo rightItemInfo = itemInfos[rightIndex];
							if (rightIndex > left) {
								// An item that has to move a second time is treated as part of a
								// cycle; this is what ends the otherwise endless swapping.
								if (rightItemInfo.Moved)
									rightItemInfo.HasCycleReference = true;
								itemInfos.RemoveAt(rightIndex);
								itemInfos.Insert(left, rightItemInfo);
								rightItemInfo.Moved = true;
								insertedItem = true;
							}
							else if (rightItemInfo.HasCycleReference) {
								leftItemInfo.HasCycleReference = true;
								break;
							}
						}
					}
				}
				if (!insertedItem)
					left++;
			}
			return itemInfos;
		}
		List<PivotItemReference> GetItemReferences(PivotCacheCalculatedItem item) {
			PivotCalculatedItemParsedThingVisitor visitor = new PivotCalculatedItemParsedThingVisitor();
			return visitor.CalculateReferences(item.Expression);
		}
		/// <summary>
		/// Returns -1 when the reference targets an ordinary item, which needs no ordering.
		/// </summary>
		int GetReferencedItemIndex(List<PivotCacheCalculatedItemInfo> itemInfos, PivotItemReference pivotItemReference) {
			for (int i = 0; i < itemInfos.Count; i++) {
				PivotCacheCalculatedItem calculatedItem = itemInfos[i].Item;
				PivotAreaReference pivotAreaReference = calculatedItem.PivotArea.References[0];
				// An item matches on its field and its first shared-item index.
				if (pivotAreaReference.Field == pivotItemReference.FieldIndex && pivotAreaReference.SharedItemsIndex[0] == pivotItemReference.ItemIndex)
					return i;
			}
			return -1;
		}
		#endregion
		/// <summary>
		/// Depth-first walk over key positions that builds every combination. At the calculated
		/// item's own field the position is pinned to the item's shared-item index; every other
		/// position runs over that field's data items. Example: two key fields, item on position 0
		/// with shared index 5, three data items on position 1: keys [5,x0], [5,x1], [5,x2], where
		/// x are the items' ItemIndex values.
		/// </summary>
		void CalculateItemRecursive(int[] currentKey, PivotCacheCalculatedItemInfo calculatedItemInfo, int calculatedFieldKeyPosition, int keyFieldIndex, List<int> rootFieldIndices) {
			if (keyFieldIndex >= KeyFieldIndicesCount) {
				CalculateItem(currentKey, calculatedItemInfo, rootFieldIndices);
				return;
			}
			if (calculatedFieldKeyPosition == keyFieldIndex) {
				currentKey[keyFieldIndex] = (int)calculatedItemInfo.Item.PivotArea.References[0].SharedItemsIndex[0];
				CalculateItemRecursive(currentKey, calculatedItemInfo, calculatedFieldKeyPosition, keyFieldIndex + 1, rootFieldIndices);
				return;
			}
			PivotItemCollection items = this.PivotTable.Fields[keyFieldIndices[keyFieldIndex]].Items;
			for (int i = 0; i < items.DataItemsCount; i++) {
				currentKey[keyFieldIndex] = items[i].ItemIndex;
				CalculateItemRecursive(currentKey, calculatedItemInfo, calculatedFieldKeyPosition, keyFieldIndex + 1, rootFieldIndices);
			}
		}
		void CalculateItem(int[] currentKey, PivotCacheCalculatedItemInfo calculatedItemInfo, List<int> rootFieldIndices) {
			// null means the combination contradicts discrete grouping and gets no cache entry.
			List<int> groupedKeys = ValidateKey(currentKey, calculatedItemInfo, rootFieldIndices);
			if (groupedKeys == null)
				return;
			// The recursion keeps overwriting currentKey, so the key stored in the cache is a
			// clone.
			PivotDataKey key = new PivotDataKey(currentKey).Clone();
			// The grouped path gets a further clone, because it rewrites grouped positions and
			// must not alter the key used for storage.
			PivotCellCalculationInfo pivotCellCalculationInfo = (groupedKeys.Count > 0) ? GetGroupedCalculatedValue(key.Clone(), calculatedItemInfo, groupedKeys, 0) : GetCalculatedValue(key, calculatedItemInfo);
			// A recalculation replaces an existing entry instead of failing on a duplicate key.
			if (this.calculatedCache.CellValues.ContainsKey(key)) {
				this.calculatedCache.CellValues[key] = pivotCellCalculationInfo;
			}
			else {
				this.calculatedCache.CellValues.Add(key, pivotCellCalculationInfo);
			}
		}
		PivotCellCalculationInfo GetCalculatedValue(PivotDataKey pivotDataKey, PivotCacheCalculatedItemInfo calculatedItemInfo) {
			// The formula reads the current key and data field index from the context, so both are
			// set before each evaluation.
			this.CellCalculationContext.CurrentDataKey = pivotDataKey;
			PivotCellCalculationInfo pivotCellCalculationInfo = new PivotCellCalculationInfo(this.CellCalculationContext);
			for (int dataFieldIndex = 0; dataFieldIndex < this.PivotTable.DataFields.Count; dataFieldIndex++) {
				PivotDataField dataField = this.PivotTable.DataFields[dataFieldIndex];
				IPivotCacheField cacheField = this.PivotTable.Cache.CacheFields[dataField.FieldIndex];
				if (!cacheField.IsCalculated) {
					this.CellCalculationContext.CurrentDataFieldIndex = dataFieldIndex;
					VariantValue value;
					// Items flagged as cyclic get a reference error instead of being evaluated.
					if (calculatedItemInfo.HasCycleReference)
						value = VariantValue.ErrorReference;
					else
						value = calculatedItemInfo.Item.FormulaData.Expression.Evaluate(this.PivotTable.DocumentModel.DataContext);
					pivotCellCalculationInfo.SetValueByDataFieldIndex(dataFieldIndex, value, this.CellCalculationContext);
				}
			}
			return pivotCellCalculationInfo;
		}
		/// <summary>
		/// For each grouped key position, evaluates with that position set to 0 through
		/// DataItemsCount-1 and folds the results into the first one through AddValueGroup.
		/// Example: one grouped position with three items evaluates keys with 0, 1 and 2 there and
		/// adds the second and third results into the first.
		/// </summary>
		PivotCellCalculationInfo GetGroupedCalculatedValue(PivotDataKey pivotDataKey, PivotCacheCalculatedItemInfo calculatedItemInfo, List<int> groupedKeyFields, int i) {
			if (i == groupedKeyFields.Count) {
				return GetCalculatedValue(pivotDataKey, calculatedItemInfo);
			}
			int keyField = groupedKeyFields[i];
			pivotDataKey[keyField] = 0;
			PivotCellCalculationInfo firstCalculatedItemValue = GetGroupedCalculatedValue(pivotDataKey, calculatedItemInfo, groupedKeyFields, i + 1);
			int fieldIndex = keyFieldIndices[keyField];
			int itemsCount = this.PivotTable.Fields[fieldIndex].Items.DataItemsCount;
			for (int j = 1; j < itemsCount; j++) {
				pivotDataKey[keyField] = j;
				PivotCellCalculationInfo subCalculatedItemValue = GetGroupedCalculatedValue(pivotDataKey, calculatedItemInfo, groupedKeyFields, i + 1);
				firstCalculatedItemValue.AddValueGroup(subCalculatedItemValue);
			}
			return firstCalculatedItemValue;
		}
		/// <summary>
		/// For each root field, climbs its grouping chain through FieldGroup.Parent. partentItem
		/// carries the item at the level below, mapped upward through DiscreteGroupingProperties.
		/// When a level is in the key, its key item must equal that mapped item, otherwise null is
		/// returned. Example: root R at key position 0, its group G at position 1, key [3,1]: G's
		/// DiscreteGroupingProperties[3] must be 1. For the calculated item's own root chain,
		/// matched parent positions are collected for summing; an empty list means plain
		/// evaluation.
		/// </summary>
		List<int> ValidateKey(int[] currentKey, PivotCacheCalculatedItemInfo calculatedItemInfo, List<int> rootFieldIndices) {
			List<int> groupedKeys = new List<int>();
			int calculatedFieldIndex = (int)calculatedItemInfo.Item.PivotArea.References[0].Field.Value;
			for (int i = 0; i < rootFieldIndices.Count; i++) {
				int partentItem = -1;
				int rootFieldIndex = rootFieldIndices[i];
				bool isCalculatedField = rootFieldIndex == calculatedFieldIndex;
				do {
					IPivotCacheField cacheField = this.PivotTable.Cache.CacheFields[rootFieldIndex];
					int cacheFieldKeyPosition;
					if (cellCalculationContext.KeyPositionsByFieldIndexTable.TryGetValue(rootFieldIndex, out cacheFieldKeyPosition)) {
						int cacheFieldItemIndex = currentKey[cacheFieldKeyPosition];
						if (partentItem >= 0) {
							int parentCacheFieldItemIndex = cacheField.FieldGroup.DiscreteGroupingProperties[partentItem];
							if (cacheFieldItemIndex != parentCacheFieldItemIndex)
								return null;
							partentItem = cacheFieldItemIndex;
							if (isCalculatedField)
								groupedKeys.Add(cacheFieldKeyPosition);
						}
						else
							partentItem = cacheFieldItemIndex;
					}
					else {
						// A level missing from the key does not constrain anything, but the
						// mapping is carried up so higher levels can still be checked.
						if (partentItem >= 0)
							partentItem = cacheField.FieldGroup.DiscreteGroupingProperties[partentItem];
					}
					rootFieldIndex = cacheField.FieldGroup.Parent;
				} while (rootFieldIndex >= 0);
			}
			return groupedKeys;
		}
		/// <summary>
		/// Follows FieldBase from each discretely grouped key field down to its base field and
		/// returns the distinct bases; key fields without discrete grouping are skipped.
		/// </summary>
		List<int> GatherRootFieldIndices() {
			List<int> resultTable = new List<int>();
			for (int i = 0; i < KeyFieldIndicesCount; i++) {
				int keyFieldIndex = this.keyFieldIndices[i];
				IPivotCacheField cacheField = this.PivotTable.Cache.CacheFields[keyFieldIndex];
				if (cacheField.FieldGroup.DiscreteGroupingProperties.Count == 0)
					continue;
				while(cacheField.FieldGroup.FieldBase >= 0) {
					keyFieldIndex = cacheField.FieldGroup.FieldBase;
					cacheField = this.PivotTable.Cache.CacheFields[keyFieldIndex];
				}
				if(!resultTable.Contains(keyFieldIndex))
					resultTable.Add(keyFieldIndex);
			}
			return resultTable;
		}
	}
	#endregion
	#region PivotCellCalculationContext
	public class PivotCellCalculationContext {
		/// <summary>
		/// Distinct non-calculated cache fields that the data fields depend on, in first-seen
		/// order; fieldIndexToAffectedFieldIndexTable maps a field index to its slot in this array.
		/// </summary>
		readonly int[] affectedByDataFieldsFieldIndices;
		readonly Dictionary<int, int> fieldIndexToAffectedFieldIndexTable;
		readonly PivotTable pivotTable;
		readonly Dictionary<int, int> keyPositionsByFieldIndexTable;
		int currentDataFieldIndex;
		PivotDataKey currentDataKey;
		PivotCellCalculationInfo currentPivotCellCalculationInfo;
		#region ctor
		public PivotCellCalculationContext(PivotTable pivotTable, List<int> keyFieldIndices) {
			this.pivotTable = pivotTable;
			this.fieldIndexToAffectedFieldIndexTable = new Dictionary<int, int>();
			this.affectedByDataFieldsFieldIndices = PrepareAffectedByDataFieldsFieldIndices(pivotTable);
			this.keyPositionsByFieldIndexTable = InitKeyPositionsByFieldIndexTable(keyFieldIndices);
		}
		#endregion
		Dictionary<int, int> InitKeyPositionsByFieldIndexTable(List<int> keyFieldIndices) {
			Dictionary<int, int> result = new Dictionary<int, int>();
			for (int i = 0; i < keyFieldIndices.Count; i++)
				result.Add(keyFieldIndices[i], i);
			return result;
		}
		#region Properties
		public int AffectedCellCount { get { return affectedByDataFieldsFieldIndices.Length; } }
		public PivotTable PivotTable { get { return pivotTable; } }
		public int[] AffectedByDataFieldsFieldIndices { get { return affectedByDataFieldsFieldIndices; } }
		public int CurrentDataFieldIndex { get { return currentDataFieldIndex; } set { currentDataFieldIndex = value; } }
		public PivotDataKey CurrentDataKey { get { return currentDataKey; } set { currentDataKey = value; } }
		public PivotCellCalculationInfo CurrentPivotCellCalculationInfo { get { return currentPivotCellCalculationInfo; } set { currentPivotCellCalculationInfo = value; } }
		public Dictionary<int, int> KeyPositionsByFieldIndexTable { get { return keyPositionsByFieldIndexTable; } }
		#endregion
		#region Affected fields
		/// <summary>
		/// Example: a plain data field on field 2 and a calculated one using fields 2 and 4 give
		/// [2,4], with slots {2:0, 4:1}.
		/// </summary>
		int[] PrepareAffectedByDataFieldsFieldIndices(PivotTable pivotTable) {
			List<int> affectedFieldIndicesList = new List<int>();
			for (int i = 0; i < pivotTable.DataFields.Count; i++) {
				PivotDataField pivotDataField = pivotTable.DataFields[i];
				int fieldIndex = pivotDataField.FieldIndex;
				IPivotCacheField cacheField = pivotTable.Cache.CacheFields[fieldIndex];
				if (cacheField.IsCalculated) {
					// A calculated data field contributes the fields its formula uses, leaving out
					// those that are themselves calculated.
					foreach (int affectedFieldIndex in cacheField.GetCalculatedFieldAffectedFieldIndices()) {
						if (!FieldIsCalculated(affectedFieldIndex))
							AddAffectedField(affectedFieldIndex, affectedFieldIndicesList);
					}
				}
				else
					AddAffectedField(fieldIndex, affectedFieldIndicesList);
			}
			return affectedFieldIndicesList.ToArray();
		}
		bool FieldIsCalculated(int fieldIndex) {
			return pivotTable.Cache.CacheFields[fieldIndex].IsCalculated;
		}
		void AddAffectedField(int fieldIndex, List<int> affectedFieldIndicesList) {
			if (!fieldIndexToAffectedFieldIndexTable.ContainsKey(fieldIndex)) {
				fieldIndexToAffectedFieldIndexTable.Add(fieldIndex, affectedFieldIndicesList.Count);
				affectedFieldIndicesList.Add(fieldIndex);
			}
		}
		public int GetAffectedFieldIndexByFieldIndex(int fieldIndex) {
			// The indexer throws KeyNotFoundException for a field that is not affected.
			return fieldIndexToAffectedFieldIndexTable[fieldIndex];
		}
		public int GetAffectedKeyPositionByFieldIndex(int fieldIndex) {
			return KeyPositionsByFieldIndexTable[fieldIndex];
		}
		#endregion
		internal VariantValue GetValueByFieldIndex(PivotDataConsolidateFunction sum, int index) {
			// Reads from the current cell info, which must be set on the context before this is
			// called.
			return this.CurrentPivotCellCalculationInfo.GetValueByFieldIndex(PivotDataConsolidateFunction.Sum, this, index);
		}
	}
	#endregion
	#region PivotCalculatedItemValue
	public class PivotCalculatedItemValue : IPivotCellDataFieldCalculationInfo {
		#region fields
		VariantValue value;
		#endregion
		public PivotCalculatedItemValue(VariantValue value, WorkbookDataContext dataContext) {
			// Converts the value to a number through the data context; the other constructor keeps
			// it unchanged.
			this.value = value.ToNumeric(dataContext);
		}
		public PivotCalculatedItemValue(VariantValue value) {
			this.value = value;
		}
		#region properties
		public VariantValue Value { get { return this.value; } }
		/// <summary>
		/// Every aggregate reports the same single value; Count and CountNumbers truncate it to an
		/// integer.
		/// </summary>
		public int Count { get { return (int)this.value.NumericValue; } }
		public int CountNumbers { get { return (int)this.value.NumericValue; } }
		public bool HasItems { get { return true; } }
		public ICellError ErrorValue { get { return this.value.ErrorValue; } }
		public double Max { get { return value.NumericValue; } }
		public double Min { get { return value.NumericValue; } }
		public double Product { get { return value.NumericValue; } }
		public double Sum { get { return value.NumericValue; } }
		public double Variance { get { return value.NumericValue; } }
		public bool UseCalculatedValueBehaviour { get { return true; } }
		#endregion
		#region IPivotCellDataFieldCalculationInfo Members
		public void AddValue(IPivotCacheRecordValue value) {
			// A computed value has no source records, so it cannot take record values.
			throw new InvalidOperationException(); //can't do it
		}
		public void AddValueGroup(IPivotCellDataFieldCalculationInfo pivotCellDataFieldCalculationInfo) {
			// Only another PivotCalculatedItemValue can be folded in; any other calculation info
			// throws.
			PivotCalculatedItemValue pivotCalculatedItemValue = pivotCellDataFieldCalculationInfo as PivotCalculatedItemValue;
			if (pivotCalculatedItemValue == null)
				throw new InvalidOperationException();
			// Once this value holds an error it stays that error. Otherwise an error in the added
			// value is taken over, and two numbers are added.
			if (!this.value.IsError) {
				if (pivotCalculatedItemValue.value.IsError)
					this.value = pivotCalculatedItemValue.value;
				else
					this.value = (VariantValue)(this.value.NumericValue + pivotCalculatedItemValue.value.NumericValue);
			}
		}
		public VariantValue GetValue(PivotDataConsolidateFunction function) {
			return value;
		}
		public void Visit(IPivotCellDataFieldCalculationInfoVisitor visitor) {
			visitor.Visit(this);
		}
		#endregion
	}
	#endregion
	#region PivotFieldItemsVisibilityData
	public class PivotFieldItemsVisibilityData {
		readonly bool[] sharedItemsVisibilityCache;
		public PivotFieldItemsVisibilityData(PivotItemCollection items) {
			// Data items are stored at their shared-item index and other items at their own
			// position.
			this.sharedItemsVisibilityCache = new bool[items.Count];
			for (int i = 0; i < items.Count; i++) {
				PivotItem item = items[i];
				if (item.IsDataItem) {
					this.sharedItemsVisibilityCache[item.ItemIndex] = !item.IsHidden;
				}
				else {
					this.sharedItemsVisibilityCache[i] = true;
				}
			}
		}
		public PivotFieldItemsVisibilityData(int count) {
			this.sharedItemsVisibilityCache = new bool[count];
			for (int i = 0; i < this.sharedItemsVisibilityCache.Length; i++) {
				this.sharedItemsVisibilityCache[i] = true;
			}
		}
		/// <summary>
		/// Only the given shared item is visible; every other entry stays false.
		/// </summary>
		public PivotFieldItemsVisibilityData(int count, int visibleSharedItemIndex) {
			this.sharedItemsVisibilityCache = new bool[count];
			this.sharedItemsVisibilityCache[visibleSharedItemIndex] = true;
		}
		public bool this[int sharedItemIndex] {
			get {
				return sharedItemsVisibilityCache[sharedItemIndex];
			}
			set {
				sharedItemsVisibilityCache[sharedItemIndex] = value;
			}
		}
	}
	#endregion
	#region PivotFieldItemsVisibility
	public class PivotFieldItemsVisibility {
		readonly PivotTable pivotTable;
		List<PivotFieldItemsVisibilityData> fieldItemsVisibility;
		List<PivotFieldItemsVisibilityData> pageFieldItemsVisibility;
		List<int> keyFieldIndices;
		List<int> pageFieldIndices;
		List<int> rangeGroupingIndices;
		public PivotFieldItemsVisibility(PivotTable pivotTable) {
			this.pivotTable = pivotTable;
		}
		internal List<PivotFieldItemsVisibilityData> FieldItemsVisibility { get { return fieldItemsVisibility; } }
		/// <summary>
		/// When hidden items count toward subtotals, page fields are not applied and
		/// pageFieldIndices stays null, so FilterRecord skips page checks.
		/// </summary>
		public void ApplyPageFields() {
			if (pivotTable.SubtotalHiddenItems)
				return;
			pageFieldItemsVisibility =  new List<PivotFieldItemsVisibilityData>();
			pageFieldIndices = new List<int>(pivotTable.PageFields.Count);
			foreach (PivotPageField pageField in pivotTable.PageFields) {
				PivotField dataField = pivotTable.Fields[pageField.FieldIndex];
				PivotFieldItemsVisibilityData data;
				// A page field with a selected item shows only that item, mapped from its position
				// in Items to its shared index; otherwise the items' hidden flags decide.
				if (pageField.ItemIndex >= 0) {
					int discreteItemIndex = dataField.Items[pageField.ItemIndex].ItemIndex;
					data = new PivotFieldItemsVisibilityData(dataField.Items.Count, discreteItemIndex);
				}
				else {
					data = new PivotFieldItemsVisibilityData(dataField.Items);
				}
				pageFieldItemsVisibility.Add(data);
				pageFieldIndices.Add(pageField.FieldIndex);
			}
		}
		/// <summary>
		/// Range grouping here means group items without a discrete mapping to base items.
		/// </summary>
		bool IsRangeGroupedField(IPivotCacheField field) {
			return field.FieldGroup.GroupItems.Count > 0 && field.FieldGroup.DiscreteGroupingProperties.Count == 0;
		}
		/// <summary>
		/// Label filters on a range-grouped key field are applied to the base field's shared items;
		/// visibility arrays and rangeGroupingIndices grow together, so entry i belongs to base
		/// field rangeGroupingIndices[i].
		/// </summary>
		public void ApplyRangeGroupFieldsLabelFilters() {
			this.fieldItemsVisibility = new List<PivotFieldItemsVisibilityData>();
			this.keyFieldIndices = pivotTable.GetKeyFieldIndices();
			this.rangeGroupingIndices = new List<int>();
			for (int i = 0; i < keyFieldIndices.Count; i++) {
				int fieldIndex = keyFieldIndices[i];
				IPivotCacheField field = pivotTable.Cache.CacheFields[fieldIndex];
				if (IsRangeGroupedField(field)) {
					int fieldBase = field.FieldGroup.FieldBase;
					// Each base field is handled once even when several key fields are grouped
					// from it.
					if (!rangeGroupingIndices.Contains(fieldBase)) {
						foreach (PivotFilter pivotFilter in pivotTable.Filters) {
							if (pivotFilter.IsLabelFilter && pivotFilter.FieldIndex == fieldBase) {
								field = pivotTable.Cache.CacheFields[fieldBase];
								PivotFieldItemsVisibilityData labelFilterData = new PivotFieldItemsVisibilityData(field.SharedItems.Count);
								fieldItemsVisibility.Add(labelFilterData);
								pivotFilter.ApplyFilter(pivotTable, labelFilterData);
								rangeGroupingIndices.Add(fieldBase);
							}
						}
					}
				}
			}
		}
		public void ApplyHiddenItemsAndLabelFilters() {
			// Key field indices are reused when ApplyRangeGroupFieldsLabelFilters already set
			// them.
			if(keyFieldIndices == null)
				this.keyFieldIndices = pivotTable.GetKeyFieldIndices();
			// One visibility entry per key field, so entry i lines up with key position i as
			// FilterDataKey expects.
			fieldItemsVisibility = new List<PivotFieldItemsVisibilityData>();
			for (int i = 0; i < keyFieldIndices.Count; i++) {
				int fieldIndex = keyFieldIndices[i];
				PivotField field = pivotTable.Fields[fieldIndex];
				PivotFieldItemsVisibilityData pivotFieldItemsVisibilityData = new PivotFieldItemsVisibilityData(field.Items);
				fieldItemsVisibility.Add(pivotFieldItemsVisibilityData);
				IPivotCacheField cacheField = pivotTable.Cache.CacheFields[fieldIndex];
				// Range-grouped fields are skipped because their label filters were applied to the
				// base field.
				if (!IsRangeGroupedField(cacheField)) {
					foreach (PivotFilter pivotFilter in pivotTable.Filters) {
						if (pivotFilter.IsLabelFilter && pivotFilter.FieldIndex == fieldIndex)
							pivotFilter.ApplyFilter(pivotTable, pivotFieldItemsVisibilityData);
					}
				}
			}
		}
		/// <summary>
		/// Rejects a record if any page field value or range-grouped base field value is hidden.
		/// </summary>
		public bool FilterRecord(IPivotCacheRecord record) {
			if (pageFieldIndices != null) {
				for (int i = 0; i < pageFieldIndices.Count; i++) {
					int sharedItemIndex = pivotTable.Cache.CacheFields.GetSharedItemIndex(record, pageFieldIndices[i]);
					if (!this.pageFieldItemsVisibility[i][sharedItemIndex])
						return false;
				}
			}
			for (int i = 0; i < rangeGroupingIndices.Count; i++) {
				int index = rangeGroupingIndices[i];
				// The base field value of the record is read as a shared-items index.
				int sharedItemsIndex = ((PivotCacheRecordSharedItemsIndexValue)record[index]).IndexValue;
				if (!this.fieldItemsVisibility[i][sharedItemsIndex])
						return false;
			}
			return true;
		}
		internal bool FilterDataKey(PivotDataKey dataKey) {
			for (int i = 0; i < keyFieldIndices.Count; i++) {
				// A position holding -1 carries no item and always passes.
				int itemIndex = dataKey[i];
				if (itemIndex != -1 && !this.fieldItemsVisibility[i][itemIndex])
					return false;
			}
			return true;
		}
	}
	#endregion
}
