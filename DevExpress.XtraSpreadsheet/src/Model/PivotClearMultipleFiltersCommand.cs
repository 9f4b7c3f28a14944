/*
 * When MultipleFieldFilters is on, the constructor selects the filters to remove. It picks every
 * filter on a field with hidden items and every filter on a field carrying more than one filter.
 * For a range-grouped field among those, it also picks its base field's label filter, unless that
 * base field is already picked. The choice is fixed at construction. ExecuteCore hands the picked
 * indexes, sorted, to the base removal, and UnHideItems restores items on each picked field.
 */
#region Using Directives

using System.Collections.Generic;

#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotClearMultipleFiltersCommand : PivotClearFieldFiltersCore {
		private readonly HashSet<int> filterIndexes;
		private readonly HashSet<int> fieldIndexes;
		public PivotClearMultipleFiltersCommand(PivotTable pivotTable, IErrorHandler errorHandler)
			: base(pivotTable, errorHandler) {
			this.filterIndexes = new HashSet<int>();
			this.fieldIndexes = new HashSet<int>();
			PopulateHashes(pivotTable);
		}
		protected internal override bool Validate() {
			// Both sets stay empty when MultipleFieldFilters is off, so the command is then
			// invalid.
			return filterIndexes.Count > 0 && fieldIndexes.Count > 0;
		}
		void PopulateHashes(PivotTable pivotTable) {
			if (!pivotTable.MultipleFieldFilters)
				return;
			PivotFilterCollection filters = pivotTable.Filters;
			Dictionary<int, int> singleFilterFieldsTable = new Dictionary<int, int>();
			HashSet<int> notVisitedBaseFields = new HashSet<int>();
			for (int filterIndex = 0; filterIndex < filters.Count; filterIndex++) {
				PivotFilter filter = filters[filterIndex];
				int fieldIndex = filter.FieldIndex;
				int baseFieldIndex = GetBaseFieldIndex(pivotTable, fieldIndex);
				bool isDuplicate = singleFilterFieldsTable.ContainsKey(fieldIndex);
				if (pivotTable.FieldHasHiddenItemsCore(fieldIndex) | isDuplicate) {
					AddIndexes(filterIndex, fieldIndex);
					// Base fields are collected here and resolved after the loop, once every first
					// filter is in the table.
					if (baseFieldIndex != fieldIndex && !this.fieldIndexes.Contains(baseFieldIndex))
						notVisitedBaseFields.Add(baseFieldIndex);
					if (isDuplicate)
						this.filterIndexes.Add(singleFilterFieldsTable[fieldIndex]);
				}
				else
					singleFilterFieldsTable.Add(fieldIndex, filterIndex);
			}
			foreach (int notVisitedBaseFieldIndex in notVisitedBaseFields) {
				int baseFieldFilterIndex;
				if (TryFindBaseFieldFilterIndex(filters, singleFilterFieldsTable, notVisitedBaseFieldIndex, out baseFieldFilterIndex))
					AddIndexes(baseFieldFilterIndex, notVisitedBaseFieldIndex);
			}
		}
		private bool TryFindBaseFieldFilterIndex(PivotFilterCollection filters, Dictionary<int, int> singleFilterFieldsTable, int baseFieldIndex, out int baseFieldFilterIndex) {
			baseFieldFilterIndex = -1;
			if (singleFilterFieldsTable.ContainsKey(baseFieldIndex)) {
				baseFieldFilterIndex = singleFilterFieldsTable[baseFieldIndex];
				// Only a label filter on the base field counts; any other filter kind leaves it
				// unpicked.
				if (filters[baseFieldFilterIndex].IsLabelFilter)
					return true;
			}
			return false;
		}
		int GetBaseFieldIndex(PivotTable pivotTable, int fieldIndex) {
			PivotCacheFieldGroup fieldGroup = pivotTable.Cache.CacheFields[fieldIndex].FieldGroup;
			// Only range-grouped fields map to FieldBase; any other field is its own base.
			if (fieldGroup.RangeGroupingProperties.GroupBy != RangeGroupingBy.Default)
				return fieldGroup.FieldBase;
			return fieldIndex;
		}
		void AddIndexes(int filterIndex, int fieldIndex) {
			this.filterIndexes.Add(filterIndex);
			this.fieldIndexes.Add(fieldIndex);
		}
		protected internal override void ExecuteCore() {
			this.FilterIndexesToClear.AddRange(filterIndexes);
			// Sorting is needed because HashSet order is unspecified and the base class removes
			// from the end.
			this.FilterIndexesToClear.Sort();
			base.ExecuteCore();
		}
		protected override void UnHideItems() {
			foreach (int fieldIndex in this.fieldIndexes)
				UnHideItemsCore(fieldIndex);
		}
	}
}
