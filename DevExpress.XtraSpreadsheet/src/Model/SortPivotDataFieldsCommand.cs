/*
 * Reorders a pivot table's data fields by name, ascending or descending, using a current-culture,
 * case-insensitive comparison. It then remaps the stored data-field positions that the reorder
 * changes. An undoable sorter produces an old-to-new index table, which is applied to measure
 * filters and to fields sorted by a data field; the table's calculated cache is then invalidated.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
    public class SortPivotDataFieldsCommand : PivotTableTransactedCommand {
        class AscendingDataFieldNameComparer : IComparer<PivotDataField> {
            public int Compare(PivotDataField x, PivotDataField y) {
                return string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
            }
        }
        class DescendingDataFieldNameComparer : IComparer<PivotDataField> {
            public int Compare(PivotDataField x, PivotDataField y) {
                return -string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
            }
        }
        readonly bool isDescending;
        public SortPivotDataFieldsCommand(PivotTable table, bool isDescending, IErrorHandler errorHandler)
            : base(table, errorHandler) {
            this.isDescending = isDescending;
        }
        protected internal override bool Validate() {
            // Validation fails when there are fewer than two data fields, since there is nothing
            // to reorder.
            return PivotTable.DataFields.Count > 1;
        }
        protected internal override void ExecuteCore() {
            UndoableCollectionSorter<PivotDataField> sorter = new UndoableCollectionSorter<PivotDataField>(PivotTable.DataFields, GetComparer());
            sorter.Sort();
            // The table maps old data-field positions to new ones; when it is empty, both
            // corrections return at once.
            CorrectMeasureFilterIndexes(sorter.OldToNewIndexesTable);
            CorrectSortingByDataFieldIndexes(sorter.OldToNewIndexesTable);
            PivotTable.CalculationInfo.InvalidateCalculatedCache();
        }
        void CorrectSortingByDataFieldIndexes(Dictionary<int, int> oldToNewIndexesTable) {
            if(oldToNewIndexesTable.Count == 0)
                return;
            foreach (PivotField field in PivotTable.Fields) {
                if (field.HasSortingByDataField) {
                    // For a field sorted by a data field, the first sort-area reference holds the
                    // data field position in its first shared-item slot. Example: if data field 2
                    // moved to 0, the slot changes from 2 to 0, and positions not in the table are
                    // left as they are.
                    long value = field.SortArea.References[0].SharedItemsIndex[0];
                    int newValue = -1;
                    if(oldToNewIndexesTable.TryGetValue((int)value, out newValue))
                        field.SortArea.References[0].SharedItemsIndex[0] = newValue;
                }
            }
        }
        void CorrectMeasureFilterIndexes(Dictionary<int, int> oldToNewIndexesTable) {
            if(oldToNewIndexesTable.Count == 0)
                return;
            PivotFilterCollection filters = PivotTable.Filters;
            for(int i = 0; i < filters.Count; i++) {
                PivotFilter filter = filters[i];
                if(filter.IsMeasureFilter) {
                    // Measure filters store a data field position, so they are remapped through
                    // the same table.
                    int measureFieldIndex = filter.MeasureFieldIndex.Value;
                    if(oldToNewIndexesTable.ContainsKey(measureFieldIndex))
                        filter.MeasureFieldIndex = oldToNewIndexesTable[measureFieldIndex];
                }
            }
        }
        IComparer<PivotDataField> GetComparer() {
            if(isDescending)
                return new DescendingDataFieldNameComparer();
            return new AscendingDataFieldNameComparer();
        }
    }
}
