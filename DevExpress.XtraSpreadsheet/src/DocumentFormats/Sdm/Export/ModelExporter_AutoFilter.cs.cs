/*
 * Serializes a worksheet's auto filter, and the shared auto-filter body that pivot filters also
 * use, into the binary writer as a fixed sequence of fields. WriteAutoFilterBase writes the
 * enabled flag, then the range only when the filter is enabled, then the filter columns and the
 * sort state. Each column nests its custom filters and its criteria. Every nested object is
 * preceded by its persistent id and every collection by its item count, so the order of calls here
 * defines the stream layout.
 */
using System;
using System.Linq;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public partial class ModelExporter {
		void WriteAutoFilter(Worksheet sheet) {
			SheetAutoFilter autoFilter = sheet.AutoFilter;
			WriteAutoFilterBase(autoFilter);
			// The expand flag comes after the shared body and, like the range, is written only for
			// an enabled filter, so a disabled filter has no value for it in the stream.
			if (autoFilter.Enabled)
				writer.Write(autoFilter.AllowExpand);
		}
		void WriteAutoFilterBase(AutoFilterBase autoFilter) {
			WritePersistentId(autoFilter);
			writer.Write(autoFilter.Enabled);
			if (autoFilter.Enabled)
				WriteCellRange(autoFilter.Range);
			// Columns and sort state are written whether or not the filter is enabled.
			WriteAutoFilterColumns(autoFilter.FilterColumns);
			WriteSortState(autoFilter.SortState);
		}
		void WriteAutoFilterColumns(AutoFilterColumnCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				WriteAutoFilterColumn(collection[i]);
			}
		}
		void WriteAutoFilterColumn(AutoFilterColumn item) {
			WritePersistentId(item);
			writer.Write(item.ColumnId);
			writer.Write(item.InfoIndex);
			writer.Write(item.FormatIndex);
			writer.Write(item.Top10FilterValue);
			WriteCustomFilters(item.CustomFilters);
			WriteFilterCriteria(item.FilterCriteria);
		}
		void WriteCustomFilters(CustomFilterCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			// The And/Or flag comes before the count, so an empty collection still records it.
			writer.Write(collection.CriterionAnd);
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				CustomFilter filter = collection[i];
				WriteCustomFilter(filter);
			}
		}
		void WriteCustomFilter(CustomFilter item) {
			WritePersistentId(item);
			writer.Write((byte)item.FilterOperator);
			WriteUnicodeString(item.Value);
		}
		void WriteFilterCriteria(FilterCriteria criteria) {
			WritePersistentId(criteria);
			writer.Write(criteria.FilterByBlank);
			writer.Write((byte)criteria.CalendarType);
			// The value list and the date groupings each carry their own persistent id ahead of
			// their count; for the values "a" and "b" the stream holds the list's id, 2, then the
			// two strings.
			WritePersistentId(criteria.Filters);
			int count = criteria.Filters.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteUnicodeString(criteria.Filters[i]);
			WritePersistentId(criteria.DateGroupings);
			count = criteria.DateGroupings.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				WritePersistentId(criteria.DateGroupings[i]);
				writer.Write(criteria.DateGroupings[i].Index);
			}
		}
		void WriteSortState(SortState sortState) {
			WritePersistentId(sortState);
			writer.Write(sortState.Index);
			WriteCellRange(sortState.SortRange);
			WritePersistentId(sortState.SortConditions);
			int count = sortState.SortConditions.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				SortCondition condition = sortState.SortConditions[i];
				WriteSortCondition(condition);
			}
		}
		void WriteSortCondition(SortCondition item) {
			WritePersistentId(item);
			WriteCellRange(item.SortReference);
			writer.Write(item.Index);
		}
	}
}
