/*
 * Base for commands that remove a chosen subset of a pivot table's filters. Subclasses fill
 * FilterIndexesToClear and supply UnHideItems. ExecuteCore then drops those filters, restores
 * hidden items and invalidates the calculated cache, and Validate passes only when at least one
 * index is queued.
 */
#region Using Directives

using System.Collections.Generic;

#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class PivotClearFieldFiltersCore : PivotTableTransactedCommand {
		private readonly List<int> filterIndexesToClear;
		protected PivotClearFieldFiltersCore(PivotTable pivotTable, IErrorHandler errorHandler)
			: base(pivotTable, errorHandler) {
			this.filterIndexesToClear = new List<int>();
		}
		protected PivotFilterCollection Filters { get { return this.PivotTable.Filters; } }
		protected List<int> FilterIndexesToClear { get { return this.filterIndexesToClear; } }
		protected abstract void UnHideItems();
		protected internal override bool Validate() {
			return this.filterIndexesToClear.Count > 0;
		}
		protected internal override void ExecuteCore() {
			// Removing from the end requires the list to be sorted ascending. For [1, 3], filter 3
			// is removed first, so index 1 still points at the same filter.
			for (int i = this.filterIndexesToClear.Count - 1; i >= 0; i--) {
				int filterIndex = this.filterIndexesToClear[i];
				PivotFilter filter = this.Filters[filterIndex];
				// A measure filter also sets its field's MeasureFilter flag; that flag is cleared
				// before the filter is dropped.
				if (filter.IsMeasureFilter)
					this.PivotTable.Fields[filter.FieldIndex].MeasureFilter = false;
				this.Filters.RemoveAt(filterIndex);
			}
			UnHideItems();
			this.PivotTable.CalculationInfo.InvalidateCalculatedCache();
		}
		protected void UnHideItemsCore(int fieldIndex) {
			this.PivotTable.Fields[fieldIndex].UnHideItems(this.ErrorHandler);
		}
	}
}
