/*
 * Gathers facts about the active cell's column of the sheet's auto filter: the data range without
 * its subtotal row, the matching filter column, the set of distinct display texts, and which kind
 * of value (text, number or date) is most common. The constructor does all the work in a fixed
 * order. Values are collected and cell kinds counted first. SetFilterType then picks the kind, and
 * only after that can the criteria check run, since it reads IsDateTimeFilter. Results are exposed
 * as read-only properties, and GetSortedUniqueValues returns the distinct texts in default string
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using System;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class AutoFilterStaticInfo {
		readonly AutoFilterBase filter;
		readonly AutoFilterColumn filterColumn;
		readonly CellRange dataRange;
		readonly CellRange columnRange;
		readonly HashSet<string> uniqueColumnValues;
		int textCells;
		int numberCells;
		int dateTimeCells;
		/// <summary>
		/// Caps how many existing cells are counted for type detection at 255; distinct values are
		/// still collected from every existing cell.
		/// </summary>
		int maxCells = 255;
		public AutoFilterStaticInfo(DocumentModel documentModel, CellPosition activeCell) {
			DataSortOrFilterAccessor accessor = new DataSortOrFilterAccessor(documentModel);
			dataRange = GetDataRangeWithoutSubtotal(accessor);
			filter = accessor.GetFilter();
			DevExpress.Utils.Guard.ArgumentNotNull(filter.Range, "filterRange");
			// The filter column index is the active column minus the filter range's left column;
			// for a filter starting at column 2 with the active cell in column 4, the index is 2.
			filterColumn = filter.FilterColumns[activeCell.Column - filter.Range.TopLeft.Column];
			columnRange = filterColumn.GetColumnRange(dataRange);
			uniqueColumnValues = new HashSet<string>();
			PopulateUniqueColumnValues();
			SetFilterType();
			ColumnContainsAllFilterCriteriaValues = CheckIfColumnContainsAllFilterCriteriaValues();
		}
		public AutoFilterBase Filter { get { return filter; } }
		public AutoFilterColumn FilterColumn { get { return filterColumn; } }
		public CellRange DataRange { get { return dataRange; } }
		public CellRange ColumnRange { get { return columnRange; } }
		public bool IsTextFilter { get; private set; }
		public bool IsNumberFilter { get; private set; }
		public bool IsDateTimeFilter { get; private set; }
		public bool ColumnContainsAllFilterCriteriaValues { get; private set; }
		/// <summary>
		/// True when every criteria value is present in the column or when the criteria hold date
		/// groupings.
		/// </summary>
		public bool IsDateSimpleFilter { get { return ColumnContainsAllFilterCriteriaValues || FilterColumn.FilterCriteria.DateGroupings.Count > 0; } }
		public bool HasDateValues { get { return dateTimeCells > 0; } }
		CellRange GetDataRangeWithoutSubtotal(DataSortOrFilterAccessor accessor) {
			CellRange sortOrFilterRange = accessor.GetSortOrFilterRange();
			return sortOrFilterRange.TryExcludeSubtotalRow();
		}
		void PopulateUniqueColumnValues() {
			int filledCells = 0;
			foreach (ICell cell in columnRange.GetExistingCellsEnumerable()) {
				ProcessFilterType(cell);
				AddToUniqueValues(cell.DisplayText);
				filledCells++;
			}
			// Fewer existing cells than rows means some cells are empty, so the empty string
			// stands for blanks; a 10-row column with 7 existing cells adds it.
			if (filledCells < columnRange.Height)
				AddToUniqueValues(String.Empty);
		}
		void AddToUniqueValues(string value) {
			if (!uniqueColumnValues.Contains(value))
				uniqueColumnValues.Add(value);
		}
		/// <summary>
		/// With no listed values and no blank flag, the result is true only for a single "not equal
		/// to blank" custom filter on a column that has blanks. Otherwise every listed value must
		/// appear in the column, a date-like value in a date-dominated column returns false, and
		/// the blank flag requires blanks to be present.
		/// </summary>
		bool CheckIfColumnContainsAllFilterCriteriaValues() {
			FilterCriteria filterCriteria = filterColumn.FilterCriteria;
			if (!filterCriteria.FilterByBlank && filterCriteria.Filters.Count == 0)
				return IsBlankCustomFilter() && uniqueColumnValues.Contains(string.Empty);
			foreach (string value in filterCriteria.Filters) {
				if (IsDateTimeFilter && IsDateTimeString(value))
					return false;
				if (!uniqueColumnValues.Contains(value))
					return false;
			}
			if (filterCriteria.FilterByBlank)
				return uniqueColumnValues.Contains(string.Empty);
			return true;
		}
		bool IsDateTimeString(string value) {
			FormattedVariantValue formattedVariantValue = Filter.Sheet.DataContext.TryConvertStringToDateTimeValue(value, false);
			if (!formattedVariantValue.IsEmpty)
				return formattedVariantValue.Value.IsNumeric;
			return false;
		}
		bool IsBlankCustomFilter() {
			CustomFilterCollection customFilters = filterColumn.CustomFilters;
			if (customFilters.Count == 1) {
				CustomFilter customFilter = customFilters[0];
				return customFilter.IsBlank && customFilter.FilterOperator == FilterComparisonOperator.NotEqual;
			}
			return false;
		}
		void ProcessFilterType(ICell cell) {
			if (maxCells <= 0)
				return;
			VariantValue value = cell.Value;
			if (value.IsText)
				textCells += 1;
			else if (value.IsNumeric) {
				// Numeric cells count as dates when their format is a date format that is not
				// time-only; all other numbers count as numbers.
				if (cell.ActualFormat.IsDateTime && !cell.ActualFormat.IsTime)
					dateTimeCells += 1;
				else
					numberCells += 1;
			}
			maxCells--;
		}
		void SetFilterType() {
			// Ties go to text first and then to numbers; 3 text, 3 number and 1 date cell give a
			// text filter, and a column with no counted cells also gives a text filter.
			if (textCells >= numberCells) {
				if (textCells >= dateTimeCells)
					IsTextFilter = true;
				else
					IsDateTimeFilter = true;
			} else if (numberCells >= dateTimeCells)
				IsNumberFilter = true;
			else
				IsDateTimeFilter = true;
		}
		public List<string> GetSortedUniqueValues() {
			return uniqueColumnValues
				.OrderBy(x => x).ToList();
		}
	}
}
