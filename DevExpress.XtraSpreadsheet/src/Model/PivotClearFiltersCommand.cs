/*
 * Clears every filter of a pivot table, resets each field's MeasureFilter flag, optionally unhides
 * all items, and then invalidates the calculated cache. The subclass switches off
 * MultipleFieldFilters. It runs the full clear first only when filters coexist with hidden items,
 * or when one field carries two filters.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotClearFiltersCommand : PivotTableTransactedCommand {
		private readonly bool shouldUnHideItems;
		public PivotClearFiltersCommand(PivotTable pivotTable, bool shouldUnHideItems, IErrorHandler errorHandler)
			: base(pivotTable, errorHandler) {
			this.shouldUnHideItems = shouldUnHideItems;
		}
		protected internal override bool Validate() {
			// The command has work when any filter exists, or when unhiding is requested and some
			// item is hidden.
			return this.PivotTable.Filters.Count > 0 || (shouldUnHideItems && this.PivotTable.HasHiddenItems());
		}
		protected internal override void ExecuteCore() {
			this.PivotTable.Filters.Clear();
			ClearFieldsProperties();
			this.PivotTable.CalculationInfo.InvalidateCalculatedCache();
		}
		void ClearFieldsProperties() {
			foreach (PivotField field in this.PivotTable.Fields) {
				field.MeasureFilter = false;
				if (shouldUnHideItems)
					field.UnHideItems(ErrorHandler);
			}
		}
	}
	public class TurnOffPivotMultipleFiltersCommand : PivotClearFiltersCommand {
		public TurnOffPivotMultipleFiltersCommand(PivotTable pivotTable, IErrorHandler errorHandler)
			: base(pivotTable, true, errorHandler) { }
		bool TurnedOn { get { return this.PivotTable.MultipleFieldFilters; } }
		protected internal override bool Validate() {
			// This replaces the base check, so the command runs whenever the mode is on, even with
			// no filters.
			return TurnedOn;
		}
		protected internal override void ExecuteCore() {
			if (TurnedOn && HasDifferentFilters())
				base.ExecuteCore();
			// The flag is turned off whether or not filters were cleared.
			this.PivotTable.MultipleFieldFilters = false;
		}
		bool HasDifferentFilters() {
			if (this.PivotTable.HasHiddenItems() && this.PivotTable.Filters.Count > 0)
				return true;
			// For filters on fields 2, 5, 2, field 2 is seen a second time, so the method returns
			// true.
			HashSet<int> fields = new HashSet<int>();
			foreach (PivotFilter filter in this.PivotTable.Filters) {
				int fieldIndex = filter.FieldIndex;
				if (fields.Contains(fieldIndex))
					return true;
				fields.Add(fieldIndex);
			}
			return false;
		}
	}
}
