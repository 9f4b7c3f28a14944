/*
 * Builds the item list of a pivot axis and tracks the state needed while it is built. The form
 * builders receive items one at a time, merge consecutive data items into multi-level entries, and
 * pass finished entries to the axis accessor; Flush must be called at the end to emit the last
 * pending item. PivotTableLayoutCalculationData carries the per-pass state, including a cache of
 * grouping-info objects keyed by base cache field. GroupingPropertiesInfoFactory picks or creates
 * the shared info object for a field. The discrete and range info classes keep stacks of nested
 * fields and items, so they can reject item combinations that no source value could produce.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	using DevExpress.Office.History;
	using DevExpress.Office.Utils;
	using DevExpress.Office.Layout;
	using DevExpress.Utils;
	/// <summary>
	/// Holds at most one pending Data item, extending it while levels deepen under the same data
	/// field; other item types are forwarded at once.
	/// </summary>
	public class PivotReportLayoutTabularFormBuilder : IPivotReportLayoutFormBuilder {
		readonly IPivotLayoutItemAccessor axisBuilder;
		IPivotLayoutItem pendingItem;
		/// <summary>
		/// Level of the last added item; -1 before the first call.
		/// </summary>
		int previousLevel = -1;
		/// <summary>
		/// Starts as Data, so a Blank in first position is not suppressed.
		/// </summary>
		PivotFieldItemType lastItemType = PivotFieldItemType.Data;
		public PivotReportLayoutTabularFormBuilder(IPivotLayoutItemAccessor axisBuilder) {
			this.axisBuilder = axisBuilder;
		}
		public virtual bool AllowsSubtotalAtTheTopOfEachGroup(PivotField field) {
			return false;
		}
		public virtual void AddItem(bool isOutline, PivotFieldItemType itemType, int pivotFieldItemIndex, int currentLevel, int dataFieldIndex) {
			// This local shadows the field and simply equals currentLevel; it becomes
			// RepeatedItemsCount for new items.
			int previousLevel = currentLevel;
			if (pendingItem != null) {
				// Merging needs a Data item with the same data field at the same or a deeper level
				// than the pending item; anything else flushes it.
				if (itemType == PivotFieldItemType.Data && dataFieldIndex == pendingItem.DataFieldIndex && currentLevel >= this.previousLevel) {
					// A deeper level appends the index. For example, pending [3] at level 0, then
					// index 7 at level 1, gives [3, 7].
					if (currentLevel > this.previousLevel) {
						int oldLength = (pendingItem).PivotFieldItemIndices.Length;
						int[] newIndices = (pendingItem).PivotFieldItemIndices;
						Array.Resize(ref newIndices, oldLength + 1);
						newIndices[oldLength] = pivotFieldItemIndex;
						pendingItem = PivotLayoutItemFactory.CreateInstance(newIndices, pendingItem.RepeatedItemsCount, pendingItem.DataFieldIndex, pendingItem.Type);
					} else {
						// At an equal level the pending item is emitted, and a new one starts. For
						// example, [3, 7] is emitted, then index 8 at level 1 becomes [8] with
						// repeat count 1.
						AddItem(pendingItem);
						pendingItem = PivotLayoutItemFactory.CreateInstance(new int[] { pivotFieldItemIndex }, previousLevel, pendingItem.DataFieldIndex, pendingItem.Type);
					}
					this.previousLevel = currentLevel;
					return;
				}
				Flush();
			}
			var item = PivotLayoutItemFactory.CreateInstance(new int[] { pivotFieldItemIndex }, previousLevel, dataFieldIndex, itemType);
			// Data items wait, so later deeper levels can merge into them; other types go straight
			// to the axis.
			if(itemType == PivotFieldItemType.Data) {
				this.pendingItem = item;
			} else {
				AddItem(item);
			}
			this.previousLevel = currentLevel;
		}
		void AddItem(IPivotLayoutItem item) {
			// Consecutive Blank items collapse into one. lastItemType is still updated, so a run
			// of blanks stays suppressed.
			if(item.Type != PivotFieldItemType.Blank || lastItemType != PivotFieldItemType.Blank)
				axisBuilder.AddLayoutItem(item.PivotFieldItemIndices, item.RepeatedItemsCount, item.DataFieldIndex, item.Type);
			lastItemType = item.Type;
		}
		public void Flush() {
			if(pendingItem != null) {
				AddItem(pendingItem);
				pendingItem = null;
			}
		}
	}
	/// <summary>
	/// Like the tabular form, but stops merging after outline items.
	/// </summary>
	public class PivotReportLayoutAutoFormBuilder : PivotReportLayoutTabularFormBuilder {
		public PivotReportLayoutAutoFormBuilder(IPivotLayoutItemAccessor axisBuilder) : base(axisBuilder) {
		}
		/// <summary>
		/// Fields in outline form may show subtotals at the top of each group.
		/// </summary>
		public override bool AllowsSubtotalAtTheTopOfEachGroup(PivotField field) {
			return field.Outline;
		}
		public override void AddItem(bool isOutline, PivotFieldItemType itemType, int pivotFieldItemIndex, int currentLevel, int dataFieldIndex) {
			base.AddItem(isOutline, itemType, pivotFieldItemIndex, currentLevel, dataFieldIndex);
			// Flushing right after an outline item prevents later items from merging into it.
			if(isOutline)
				Flush();
		}
	}
	/// <summary>
	/// Mutable state for one layout pass over an axis, shared between the recursive steps of the
	/// calculation.
	/// </summary>
	public class PivotTableLayoutCalculationData {
		readonly IPivotLayoutItemAccessor axisBuilder;
		readonly IPivotReportLayoutFormBuilder layoutBuilder;
		readonly bool tableHasGrandTotals;
		readonly int lastKeyFieldIndex;
		readonly IPivotTableTransaction transaction;
		bool simpleSubtotal;
		int[] currentKey;
		Dictionary<int, IGroupingPropertiesInfo> groupingProperties;
		public PivotTableLayoutCalculationData(PivotTable pivotTable, IPivotTableTransaction transaction, IPivotLayoutItemAccessor axisBuilder, bool tableHasGrandTotals, int startKeyIndex) {
			this.axisBuilder = axisBuilder;
			this.tableHasGrandTotals = tableHasGrandTotals;
			this.transaction = transaction;
			// Starts from the calculated cache's initial key, so CurrentKey holds the key being
			// built.
			this.currentKey = pivotTable.CalculatedCache.PrepareInitialKey();
			this.layoutBuilder = axisBuilder.GetInitialLayoutBuilder();
			this.lastKeyFieldIndex = axisBuilder.FieldIndices.LastKeyFieldIndex;
			// A simple subtotal is used when the axis has no values field; callers may change it
			// later.
			this.simpleSubtotal = !axisBuilder.FieldIndices.HasValuesField;
			this.CurrentFieldReferenceIndex = -1;
			// Starts one before startKeyIndex, and CurrentFieldReferenceIndex starts at -1.
			this.CurrentKeyFieldIndex = startKeyIndex - 1;
			// Grouping-info objects cached per base cache-field index, so fields grouped from the
			// same base share one object and its stacks.
			this.groupingProperties = new Dictionary<int, IGroupingPropertiesInfo>();
		}
		public IPivotLayoutItemAccessor AxisBuilder { get { return axisBuilder; } }
		public IPivotReportLayoutFormBuilder LayoutBuilder { get { return layoutBuilder; } }
		public IPivotTableTransaction Transaction { get { return this.transaction; } }
		public bool SimpleSubtotal { get { return simpleSubtotal; } set { simpleSubtotal = value; } }
		public bool TableHasGrandTotals { get { return tableHasGrandTotals; } }
		public int LastKeyFieldIndex { get { return lastKeyFieldIndex; } }
		public int[] CurrentKey { get { return currentKey; } }
		public int CurrentFieldIndex { get; set; }
		public int DataFieldIndex { get; set; }
		public bool HasCollapsedItems { get; set; }
		public bool ForcedItem { get; set; }
		public int CurrentFieldReferenceIndex { get; set; }
		public int CurrentKeyFieldIndex { get; set; }
		public Dictionary<int, IGroupingPropertiesInfo> GroupingProperties { get { return groupingProperties; } }
		public IGroupingPropertiesInfo CurrentGroupingPropertiesInfo { get; set; }
	}
	public static class GroupingPropertiesInfoFactory {
		/// <summary>
		/// Chooses the cache key, then returns the cached info for that key or creates and stores a
		/// new one. The fake instance is returned without caching when a field has no real
		/// grouping.
		/// </summary>
		public static IGroupingPropertiesInfo GetInfo(PivotField field, IPivotCacheField cacheField, PivotTable pivotTable, PivotTableLayoutCalculationData processData) {
			var cacheFieldGroup = cacheField.FieldGroup;
			var rangeGroupingProperties = cacheFieldGroup.RangeGroupingProperties;
			int key;
			// With no group items, a field with no parent group gets the fake; otherwise it is
			// keyed by the current field index.
			if(cacheFieldGroup.GroupItems.Count == 0) {
				if(cacheFieldGroup.Parent < 0)
					return FakeGroupingPropertiesInfo.Instance;
				key = processData.CurrentFieldIndex;
			} else {
				if(cacheFieldGroup.DiscreteGroupingProperties.Count == 0) {
					// Range grouping without discrete items is used unless GroupBy is None or the
					// field groups by Days with an interval above 1; those cases get the fake.
					if(rangeGroupingProperties.GroupBy != PivotCacheGroupValuesBy.None && !(rangeGroupingProperties.GroupInterval > 1 && rangeGroupingProperties.GroupBy == PivotCacheGroupValuesBy.Days))
						key = cacheFieldGroup.FieldBase;
					else
						return FakeGroupingPropertiesInfo.Instance;
				} else {
					// Discrete grouping follows FieldBase links until a field has no base, and
					// keys by that root index. cacheField ends as the root.
					do {
						key = cacheField.FieldGroup.FieldBase;
						cacheField = pivotTable.Cache.CacheFields[key];
					} while(cacheField.FieldGroup.FieldBase >= 0);
				}
			}
			IGroupingPropertiesInfo result;
			if(!processData.GroupingProperties.TryGetValue(key, out result)) {
				if(rangeGroupingProperties.GroupBy != PivotCacheGroupValuesBy.None) {
					cacheField = pivotTable.Cache.CacheFields[cacheField.FieldGroup.FieldBase];
					// The zero-date flag is set when the base field's minimum shared value is
					// below 1 and the range starts at or before that minimum.
					result = new RangeGroupingPropertiesInfo(cacheField.SharedItems.MinValue < 1 && rangeGroupingProperties.StartValue <= cacheField.SharedItems.MinValue);
				} else
					result = new DiscreteGroupingPropertiesInfo();
				processData.GroupingProperties.Add(key, result);
			}
			return result;
		}
	}
	/// <summary>
	/// A no-op info whose ValidateKey always accepts; it is a single shared instance.
	/// </summary>
	public class FakeGroupingPropertiesInfo : IGroupingPropertiesInfo {
		public static FakeGroupingPropertiesInfo Instance = new FakeGroupingPropertiesInfo();
		FakeGroupingPropertiesInfo() { }
		public void BeforeProcessField(IPivotCacheField cacheField) { }
		public void AfterProcessField() { }
		public void BeforeProcessItem(int itemIndex) { }
		public void AfterProcessItem() { }
		public bool ValidateKey(int itemIndex) { return true; }
		public bool BaseItemIsCalculated(PivotCache cache, IPivotCacheField cacheField, int itemIndex) { return false; }
	}
	/// <summary>
	/// Tracks a stack of per-field grouping data and a stack of item indices. Callers bracket each
	/// nested field and item with the Before and After calls, so the tops describe the current and
	/// enclosing levels.
	/// </summary>
	public abstract class GroupingPropertiesInfoBase<T> : IGroupingPropertiesInfo {
		Stack<int> itemStack = new Stack<int>();
		Stack<T> fieldStack = new Stack<T>();
		public abstract T GetCurrent(IPivotCacheField cacheField);
		public abstract bool ValidateKey(int itemIndex, int previousItemIndex);
		protected T CurrentFieldInfo { get { return fieldStack.Peek(); } }
		/// <summary>
		/// Temporarily pops the top to read the entry below it, then restores it; this needs at
		/// least two fields on the stack.
		/// </summary>
		protected T PreviousFieldInfo {
			get {
				var t = fieldStack.Pop();
				var result = fieldStack.Peek();
				fieldStack.Push(t);
				return result;
			}
		}
		public void BeforeProcessField(IPivotCacheField cacheField) {
			var t = GetCurrent(cacheField);
			fieldStack.Push(t);
		}
		public virtual void AfterProcessField() {
			fieldStack.Pop();
		}
		public void BeforeProcessItem(int itemIndex) {
			itemStack.Push(itemIndex);
		}
		public void AfterProcessItem() {
			itemStack.Pop();
		}
		public virtual bool BaseItemIsCalculated(PivotCache cache, IPivotCacheField cacheField, int itemIndex) {
			return false;
		}
		public virtual bool ValidateKey(int itemIndex) {
			// With fewer than two nested fields there is nothing to compare against, so the key is
			// accepted. Otherwise the item is checked against the top of the item stack.
			if(fieldStack.Count < 2)
				return true;
			return ValidateKey(itemIndex, itemStack.Peek());
		}
	}
	public class DiscreteGroupingPropertiesInfo : GroupingPropertiesInfoBase<IDiscreteGroupingProperties> {
		public override IDiscreteGroupingProperties GetCurrent(IPivotCacheField cacheField) {
			// A field with no group items but a parent group gets an empty discrete view over its
			// own shared items.
			if(cacheField.FieldGroup.GroupItems.Count == 0 && cacheField.FieldGroup.Parent >= 0)
				return new PivotCacheEmptyDiscreteGroupingProperties(cacheField.SharedItems);
			return cacheField.FieldGroup.DiscreteGroupingProperties;
		}
		public override bool BaseItemIsCalculated(PivotCache cache, IPivotCacheField cacheField, int itemIndex) {
			if(cacheField.FieldGroup.FieldBase < 0)
				return false;
			var baseField = cache.CacheFields[cacheField.FieldGroup.FieldBase];
			// True if any base-field shared item mapped into this group item is a calculated item.
			foreach (int index in cacheField.FieldGroup.DiscreteGroupingProperties.GetSharedItemsReferredToThisGroupItem(itemIndex)) {
				if (baseField.SharedItems[index].IsCalculatedItem)
					return true;
			}
			return false;
		}
		public override bool ValidateKey(int itemIndex, int previousItemIndex) {
			var current = CurrentFieldInfo;
			var previous = PreviousFieldInfo;
			// Accepts when a shared item under the previous field's item maps, in the current
			// field, to itemIndex.
			foreach(int referredToIndex in previous.GetSharedItemsReferredToThisGroupItem(previousItemIndex)) {
				if(current[referredToIndex] == itemIndex)
					return true;
			}
			return false;
		}
	}
	/// <summary>
	/// Checks nested date-range levels for consistency through the last quarter, month and day
	/// indices; each is -1 while its level is absent.
	/// </summary>
	public class RangeGroupingPropertiesInfo : GroupingPropertiesInfoBase<RangeGroupingPropertiesFieldInfo> {
		bool containsZeroDate;
		int quarterIndex = -1;
		int monthIndex = -1;
		int dayIndex = -1;
		public RangeGroupingPropertiesInfo(bool containsZeroDate) {
			this.containsZeroDate = containsZeroDate;
		}
		public override RangeGroupingPropertiesFieldInfo GetCurrent(IPivotCacheField cacheField) {
			var groupBy = cacheField.FieldGroup.RangeGroupingProperties.GroupBy;
			var setter = GetSetDateIndex(groupBy);
			// Each field's info carries a setter that writes the matching date index, or does
			// nothing for other GroupBy values.
			return new RangeGroupingPropertiesFieldInfo(setter, cacheField.FieldGroup.GroupItems.Count, groupBy == PivotCacheGroupValuesBy.Days);
		}
		Action<int> GetSetDateIndex(PivotCacheGroupValuesBy groupBy) {
			if(groupBy == PivotCacheGroupValuesBy.Quarters)
				return (x) => quarterIndex = x;
			if(groupBy == PivotCacheGroupValuesBy.Months)
				return (x) => monthIndex = x;
			if(groupBy == PivotCacheGroupValuesBy.Days)
				return (x) => dayIndex = x;
			return (x) => { };
		}
		public override void AfterProcessField() {
			// Resets this level's date index to -1 before the field leaves the stack.
			CurrentFieldInfo.SetDateIndex(-1);
			base.AfterProcessField();
		}
		public override bool ValidateKey(int itemIndex) {
			// Records the item as the date index of its level before comparing, so ValidateKeyCore
			// sees the current values.
			CurrentFieldInfo.SetDateIndex(itemIndex);
			return base.ValidateKey(itemIndex);
		}
		public override bool ValidateKey(int itemIndex, int previousItemIndex) {
			var current = CurrentFieldInfo;
			var previous = PreviousFieldInfo;
			// Item 0 may only pair with item 0 of the enclosing level, unless a zero date is
			// present and days are involved. In that case a day item 0 allows an enclosing item up
			// to 1.
			bool current0 = itemIndex == 0;
			bool previous0 = previousItemIndex == 0;
			if(current0) {
				if(containsZeroDate) {
					if(current.DaysGrouping)
						return previousItemIndex <= 1;
					if(previous.DaysGrouping)
						return previous0 && (quarterIndex <= 0 && !(monthIndex > 0));
				}
				return previous0;
			}
			// With a zero date, day item 0 may hold item 1 of a nested level, but only if the
			// known quarter and month indices are absent or equal 1.
			if(previous0) {
				if(containsZeroDate && previous.DaysGrouping && itemIndex == 1)
					return (quarterIndex < 0 || quarterIndex == 1) && (monthIndex < 0 || monthIndex == 1);
				return current0;
			}
			// The last item pairs only with the enclosing level's last item, and the reverse.
			bool currentLast = itemIndex == current.ItemCount - 1;
			bool previousLast = previousItemIndex == previous.ItemCount - 1;
			if(currentLast)
				return previousLast;
			if(previousLast)
				return currentLast;
			return ValidateKeyCore();
		}
		bool ValidateKeyCore() {
			// With no day index, only month against quarter is checked. Otherwise the day range
			// selects the expected month; for example, dayIndex 45 fails the 31 test and passes
			// the 60 test, so month 2 is expected.
			if(dayIndex <= 0) {
				if(monthIndex < 0)
					return true;
				return ValidateQuarter(monthIndex);
			}
			if(dayIndex <= 31)
				return ValidateMonth(1);
			if(dayIndex <= 60)
				return ValidateMonth(2);
			if(dayIndex <= 91)
				return ValidateMonth(3);
			if(dayIndex <= 121)
				return ValidateMonth(4);
			if(dayIndex <= 152)
				return ValidateMonth(5);
			if(dayIndex <= 182)
				return ValidateMonth(6);
			if(dayIndex <= 213)
				return ValidateMonth(7);
			if(dayIndex <= 244)
				return ValidateMonth(8);
			if(dayIndex <= 274)
				return ValidateMonth(9);
			if(dayIndex <= 305)
				return ValidateMonth(10);
			if(dayIndex <= 335)
				return ValidateMonth(11);
			return ValidateMonth(12);
		}
		bool ValidateMonth(int expectedMonth) {
			// Without a month level, the quarter is checked against the month implied by the day;
			// otherwise the month must match it exactly.
			if(monthIndex < 0)
				return ValidateQuarter(expectedMonth);
			if(monthIndex != expectedMonth)
				return false;
			return ValidateQuarter(monthIndex);
		}
		bool ValidateQuarter(int month) {
			if(quarterIndex < 0)
				return true;
			// For example, month 5 gives (5 - 1) / 3 + 1 = 2.
			return quarterIndex == (month - 1) / 3 + 1;
		}
	}
	public class RangeGroupingPropertiesFieldInfo {
		Action<int> setDateIndex;
		int itemCount;
		bool daysGrouping;
		public RangeGroupingPropertiesFieldInfo(Action<int> setDateIndex, int itemCount, bool daysGrouping) {
			this.setDateIndex = setDateIndex;
			this.itemCount = itemCount;
			this.daysGrouping = daysGrouping;
		}
		public Action<int> SetDateIndex { get { return setDateIndex; } }
		public int ItemCount { get { return itemCount; } }
		public bool DaysGrouping { get { return daysGrouping; } }
	}
}
