/*
 * Supplies the items a pivot label filter works on. One cache field of the pivot table is read,
 * taking its group items when it has discrete grouping and its shared items otherwise. Only items
 * whose flag in the visibility data is set are yielded. Each item is wrapped so that its Visible
 * property reads and writes that same flag, so setting Visible changes the set a later enumeration
 * yields. A companion wrapper does the same for measure filters through a pivot cell's
 * PassedFilters flag.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office;
	using DevExpress.Office.Utils;
	using System;

	#region PivotLabelFilterValueProvider (class)
	public class PivotLabelFilterValueProvider : IAutoFilterValueProvider {
		readonly PivotTable pivotTable;
		readonly WorkbookDataContext dataContext;
		readonly int fieldIndex;
		readonly PivotFieldItemsVisibilityData visibilityData;
		public PivotLabelFilterValueProvider(PivotTable pivotTable, int fieldIndex, PivotFieldItemsVisibilityData visibilityData, WorkbookDataContext dataContext) {
			this.pivotTable = pivotTable;
			this.fieldIndex = fieldIndex;
			this.visibilityData = visibilityData;
			this.dataContext = dataContext;
		}
		public IEnumerable<VariantValue> GetValuesEnumerable() {
			foreach (IAutoFilterValue item in GetAutoFilterValuesEnumerable())
				yield return item.Value;
		}
		public IVariantArray GetVariantArray() {
			VariantArray result = new VariantArray();
			// The visible item count and 1 are passed as the array's shape, with one value per
			// visible item.
			List<VariantValue> values = new List<VariantValue>(GetValuesEnumerable());
			result.SetValues(values, values.Count, 1);
			return result;
		}
		public IEnumerable<IAutoFilterValue> GetAutoFilterValuesEnumerable() {
			IPivotCacheField cacheField = pivotTable.Cache.CacheFields[fieldIndex];
			// The visibility flags are indexed by position in whichever list is chosen here, so
			// they must follow that same list.
			if (cacheField.FieldGroup.DiscreteGroupingProperties.Count > 0)
				return GetSimpleValues(cacheField.FieldGroup.GroupItems);
			else
				return GetSimpleValues(cacheField.SharedItems);
		}
		IEnumerable<IAutoFilterValue> GetSimpleValues(SimpleCollection<IPivotCacheRecordValue> values) {
			for (int i = 0; i < values.Count; i++) {
				// With flags [true, false, true], items 0 and 2 are yielded, each keeping its own
				// index so it can later update its own flag.
				if (visibilityData[i])
					yield return new PivotLabelFilterAutoFilterValue(values[i], i, visibilityData, dataContext);
			}
		}
		/// <summary>
		/// Only numeric values among the visible items are counted, so text and error items add
		/// nothing.
		/// </summary>
		public double GetNumericValuesCount() {
			double result = 0;
			foreach (VariantValue value in GetValuesEnumerable()) {
				if (value.IsNumeric)
					result++;
			}
			return result;
		}
	}
	#endregion

	#region PivotMeasureFilterAutoFilterValue (class)
	public class PivotMeasureFilterAutoFilterValue : IPivotAutoFilterValue {
		readonly VariantValue value;
		readonly WorkbookDataContext dataContext;
		readonly PivotCellCalculationInfo cellValue;
		public PivotMeasureFilterAutoFilterValue(VariantValue value, PivotCellCalculationInfo cellValue, WorkbookDataContext dataContext) {
			this.value = value;
			this.cellValue = cellValue;
			this.dataContext = dataContext;
		}
		public VariantValue Value { get { return this.value; } }
		public string Text { get { return GetTextValue(); } }
		public bool IsDateTime { get { return false; } }
		public bool IsTime { get { return false; } }
		public bool Visible {
			// The flag belongs to the shared cell calculation info, so setting it alters that
			// cell's filter state and not just this wrapper's.
			get { return cellValue.PassedFilters; }
			set { cellValue.PassedFilters = value; }
		}
		string GetTextValue() {
			// Error values are shown by their error name instead of being converted to text.
			if (Value.IsError)
				return Value.ErrorValue.Name;
			return value.ToText(dataContext).GetTextValue(null);
		}
	}
	#endregion

	#region PivotLabelFilterAutoFilterValue (class)
	public class PivotLabelFilterAutoFilterValue : IPivotAutoFilterValue {
		readonly WorkbookDataContext dataContext;
		readonly IPivotCacheRecordValue value;
		readonly int sharedItemIndex;
		readonly PivotFieldItemsVisibilityData visibilityData;
		public PivotLabelFilterAutoFilterValue(IPivotCacheRecordValue value, int sharedItemIndex, PivotFieldItemsVisibilityData visibilityData, WorkbookDataContext dataContext) {
			this.value = value;
			this.dataContext = dataContext;
			this.sharedItemIndex = sharedItemIndex;
			this.visibilityData = visibilityData;
		}
		#region IPivotAutoFilterValue Members
		/// <summary>
		/// The cache value is converted again on each read and is not stored.
		/// </summary>
		public VariantValue Value { get { return value.ToVariantValue(null, dataContext); } }
		public string Text { get { return GetTextValue(); } }
		public bool IsDateTime { get { return value.ValueType == PivotCacheRecordValueType.DateTime; } }
		public bool IsTime { get { return false; } }
		public bool Visible {
			get { return visibilityData[sharedItemIndex]; }
			set { visibilityData[sharedItemIndex] = value; }
		}
		#endregion
		string GetTextValue() {
			VariantValue valueValue = Value;
			if (valueValue.IsError) {
				return valueValue.ErrorValue.Name;
			} else if (IsDateTime) {
				// Date-time cache values are formatted from their serial number by the data
				// context, not through plain text conversion.
				return dataContext.SerialNumberToString(valueValue.NumericValue);
			} else {
				return valueValue.ToText(dataContext).InlineTextValue;
			}
		}
	}
	#endregion
}
