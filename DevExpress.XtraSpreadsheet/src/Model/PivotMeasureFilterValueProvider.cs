/*
 * Supplies the values a pivot measure filter works on. Every cell of the given grand-totals level
 * that has passed the filters so far is walked lazily. Each value is computed for the chosen data
 * field and consolidate function. Each wrapper returned pairs the computed value with its cell
 * info, so that toggling Visible changes the cell's PassedFilters flag.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	using System;

	#region PivotMeasureFilterValueProvider (class)
	public class PivotMeasureFilterValueProvider : IAutoFilterValueProvider {
		readonly AxisGrandTotalsLevel grandTotalsLevel;
		readonly PivotDataConsolidateFunction function;
		readonly int dataFieldIndex;
		readonly WorkbookDataContext dataContext;
		readonly PivotCellCalculationContext cellCalculationContext;
		public PivotMeasureFilterValueProvider(PivotTable pivotTable, AxisGrandTotalsLevel grandTotalsLevel,
			PivotDataConsolidateFunction function, int dataFieldIndex,
			WorkbookDataContext dataContext, PivotCellCalculationContext cellCalculationContext) {
			this.grandTotalsLevel = grandTotalsLevel;
			this.function = function;
			this.dataFieldIndex = dataFieldIndex;
			this.dataContext = dataContext;
			this.cellCalculationContext = cellCalculationContext;
		}
		public IEnumerable<VariantValue> GetValuesEnumerable() {
			foreach (PivotCellCalculationInfo item in GetPivotCellCalculationInfoEnumerable())
				yield return item.GetValue(dataFieldIndex, function, cellCalculationContext);
		}
		public IVariantArray GetVariantArray() {
			VariantArray result = new VariantArray();
			List<VariantValue> values = new List<VariantValue>(GetValuesEnumerable());
			result.SetValues(values, values.Count, 1);
			return result;
		}
		public IEnumerable<IAutoFilterValue> GetAutoFilterValuesEnumerable() {
			foreach (PivotCellCalculationInfo pivotCellValue in GetPivotCellCalculationInfoEnumerable()) {
				// The value is computed once per enumeration and handed to the wrapper, whose
				// Value property then returns that stored result.
				VariantValue value = pivotCellValue.GetValue(dataFieldIndex, function, cellCalculationContext);
				IAutoFilterValue autoFilterValue = new PivotMeasureFilterAutoFilterValue(value, pivotCellValue, dataContext);
				yield return autoFilterValue;
			}
		}
		public double GetNumericValuesCount() {
			// Each passing cell is counted without computing or testing its value.
			int result = 0;
			foreach (PivotCellCalculationInfo item in GetPivotCellCalculationInfoEnumerable())
				result++;
			return result;
		}
		IEnumerable<PivotCellCalculationInfo> GetPivotCellCalculationInfoEnumerable() {
			foreach (KeyValuePair<PivotDataKey, PivotCellCalculationInfo> item in grandTotalsLevel) {
				PivotCellCalculationInfo cellValue = item.Value;
				// Cells already rejected are skipped, so clearing Visible on a wrapper drops that
				// cell from every later enumeration.
				if (cellValue.PassedFilters)
					yield return cellValue;
			}
		}
	}
	#endregion
}
