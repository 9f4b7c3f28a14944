/*
 * Keeps a rectangular worksheet range in step with an external data source. It translates
 * data-source row and column indexes into sheet cells, reads and writes values through the
 * converter, and mirrors worksheet changes into the data source through abstract hooks that
 * derived classes implement. Those changes include rows inserted, removed, hidden or shown, ranges
 * moved or cut, and cells recalculated. When hidden rows or columns are skipped, paired index
 * tables map in-range positions to data-source positions and back; they are patched in place as
 * rows change and rebuilt by a full scan when needed. Changes that start in the worksheet run
 * through history items that are added and executed at once, while changes that start in the data
 * source suspend notifications and clear the undo history. The Can* methods are asked before an
 * edit and return an error info object to refuse it, or null to allow it.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Spreadsheet;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.XtraSpreadsheet.API.Native;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Utils;
using ObjSort = DevExpress.XtraSpreadsheet.Model.SortVariantValueComparer;
using ObjDescending = DevExpress.XtraSpreadsheet.Model.DescendingSortVariantValueComparer;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region BoundedRange
	public abstract class BoundedRange : IBoundedRange, IDisposable {
		#region Fields
		readonly DataSourceOptionsBase options;
		readonly IErrorHandler errorHandler;
		readonly Worksheet worksheet;
		readonly IVariantValueConverter converter;
		CellRange range;
		DataSourceEditingOptions editingOptions;
		/// <summary>
		/// Counts of hidden columns and rows inside the range that have no data-source counterpart;
		/// they are subtracted from the range size to get the data-source size.
		/// </summary>
		int hiddenColumnsCount;
		int hiddenRowsCount;
		/// <summary>
		/// Indexed by in-range row offset (from TopRowIndex); holds the data-source row index, or
		/// -1 for a hidden row. Null together with inRangeIndexesTable when no reference tables
		/// exist, which makes every row translation the identity.
		/// </summary>
		List<int> inDataSourceIndexesTable;
		/// <summary>
		/// Reverse of inDataSourceIndexesTable: indexed by data-source row, holds the in-range row
		/// offset. It has one entry per visible row only.
		/// </summary>
		List<int> inRangeIndexesTable;
		/// <summary>
		/// Column counterpart of inRangeIndexesTable: indexed by data-source column, holds the
		/// column offset from Range.LeftColumnIndex.
		/// </summary>
		List<int> inRangeColumnIndexesTable;
		/// <summary>
		/// Indexed by column offset inside the range; holds the data-source column or -1 for a
		/// hidden column.
		/// </summary>
		List<int> inDataSourceColumnIndexesTable;
		/// <summary>
		/// Result of classifying an insert or remove against this range: nothing to do, move the
		/// whole range, grow or shrink columns or rows, a partial shift that is refused, or
		/// clearing the header row.
		/// </summary>
		protected enum ChangesRange { Not, MoveHorizontally, MoveVertically, ChangeColumns, ChangeRows, Shift, ClearHeader }
		/// <summary>
		/// Set by OnBeforeCutRangeOperation so OnAfterCutRangeOperation can record a matching item
		/// with the same offsets; reset to null once used.
		/// </summary>
		BoundedRangeBeforeCutRangeOperationHistoryItem savedHistoryItem;
		#endregion
		#region Ctor
		/// <summary>
		/// A null options argument is replaced by default options, so Options is never null.
		/// Notifications start enabled.
		/// </summary>
		protected BoundedRange(Worksheet worksheet, DataSourceOptionsBase options, IErrorHandler errorHandler, IVariantValueConverter converter) {
			this.worksheet = worksheet;
			if (options == null)
				options = new DataSourceOptionsBase();
			this.options = options;
			this.errorHandler = errorHandler;
			this.converter = converter;
			ShouldProcessNotification = true;
		}
		/// <summary>
		/// Copies every field by assignment, so the copy shares the same reference-table list
		/// objects; in-place edits made through either instance are seen by both until one of them
		/// assigns new lists.
		/// </summary>
		protected BoundedRange(BoundedRange other) {
			worksheet = other.worksheet;
			options = other.options;
			errorHandler = other.errorHandler;
			converter = other.converter;
			ShouldProcessNotification = other.ShouldProcessNotification;
			range = other.range;
			editingOptions = other.editingOptions;
			hiddenColumnsCount = other.hiddenColumnsCount;
			hiddenRowsCount = other.hiddenRowsCount;
			inDataSourceIndexesTable = other.inDataSourceIndexesTable;
			inRangeIndexesTable = other.inRangeIndexesTable;
			inRangeColumnIndexesTable = other.inRangeColumnIndexesTable;
			inDataSourceColumnIndexesTable = other.inDataSourceColumnIndexesTable;
			PreserveFormulas = other.PreserveFormulas;
			HasHeader = other.HasHeader;
		}
		#endregion
		#region Properties
		public CellRange Range {
			get { return range; }
			protected set { range = value; }
		}
		public Worksheet Worksheet { get { return worksheet; } }
		public abstract Object DataSource { get; }
		public abstract PropertyDescriptorCollection PropertyDescriptorCollection { get; }
		public virtual Table Table { get { return null; } }
		public int RowCount { get { return (int)GetRowCount(); } }
		protected DataSourceEditingOptions EditingOptions { get { return editingOptions; } set { editingOptions = value; } }
		public bool AllowEdit { get { return (editingOptions & DataSourceEditingOptions.AllowEdit) != 0; } }
		public bool AllowNew { get { return (editingOptions & DataSourceEditingOptions.AllowNew) != 0; } }
		public bool AllowRemove { get { return (editingOptions & DataSourceEditingOptions.AllowRemove) != 0; } }
		public bool AllowSort { get { return (editingOptions & DataSourceEditingOptions.AllowSort) != 0; } }
		protected DataSourceOptionsBase Options { get { return options; } }
		protected bool PreserveFormulas { get; set; }
		protected virtual bool SkipHiddenRows { get { return options.SkipHiddenRows; } }
		public bool IsSortingProcess { get; set; }
		protected bool IsReset { get; set; }
		protected bool ShouldProcessNotification { get; set; }
		/// <summary>
		/// Empty means no visible data rows and no hidden rows either; a header row alone still
		/// counts as empty.
		/// </summary>
		protected bool IsEmptyRange { get { return RowCount == 0 && HiddenRowsCount == 0; } }
		protected bool IsAbsolutelyEmptyRange { get { return IsEmptyRange && HasHeader == false; } }
		public IVariantValueConverter Converter { get { return converter; } }
		protected IErrorHandler ErrorHandler { get { return errorHandler; } }
		public bool HasHeader { get; set; }
		/// <summary>
		/// First data row on the sheet: the header row, when present, is skipped. All in-range row
		/// offsets in the tables are measured from this row.
		/// </summary>
		protected int TopRowIndex { get { return HasHeader == false ? Range.TopRowIndex : Range.TopRowIndex + 1; } }
		protected bool IsSpecialInsertedRemovedHistory { get; set; }
		protected bool ExistReferenceTables { get { return inRangeIndexesTable != null; } }
		/// <summary>
		/// Row tables are consulted only when hidden rows are skipped and the tables have been
		/// built; otherwise data-source and in-range row indexes are equal.
		/// </summary>
		protected bool NeedUseReferenceTables { get { return options.SkipHiddenRows && ExistReferenceTables; } }
		protected int HiddenColumnsCount { get { return hiddenColumnsCount; } set { hiddenColumnsCount = value; } }
		protected int HiddenRowsCount { get { return hiddenRowsCount; } set { hiddenRowsCount = value; } }
		protected List<int> InDataSourceIndexesTable { get { return inDataSourceIndexesTable; } }
		protected List<int> InRangeIndexesTable { get { return inRangeIndexesTable; } }
		protected List<int> InRangeColumnIndexesTable { get { return inRangeColumnIndexesTable; } }
		protected int FullDateTimeNumberFormatIndex { get { return 22; } }
		#endregion
		#region IDataSource members
		public RangeDataRow PrepareRowByIndex(int index) {
			return new RangeDataRow(index, this);
		}
		/// <summary>
		/// The data source sees only visible columns, so hidden ones are subtracted from the range
		/// width.
		/// </summary>
		public int GetColumnCount() {
			return Range.Width - HiddenColumnsCount;
		}
		public abstract long GetRowCount();
		public abstract IBoundedRange ConvertToDataBoundTable(Table table);
		#endregion
		#region AddNewRow/RemoveAtRow
		/// <summary>
		/// Inserts a sheet row for a new data-source row. The data index is mapped to an in-range
		/// offset and then to a sheet row; an index equal to the row count maps past the last row,
		/// so appending works.
		/// </summary>
		public virtual bool TryInsertRow(int index) {
			int realIndex = TranslateDataSourceOfRealIndex(index);
			int insertIndex = realIndex + TopRowIndex;
			// Notifications are turned off so the sheet insertion does not come back through
			// OnRangeInserting and OnAfterRangeInserting and insert the row into the data source a
			// second time.
			ShouldProcessNotification = false;
			worksheet.Workbook.BeginUpdate();
			try {
				worksheet.InsertRows(insertIndex, 1, InsertCellsFormatMode.FormatAsPrevious, ErrorHandler);
				ResizeRange(0, 0, 0, 1);
			}
			catch (Exception) {
				RaiseDataBindingError(DataBindingErrorType.CannotInsertRows, insertIndex, -1);
				return false;
			} finally {
				// Runs on success and failure alike, including after the early return in the catch
				// block; the insertion is not left in the undo history, and notifications are
				// turned back on.
				worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ClearHistory);
				worksheet.Workbook.EndUpdate();
				ShouldProcessNotification = true;
			}
			// The tables gain one entry after the sheet has changed; if patching throws
			// InvalidOperationException, they are rebuilt from a full scan of the range instead.
			try {
				if (NeedUseReferenceTables)
					InsertRowInReferenceTables(realIndex, index);
			}
			catch (InvalidOperationException) {
				FillReferenceTable(range);
			}
			return true;
		}
		/// <summary>
		/// Mirror of TryInsertRow for deleting the sheet row of a data-source row. Only
		/// InvalidOperationException from the sheet is turned into a data-binding error and a false
		/// result; other exceptions propagate after the finally block restores state.
		/// </summary>
		public bool TryRemoveRowAt(int index) {
			int realIndex = TranslateDataSourceOfRealIndex(index);
			int removeIndex = realIndex + TopRowIndex;
			ShouldProcessNotification = false;
			worksheet.Workbook.BeginUpdate();
			try {
				worksheet.RemoveRows(removeIndex, 1, ErrorHandler);
				ResizeRange(0, 0, 0, -1);
			}
			catch (InvalidOperationException) {
				// A one-row range whose last row may not be removed gets its own error type, so
				// the caller can tell it apart from a general removal failure.
				if (Range.Height == 1 && !CanRemoveLastRow)
					RaiseDataBindingError(DataBindingErrorType.CannotDeleteLastRow, removeIndex, -1);
				else
					RaiseDataBindingError(DataBindingErrorType.CannotRemoveRows, removeIndex, -1);
				return false;
			} finally {
				worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ClearHistory);
				worksheet.Workbook.EndUpdate();
				ShouldProcessNotification = true;
			}
			try {
				if (NeedUseReferenceTables)
					RemoveRowInReferenceTables(realIndex, index);
			}
			catch (InvalidOperationException) {
				FillReferenceTable(range);
			}
			return true;
		}
		protected abstract void RaiseDataBindingError(DataBindingErrorType errorType, int rowIndex, int columnIndex);
		#endregion
		#region SetValue
		/// <summary>
		/// Maps both indexes to a sheet cell through the row and column tables. TryGetCell may
		/// yield null for a cell that does not exist, and GetCellValue then converts an empty
		/// value.
		/// </summary>
		public object GetValue(int inDataSourceRowIndex, int inDataSourceColumnIndex, Type propertyType) {
			int realRowIndex = TranslateDataSourceOfRealIndex(inDataSourceRowIndex) + TopRowIndex;
			int realColumnIndex = TranslateOfRealColumnIndex(inDataSourceColumnIndex) + Range.LeftColumnIndex;
			ICell cell = this.Worksheet.TryGetCell(realColumnIndex, realRowIndex);
			return GetCellValue(cell, inDataSourceColumnIndex, propertyType);
		}
		/// <summary>
		/// The date-time flag of the cell format is passed so the converter can turn a numeric cell
		/// value into a date when the property type asks for one.
		/// </summary>
		protected object GetCellValue(ICell cell, int inDataSourceColumnIndex, Type propertyType) {
			if (cell != null)
				return Converter.ConvertToObject(cell.Value, propertyType, inDataSourceColumnIndex, cell.ActualFormat.IsDateTime);
			return Converter.ConvertToObject(VariantValue.Empty, propertyType, inDataSourceColumnIndex, false);
		}
		public void SetValue(int inDataSourceRowIndex, int inDataSourceColumnIndex, object value, Type propertyType) {
			int realRowIndex = TranslateDataSourceOfRealIndex(inDataSourceRowIndex) + TopRowIndex;
			int realColumnIndex = TranslateOfRealColumnIndex(inDataSourceColumnIndex) + Range.LeftColumnIndex;
			ICell cell = this.Worksheet[realColumnIndex, realRowIndex];
			SetCellValue(cell, value, propertyType);
		}
		/// <summary>
		/// A null cell is ignored. With PreserveFormulas set, a formula cell is never overwritten:
		/// an error is raised instead and the value is dropped.
		/// </summary>
		protected void SetCellValue(ICell cell, object value, Type propertyType) {
			if (cell == null)
				return;
			if (cell.HasFormula && PreserveFormulas) {
				RaiseDataBindingError(DataBindingErrorType.CannotModifyCellsWithFormulas, cell.RowIndex, cell.ColumnIndex);
				return;
			}
			cell.DocumentModel.BeginUpdate();
			try {
				SetValueCore(cell, value, propertyType);
				// Layout is reset so the new value is shown, and history is cleared because a
				// data-source write is not an undoable sheet edit.
				cell.DocumentModel.ApplyChanges(DocumentModelChangeActions.ResetAllLayout | DocumentModelChangeActions.ClearHistory);
			}
			finally {
				cell.DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// A formula cell has its formula replaced by the plain value, so the write always leaves a
		/// constant in the cell.
		/// </summary>
		protected void SetValueCore(ICell cell, object value, Type propertyType) {
			VariantValue variantValue = Converter.TryConvertFromObject(value);
			if (cell.HasFormula)
				cell.ReplaceFormulaByValue(variantValue);
			else
				cell.ReplaceValueByValueCore(variantValue);
			// DateTime and TimeSpan values would otherwise show as bare serial numbers; a cell
			// with the general format is given the full date-time format, while any format already
			// chosen by the user is kept.
			if (propertyType == typeof(DateTime) || propertyType == typeof(TimeSpan)) {
				if (cell.ActualFormat.IsGeneric)
					((IFormatStringAccessor)cell).NumberFormatIndex = FullDateTimeNumberFormatIndex;
			}
		}
		#endregion
		#region Sorting
		/// <summary>
		/// Sorts the data rows on the sheet in one update batch. IsSortingProcess stays true until
		/// the end, so cell-change and calculation notifications raised by moved cells are ignored
		/// instead of being pushed back into the data source.
		/// </summary>
		protected void SortCore(IList<ModelSortField> sortFields) {
			IsSortingProcess = true;
			worksheet.Workbook.BeginUpdate();
			try {
				IRleCollection<bool> rowsVisibility = null;
				// When hidden rows are not skipped, they belong to the data source too, so they
				// are made visible for the sort and their saved visibility pattern is reapplied
				// afterwards. The pattern goes back onto the same sheet rows, not onto the rows
				// that moved.
				if (!options.SkipHiddenRows)
					rowsVisibility = MakeVisibleHiddenRows();
				RangeSortEngine engine = new RangeSortEngine(worksheet);
				CellRange dataRange = GetDataRange();
				if (dataRange != null)
					engine.Sort(dataRange, sortFields);
				if (rowsVisibility != null)
					ReturnHiddenRows(rowsVisibility);
			} finally {
				worksheet.Workbook.EndUpdate();
				IsSortingProcess = false;
			}
		}
		/// <summary>
		/// Sorting is handed to the data source only for a single condition on a visible column of
		/// an IBindingList source. The condition's column is converted to an offset inside the
		/// range and then to a data-source column; a false result tells the caller the sort was not
		/// applied this way.
		/// </summary>
		protected virtual bool ApplySortCore(SortState sortState) {
			SortConditionCollection conditions = sortState.SortConditions;
			if (conditions.Count != 1)
				return false;
			SortCondition condition = conditions[0];
			int inRangeColumnIndex = condition.SortReference.LeftColumnIndex - Range.LeftColumnIndex;
			int inDataSourceColumnIndex = TranslateOfDataSourceColumnIndex(inRangeColumnIndex);
			// -1 means the sort column is hidden and has no property in the data source.
			if (inDataSourceColumnIndex == -1)
				return false;
			IBindingList bindingList = this.DataSource as IBindingList;
			if (bindingList == null)
				return false;
			bindingList.ApplySort(PropertyDescriptorCollection[inDataSourceColumnIndex], condition.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
			return true;
		}
		protected ModelSortField CreateSortField(int columnOffset, bool ascending) {
			ModelSortField sortFields = new ModelSortField();
			sortFields.Comparer = SetComparer(ascending);
			sortFields.ColumnOffset = columnOffset;
			return sortFields;
		}
		/// <summary>
		/// Both comparers receive the shared string table so shared-string cell values compare by
		/// their text.
		/// </summary>
		protected virtual IComparer<VariantValue> SetComparer(bool ascending) {
			if (ascending)
				return new ObjSort(worksheet.SharedStringTable);
			else
				return new ObjDescending(worksheet.SharedStringTable);
		}
		/// <summary>
		/// Returns null when no row between TopRowIndex and the bottom is hidden; otherwise it
		/// snapshots the visibility of those rows before showing them all, so ReturnHiddenRows can
		/// restore the snapshot.
		/// </summary>
		IRleCollection<bool> MakeVisibleHiddenRows() {
			RowsVisibility visibility = (RowsVisibility)worksheet.Rows.RowsVisibility;
			IRleCollection<bool> temp = null;
			if (visibility.GetHiddenRowsCount(TopRowIndex, range.BottomRowIndex) > 0) {
				temp = visibility.GetRange(TopRowIndex, range.BottomRowIndex);
				visibility.OnRowsVisibilityChange(TopRowIndex, range.BottomRowIndex, false);
			}
			return temp;
		}
		void ReturnHiddenRows(IRleCollection<bool> rowsVisibility) {
			((RowsVisibility)worksheet.Rows.RowsVisibility).SetRange(TopRowIndex, rowsVisibility);
		}
		#endregion
		#region Columns
		/// <summary>
		/// Computes how many visible columns the data source sees between two sheet columns and, if
		/// any are hidden, builds the column tables. The right edge is clamped to the last sheet
		/// column. With expandRange the scan looks for hidden columns up to the sheet end, because
		/// FillReferenceColumnTables may push the right edge outward.
		/// </summary>
		protected int CheckVisibleColumns(int leftColumnIndex, int rightColumnIndex, bool expandRange) {
			HiddenColumnsCount = 0;
			int maxColumnIndex = IndicesChecker.MaxColumnIndex;
			if (rightColumnIndex > maxColumnIndex)
				rightColumnIndex = maxColumnIndex;
			if (!Options.SkipHiddenColumns)
				return rightColumnIndex - leftColumnIndex + 1;
			// Old column tables are dropped first; if no hidden column falls inside the span they
			// stay null, which makes column translation the identity.
			RemoveColumnReferenceTables();
			IEnumerator<Column> notVisibleColumns = this.Worksheet.Columns.GetExistingNotVisibleColumnsEnumerator(leftColumnIndex, expandRange ? maxColumnIndex : rightColumnIndex, false);
			if (!notVisibleColumns.MoveNext())
				return rightColumnIndex - leftColumnIndex + 1;
			Column currentColumn = notVisibleColumns.Current;
			// The enumerator starts at the first hidden column at or after the left edge, so a
			// first hidden column beyond the right edge means every column in the span is visible.
			if (rightColumnIndex < currentColumn.StartIndex)
				return rightColumnIndex - leftColumnIndex + 1;
			return FillReferenceColumnTables(leftColumnIndex, rightColumnIndex, expandRange, notVisibleColumns, currentColumn, maxColumnIndex);
		}
		/// <summary>
		/// Walks the span column by column, giving visible columns consecutive data-source indexes
		/// and hidden ones -1. Returns the visible count. Example: left 0, right 2, column 1
		/// hidden, expandRange set: the data table becomes [0,-1,1,2] and the range table [0,2,3],
		/// and the result is 3. Without expandRange it becomes [0,-1,1] and [0,2], and the result
		/// is 2.
		/// </summary>
		int FillReferenceColumnTables(int leftColumnIndex, int rightColumnIndex, bool expandRange, IEnumerator<Column> notVisibleColumns, Column currentColumn, int maxColumnIndex) {
			inRangeColumnIndexesTable = new List<int>();
			inDataSourceColumnIndexesTable = new List<int>();
			int notVisibleColumnIndex = currentColumn.StartIndex;
			int inDataSourceColumnIndex = 0;
			for (int index = leftColumnIndex; index <= rightColumnIndex; index++) {
				if (currentColumn == null || notVisibleColumnIndex != index) {
					inDataSourceColumnIndexesTable.Add(inDataSourceColumnIndex);
					inRangeColumnIndexesTable.Add(index - leftColumnIndex);
					inDataSourceColumnIndex++;
					continue;
				}
				HiddenColumnsCount++;
				inDataSourceColumnIndexesTable.Add(-1);
				GetNextNotVisibleColumnIndex(notVisibleColumns, ref currentColumn, ref notVisibleColumnIndex);
				// With expandRange, each hidden column pushes the right edge one column further,
				// so the data source still gets as many visible columns as requested, up to the
				// sheet limit.
				if (expandRange && rightColumnIndex < maxColumnIndex)
					rightColumnIndex++;
			}
			return inDataSourceColumnIndex;
		}
		/// <summary>
		/// A hidden Column entry can cover several adjacent columns from StartIndex to EndIndex, so
		/// it steps inside that span first and only then moves to the next entry. currentColumn
		/// becomes null when no hidden column is left, which makes every remaining column visible
		/// in the caller's loop.
		/// </summary>
		bool GetNextNotVisibleColumnIndex(IEnumerator<Column> notVisibleColumns, ref Column currentColumn, ref int notVisibleColumnIndex) {
			if (notVisibleColumnIndex < currentColumn.EndIndex) {
				notVisibleColumnIndex++;
				return true;
			}
			if (notVisibleColumns.MoveNext()) {
				currentColumn = notVisibleColumns.Current;
				notVisibleColumnIndex = currentColumn.StartIndex;
				return true;
			}
			currentColumn = null;
			return false;
		}
		protected void RemoveColumnReferenceTables() {
			inDataSourceColumnIndexesTable = null;
			inRangeColumnIndexesTable = null;
		}
		/// <summary>
		/// Data-source column to offset inside the range. Without tables the two are equal.
		/// </summary>
		public int TranslateOfRealColumnIndex(int inDataSourceColumnIndex) {
			if (inRangeColumnIndexesTable == null)
				return inDataSourceColumnIndex;
			return inRangeColumnIndexesTable[inDataSourceColumnIndex];
		}
		/// <summary>
		/// Offset inside the range to data-source column; returns -1 for a hidden column when
		/// tables exist.
		/// </summary>
		public int TranslateOfDataSourceColumnIndex(int realColumnIndex) {
			if (inDataSourceColumnIndexesTable == null)
				return realColumnIndex;
			return inDataSourceColumnIndexesTable[realColumnIndex];
		}
		#endregion
		#region Rows
		/// <summary>
		/// Recounts hidden rows and, when hidden rows are skipped, rebuilds the row tables from the
		/// sheet's current row visibility.
		/// </summary>
		protected void CheckHiddenRows() {
			hiddenRowsCount = 0;
			if (!Options.SkipHiddenRows)
				return;
			FillReferenceTable(Range);
		}
		/// <summary>
		/// Scans the range for hidden rows and builds both row tables. Example: TopRowIndex 10,
		/// height 5, rows 11 and 13 hidden: the data table becomes [0,-1,1,-1,2], the range table
		/// [0,2,4], and hiddenRowsCount 2.
		/// </summary>
		void FillReferenceTable(CellRange range) {
			int topRowIndex = TopRowIndex;
			int height = range.Height;
			hiddenRowsCount = 0;
			IEnumerator<int> enumerator = worksheet.Rows.RowsVisibility.GetRowIndexEnumerable(topRowIndex, range.BottomRowIndex, false).GetEnumerator();
			// With no hidden row the method returns before creating any tables, leaving
			// hiddenRowsCount at zero.
			if (!enumerator.MoveNext())
				return;
			inDataSourceIndexesTable = new List<int>();
			inRangeIndexesTable = new List<int>();
			int nextNotVisibleRow = enumerator.Current;
			int inDataSourceRowIndex = 0;
			for (int i = 0; i < height; i++) {
				if (nextNotVisibleRow == topRowIndex + i) {
					hiddenRowsCount++;
					inDataSourceIndexesTable.Add(-1);
					if (enumerator.MoveNext())
						nextNotVisibleRow = enumerator.Current;
					continue;
				}
				inDataSourceIndexesTable.Add(inDataSourceRowIndex);
				inRangeIndexesTable.Add(i);
				inDataSourceRowIndex++;
			}
		}
		/// <summary>
		/// Builds identity tables with one entry per range row, so a hide can then mark rows as -1
		/// in place.
		/// </summary>
		void CreateEmptyReferenceTables() {
			int rowCount = Range.Height;
			inDataSourceIndexesTable = new List<int>(rowCount);
			inRangeIndexesTable = new List<int>();
			for (int i = 0; i < rowCount; i++) {
				inDataSourceIndexesTable.Add(i);
				inRangeIndexesTable.Add(i);
			}
		}
		protected void CreateReferenceTables() {
			inDataSourceIndexesTable = new List<int>();
			inRangeIndexesTable = new List<int>();
		}
		protected void RemoveReferenceTables() {
			inDataSourceIndexesTable = null;
			inRangeIndexesTable = null;
		}
		/// <summary>
		/// Shifts the data-source indexes of visible rows from startIndex on; -1 markers for hidden
		/// rows are left alone.
		/// </summary>
		void IncreaseInDataSourceIndexesTableFrom(int startIndex, int addedValue) {
			for (int i = startIndex; i < inDataSourceIndexesTable.Count; i++)
				if (inDataSourceIndexesTable[i] != -1)
					inDataSourceIndexesTable[i] += addedValue;
		}
		void IncreaseInRangeIndexesTableFrom(int startIndex, int addedValue) {
			for (int i = startIndex; i < inRangeIndexesTable.Count; i++)
				inRangeIndexesTable[i] += addedValue;
		}
		/// <summary>
		/// Data-source row to in-range offset. The append position (index equal to the row count)
		/// lies past every row, so the hidden rows are added to it. When every row is hidden the
		/// range table is empty and the answer is the range height, the row just past the range.
		/// </summary>
		public int TranslateDataSourceOfRealIndex(int inDataSourceIndex) {
			if (NeedUseReferenceTables == false)
				return inDataSourceIndex;
			if (inDataSourceIndex == GetRowCount())
				return inDataSourceIndex + hiddenRowsCount;
			if (inRangeIndexesTable.Count == 0)
				return Range.Height;
			return inRangeIndexesTable[inDataSourceIndex];
		}
		/// <summary>
		/// In-range offset to data-source row; an offset equal to the range height maps to the row
		/// count, the append position. A hidden row yields -1.
		/// </summary>
		public int TranslateRealOfDataSourceIndex(int realIndex) {
			if (NeedUseReferenceTables == false)
				return realIndex;
			if (realIndex == Range.Height)
				return (int)GetRowCount();
			return inDataSourceIndexesTable[realIndex];
		}
		/// <summary>
		/// Adds table entries for newly inserted rows that are all visible, and then shifts the
		/// later entries of both tables by the number of rows added. Example: data table [0,-1,1]
		/// and range table [0,2], inserting offsets 1..2: the start index is 1, and the tables
		/// become [0,1,2,-1,3] and [0,1,2,4].
		/// </summary>
		void InsertUnhiddenRowsInReferenceTables(int inRangeStartIndex, int inRangeFinishIndex) {
			int inDataSourceIndex = FindInDataSourceIndex(inRangeStartIndex);
			for (int index = inRangeStartIndex; index <= inRangeFinishIndex; index++) {
				inDataSourceIndexesTable.Insert(index, inDataSourceIndex);
				inRangeIndexesTable.Insert(inDataSourceIndex, index);
				inDataSourceIndex++;
			}
			IncreaseInDataSourceIndexesTableFrom(inRangeFinishIndex + 1, inRangeFinishIndex - inRangeStartIndex + 1);
			IncreaseInRangeIndexesTableFrom(inDataSourceIndex, inRangeFinishIndex - inRangeStartIndex + 1);
		}
		/// <summary>
		/// Adds table entries for inserted rows, reading each row's visibility from the sheet,
		/// since the rows already exist there. Hidden rows get -1 and no range-table entry.
		/// </summary>
		void InsertRowsInReferenceTables(int inRangeStartIndex, int count) {
			int topRowIndex = TopRowIndex;
			int inRangeFinishIndex = inRangeStartIndex + count - 1;
			IEnumerator<int> enumerator = worksheet.Rows.RowsVisibility.GetRowIndexEnumerable(topRowIndex + inRangeStartIndex, topRowIndex + inRangeFinishIndex, false).GetEnumerator();
			int nextNotVisibleRow = -1;
			if (enumerator.MoveNext())
				nextNotVisibleRow = enumerator.Current;
			// Without tables, nothing is needed unless an inserted row is hidden; then the tables
			// are built over the range grown by the inserted count. HiddenRowsCount is reset
			// because the caller's loop counts the hidden rows itself through IsRowHidden.
			if (!ExistReferenceTables) {
				if (nextNotVisibleRow == -1)
					return;
				CellRange currentRange = Range.GetResized(0, 0, 0, count);
				FillReferenceTable(currentRange);
				HiddenRowsCount = 0;
				return;
			}
			int inDataSourceValue = FindInDataSourceIndex(inRangeStartIndex);
			int inDataSourceCount = 0;
			for (int index = inRangeStartIndex; index <= inRangeFinishIndex; index++)
				if (nextNotVisibleRow == topRowIndex + index) {
					inDataSourceIndexesTable.Insert(index, -1);
					if (enumerator.MoveNext())
						nextNotVisibleRow = enumerator.Current;
				} else {
					inDataSourceIndexesTable.Insert(index, inDataSourceValue);
					inRangeIndexesTable.Insert(inDataSourceValue, index);
					inDataSourceValue++;
					inDataSourceCount++;
				}
			IncreaseInDataSourceIndexesTableFrom(inRangeFinishIndex + 1, inDataSourceCount);
			// Data indexes after the block move by the number of visible rows inserted, but
			// in-range offsets move by every inserted row, hidden ones included.
			IncreaseInRangeIndexesTableFrom(inDataSourceValue, count);
		}
		/// <summary>
		/// Marks a block of in-range rows as hidden and lowers the data indexes of later rows by
		/// the number newly hidden. The local count shadows the field; the caller keeps
		/// HiddenRowsCount up to date.
		/// </summary>
		void SetHiddenRowsInReferenceTables(int realStart, int realFinish) {
			int inDataSourceStartValue = TranslateRealOfDataSourceIndex(realStart);
			int hiddenRowsCount = 0;
			for (int i = realStart; i <= realFinish; i++)
				if (inDataSourceIndexesTable[i] != -1) {
					inDataSourceIndexesTable[i] = -1;
					hiddenRowsCount++;
				}
			IncreaseInDataSourceIndexesTableFrom(realFinish + 1, -hiddenRowsCount);
		}
		/// <summary>
		/// Gives hidden rows in the block consecutive data indexes that start at
		/// inDataSourceStartIndex, raises already visible rows by the number unhidden before them,
		/// and then shifts later rows. Example: [0,-1,-1,1,-1,2] unhiding offsets 1..2 from index 1
		/// becomes [0,1,2,3,-1,4].
		/// </summary>
		void SetUnhiddenRowsInReferenceTables(int realStart, int realFinish, int inDataSourceStartIndex) {
			int inDataSourceIndexesTableAdded = 0;
			int inDataSourceIndex = inDataSourceStartIndex;
			for (int i = realStart; i <= realFinish; i++) {
				if (inDataSourceIndexesTable[i] != -1)
					inDataSourceIndexesTable[i] += inDataSourceIndexesTableAdded;
				else {
					inDataSourceIndexesTable[i] = inDataSourceIndex;
					inDataSourceIndexesTableAdded++;
				}
				inDataSourceIndex++;
			}
			IncreaseInDataSourceIndexesTableFrom(realFinish + 1, inDataSourceIndexesTableAdded);
		}
		/// <summary>
		/// Used when an unhide is undone: identity tables are created if none exist, and then rows
		/// that the sheet now reports as hidden become -1. Visible rows in the block and every row
		/// after it drop by the number hidden so far.
		/// </summary>
		void SetHiddenRowsInReferenceTableAfterUnhide(int inRangeStartIndex, int inRangeFinishIndex, int InDataSourceRemovedIndex) {
			if (!ExistReferenceTables)
				CreateEmptyReferenceTables();
			int topRowIndex = TopRowIndex;
			IEnumerator<int> enumerator = worksheet.Rows.RowsVisibility.GetRowIndexEnumerable(inRangeStartIndex + topRowIndex, inRangeFinishIndex + topRowIndex, false).GetEnumerator();
			int nextNotVisibleRow = -1;
			if (enumerator.MoveNext())
				nextNotVisibleRow = enumerator.Current;
			int hiddenRowCounter = 0;
			for (int i = inRangeStartIndex; i <= inRangeFinishIndex; i++) {
				if (nextNotVisibleRow == topRowIndex + i) {
					inDataSourceIndexesTable[i] = -1;
					hiddenRowCounter++;
					if (enumerator.MoveNext())
						nextNotVisibleRow = enumerator.Current;
				} else
					inDataSourceIndexesTable[i] -= hiddenRowCounter;
			}
			IncreaseInDataSourceIndexesTableFrom(inRangeFinishIndex + 1, -hiddenRowCounter);
		}
		/// <summary>
		/// Used when a hide is undone: each row in the block that the sheet reports as visible gets
		/// the next data index, and rows after the block rise by the number so assigned.
		/// </summary>
		void SetUnhiddenRowsInReferenceTableAfterHide(int inRangeStartIndex, int inRangeFinishIndex, int inDataSourceStartIndex) {
			int topRowIndex = TopRowIndex;
			IEnumerator<int> enumerator = worksheet.Rows.RowsVisibility.GetRowIndexEnumerable(inRangeStartIndex + topRowIndex, inRangeFinishIndex + topRowIndex, false).GetEnumerator();
			int nextNotVisibleRow = -1;
			if (enumerator.MoveNext())
				nextNotVisibleRow = enumerator.Current;
			int inDataSourceIndex = inDataSourceStartIndex;
			int inDataSourceIndexedTableAdded = 0;
			for (int i = inRangeStartIndex; i <= inRangeFinishIndex; i++) {
				if (nextNotVisibleRow == topRowIndex + i) {
					if (enumerator.MoveNext())
						nextNotVisibleRow = enumerator.Current;
					continue;
				}
				inDataSourceIndexesTable[i] = inDataSourceIndex;
				inDataSourceIndex++;
				inDataSourceIndexedTableAdded++;
			}
			IncreaseInDataSourceIndexesTableFrom(inRangeFinishIndex + 1, inDataSourceIndexedTableAdded);
		}
		/// <summary>
		/// Removes table entries for deleted rows: removedIndexesCount visible entries leave the
		/// range table and later offsets drop by the full row count, while count entries leave the
		/// data table and later data indexes drop by the visible count only.
		/// </summary>
		void RemoveRowsInReferenceTables(int realStartIndex, int count, int inDataSourceStartIndex, int removedIndexesCount) {
			inRangeIndexesTable.RemoveRange(inDataSourceStartIndex, removedIndexesCount);
			IncreaseInRangeIndexesTableFrom(inDataSourceStartIndex, -count);
			inDataSourceIndexesTable.RemoveRange(realStartIndex, count);
			IncreaseInDataSourceIndexesTableFrom(realStartIndex, -removedIndexesCount);
		}
		/// <summary>
		/// Adds one visible row at in-range offset realIndex with data index inDataSourceIndex, and
		/// bumps later values in both tables. Example: [0,-1,1] and [0,2], inserting data row 1 at
		/// offset 2: they become [0,-1,1,2] and [0,2,3].
		/// </summary>
		void InsertRowInReferenceTables(int realIndex, int inDataSourceIndex) {
			InDataSourceIndexesTable.Insert(realIndex, inDataSourceIndex);
			IncreaseInDataSourceIndexesTableFrom(realIndex + 1, 1);
			InRangeIndexesTable.Insert(inDataSourceIndex, realIndex);
			IncreaseInRangeIndexesTableFrom(inDataSourceIndex + 1, 1);
		}
		/// <summary>
		/// Inverse of InsertRowInReferenceTables: both entries are removed and later values in both
		/// tables drop by one.
		/// </summary>
		void RemoveRowInReferenceTables(int realIndex, int inDataSourceIndex) {
			InDataSourceIndexesTable.RemoveAt(realIndex);
			IncreaseInDataSourceIndexesTableFrom(realIndex, -1);
			InRangeIndexesTable.RemoveAt(inDataSourceIndex);
			IncreaseInRangeIndexesTableFrom(inDataSourceIndex, -1);
		}
		/// <summary>
		/// Takes an in-range offset. A row can be hidden here only while tables exist; without them
		/// every row counts as visible.
		/// </summary>
		bool IsRowHidden(int realIndex) {
			if (!ExistReferenceTables)
				return false;
			if (inDataSourceIndexesTable[realIndex] != -1)
				return false;
			return true;
		}
		/// <summary>
		/// Finds the data index that a row at this in-range offset has or would take. It scans
		/// forward to the first visible row and uses its index; if none follows, it takes the last
		/// visible row before the offset plus one. Example: [0,1,-1,-1] at offset 2 gives 2;
		/// [0,-1,1] at offset 1 gives 1.
		/// </summary>
		protected int FindInDataSourceIndex(int inRangeIndex) {
			if (!NeedUseReferenceTables)
				return inRangeIndex;
			int count = inDataSourceIndexesTable.Count;
			// When every entry is hidden, no visible row exists to search from, and the first data
			// index is used.
			if (hiddenRowsCount == count)
				return 0;
			int index = inRangeIndex;
			for (; index < count && inDataSourceIndexesTable[index] == -1; index++) { }
			if (index < count)
				return inDataSourceIndexesTable[index];
			for (index = inRangeIndex - 1; index >= 0 && inDataSourceIndexesTable[index] == -1; index--) { }
			return inDataSourceIndexesTable[index] + 1;
		}
		#endregion
		#region OnCellValueChanged/OnCalculationCompleted
		/// <summary>
		/// Only value changes inside the data rows (header excluded) are forwarded, and none while
		/// sorting or while reset is set, because those changes do not come from the user.
		/// </summary>
		public virtual void OnCellValueChanged(ICell cell) {
			if (this.IsSortingProcess || this.IsReset)
				return;
			CellRange dataRange = GetDataRange();
			if (dataRange == null || !dataRange.ContainsCell(cell.ColumnIndex, cell.RowIndex))
				return;
			OnCellValueChangedCore(cell);
		}
		/// <summary>
		/// Recalculated cells are forwarded even while sorting or reset is set; only the data-row
		/// check applies.
		/// </summary>
		public virtual void OnCellCalculated(ICell cell) {
			CellRange dataRange = GetDataRange();
			if (dataRange == null || !dataRange.ContainsCell(cell.ColumnIndex, cell.RowIndex))
				return;
			OnCellValueChangedCore(cell);
		}
		protected abstract void OnCellValueChangedCore(ICell cell);
		#endregion
		#region InsertRow
		/// <summary>
		/// Runs before the sheet inserts cells. An insertion that pushes the whole bound range
		/// right or down only moves it, through an executed history item; row growth is left to
		/// OnAfterRangeInserting.
		/// </summary>
		public void OnRangeInserting(InsertRangeNotificationContext context) {
			if (ShouldProcessNotification == false)
				return;
			CellRange ßinsertingRange = context.Range;
			ChangesRange change = NeedChangeRange(context.Mode, ßinsertingRange);
			if (change == ChangesRange.Not)
				return;
			if (change == ChangesRange.MoveHorizontally) {
				MoveRange(ßinsertingRange.Width, 0);
				return;
			}
			if (change == ChangesRange.MoveVertically) {
				MoveRange(0, ßinsertingRange.Height);
				return;
			}
		}
		/// <summary>
		/// Runs after the insertion; it handles only the row-growth case. It turns the inserted
		/// block into an in-range start offset and a height.
		/// </summary>
		public void OnAfterRangeInserting(InsertRangeNotificationContext context) {
			if (ShouldProcessNotification == false)
				return;
			CellRange ßinsertingRange = context.Range;
			ChangesRange change = NeedChangeRange(context.Mode, ßinsertingRange);
			if (change == ChangesRange.ChangeRows) {
				// An empty range has no data rows to anchor the block, so the block is widened by
				// one row: downward when it starts at the data top, upward otherwise.
				if (this.IsEmptyRange) {
					ßinsertingRange = TopRowIndex == ßinsertingRange.TopRowIndex ? ßinsertingRange.GetResized(0, 0, 0, 1) : ßinsertingRange.GetResized(0, -1, 0, 0);
				}
				int start = ßinsertingRange.TopRowIndex - TopRowIndex;
				int height = ßinsertingRange.Height;
				// When the data source has no row at that position, the range and row count are
				// still grown so sheet and source stay the same size, and a DataOutOfSync error is
				// raised with the history cleared.
				if (IncludeDataBindingThisRow(FindInDataSourceIndex(start)) == false) {
					ResizeRange(0, 0, 0, height);
					ChangeRowCount(height);
					RaiseDataBindingError(DataBindingErrorType.DataOutOfSync, ßinsertingRange.TopRowIndex, -1);
					this.Worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ClearHistory);
				}
				else {
					OnRowsInsertingFirstTime(start, height);
					// Otherwise the rows are inserted into the data source; a derived class
					// decides whether the insertion gets an undoable history item or the history
					// is cleared.
					if (NeedToCreateInsertedHistoryItem(start))
						this.Worksheet.Workbook.History.Add(new BoundedRangeRowsInsertedHistoryItem(this.Worksheet, this, start, height, false));
					else
						this.Worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ClearHistory);
				}
			}
		}
		protected abstract bool IncludeDataBindingThisRow(int rowIndex);
		protected abstract bool NeedToCreateInsertedHistoryItem(int inRangeRowIndex);
		#endregion
		#region OnInsertRange
		public void OnAfterRangeInserted(CellRangeBase range, RemoveCellMode mode) {
			if (range.RangeType != CellRangeType.UnionRange)
				OnAfterSingleRangeInserted(range as CellRange, mode);
			else {
				foreach (CellRange singleRange in (range as CellUnion).InnerCellRanges)
					OnAfterSingleRangeInserted(singleRange, mode);
			}
		}
		protected abstract void OnAfterSingleRangeInserted(CellRange range, RemoveCellMode mode);
		/// <summary>
		/// Replays a row insertion, from a history item or from the notification path. A special
		/// call with zero count only sets IsSpecialInsertedRemovedHistory. A negative start index
		/// stands for the header row: the header is inserted first, and any remaining rows start at
		/// offset 0.
		/// </summary>
		public void OnRowsInserting(int startIndex, int count, bool isSpecial) {
			if (isSpecial && count == 0) {
				IsSpecialInsertedRemovedHistory = true;
				return;
			}
			if (startIndex < 0) {
				InsertHeader();
				if (count == 0)
					return;
				startIndex = 0;
			}
			if (Options.SkipHiddenRows)
				InsertRowsInReferenceTables(startIndex, count);
			int endIndex = startIndex + count - 1;
			int inDataSourceIndex = FindInDataSourceIndex(startIndex);
			for (int index = startIndex; index <= endIndex; index++) {
				// Hidden inserted rows grow the range and HiddenRowsCount but do not reach the
				// data source. Visible ones are restored at consecutive data indexes.
				if (!IsAbsolutelyEmptyRange)
					ResizeRange(0, 0, 0, 1);
				if (IsRowHidden(index)) {
					HiddenRowsCount++;
					continue;
				}
				RestoreRow(inDataSourceIndex);
				inDataSourceIndex++;
			}
		}
		/// <summary>
		/// Inserts rows that are new to the data source and all visible: the tables get visible
		/// entries, the start offset is converted to a data-source index, and then the range grows
		/// one row per inserted row.
		/// </summary>
		void OnRowsInsertingFirstTime(int startIndex, int count) {
			if (NeedUseReferenceTables)
				InsertUnhiddenRowsInReferenceTables(startIndex, startIndex + count - 1);
			int realIndex = TranslateRealOfDataSourceIndex(startIndex);
			int endIndex = realIndex + count - 1;
			for (int index = realIndex; index <= endIndex; index++) {
				ResizeRange(0, 0, 0, 1);
				InsertRow(index);
			}
		}
		protected abstract void InsertRow(int index);
		protected abstract void RestoreRow(int index);
		/// <summary>
		/// For a non-empty range the header adds a row to the range; an empty range only sets the
		/// flag.
		/// </summary>
		void InsertHeader() {
			if (!IsEmptyRange)
				ResizeRange(0, 0, 0, 1);
			HasHeader = true;
		}
		#endregion
		#region RemoveRow
		/// <summary>
		/// Runs before the sheet removes cells. Removals that lie entirely left of or above the
		/// range move it back, through an executed history item; clearing the header changes
		/// nothing here. Row removal inside the range goes to RemoveRows.
		/// </summary>
		public void OnRangeRemoving(RemoveRangeNotificationContext context) {
			if (ShouldProcessNotification == false || IsAbsolutelyEmptyRange)
				return;
			CellRange removingRange = context.InitialRange;
			ChangesRange change = NeedChangeRange(context.Mode, removingRange);
			if (change == ChangesRange.Not || change == ChangesRange.ClearHeader)
				return;
			if (change == ChangesRange.MoveHorizontally) {
				MoveRange(-removingRange.Width, 0);
				return;
			}
			if (change == ChangesRange.MoveVertically) {
				MoveRange(0, -removingRange.Height);
				return;
			}
			RemoveRows(removingRange);
			// If removal started above the range, the rows removed above it pull the range up.
			// Example: range top 10, removed rows 8..12: after the overlapping rows are handled,
			// the range moves by 8 - 10 = -2.
			if (removingRange.TopRowIndex < Range.TopRowIndex)
				MoveRange(0, removingRange.TopRowIndex - Range.TopRowIndex);
		}
		/// <summary>
		/// Replays a row removal. A negative start index stands for the header. inDataSourceIndex
		/// stays fixed in the loop because each removal at that data index moves the following data
		/// rows down onto it.
		/// </summary>
		public void OnRowsRemoving(int startIndex, int count, bool isSpecial) {
			if (isSpecial) {
				if (count == 0)
					return;
				IsSpecialInsertedRemovedHistory = true;
			}
			if (startIndex < 0) {
				RemoveHeader();
				if (count == 0)
					return;
				startIndex = 0;
			}
			int endIndex = startIndex + count - 1;
			int removedIndexesCount = 0;
			int inDataSourceIndex = FindInDataSourceIndex(startIndex);
			// Every removed row shrinks the range, while hidden rows only lower HiddenRowsCount,
			// since they were never in the data source.
			for (int index = startIndex; index <= endIndex; index++) {
				ResizeRange(0, 0, 0, -1);
				if (!CanRemoveRowFromDataSource(index)) {
					HiddenRowsCount--;
					continue;
				}
				removedIndexesCount++;
				RemoveRowsCore(inDataSourceIndex);
			}
			// Once no hidden row is left, the tables are dropped and translation falls back to the
			// identity; otherwise both tables lose the removed entries.
			if (NeedUseReferenceTables) {
				if (HiddenRowsCount == 0) {
					RemoveReferenceTables();
					return;
				}
				RemoveRowsInReferenceTables(startIndex, count, inDataSourceIndex, removedIndexesCount);
			}
		}
		protected abstract void RemoveRowsCore(int index);
		/// <summary>
		/// Works out which bound rows the removal touches. Removing only the header row, or a block
		/// the data source agrees with, goes through an undoable history item; other blocks are
		/// removed directly with history cleared. When the block includes the header, the header
		/// row is left out of the data-row height.
		/// </summary>
		void RemoveRows(CellRange removingRange) {
			CellRange intersectingRange = removingRange.Intersection(Range);
			int topRowIndex = intersectingRange.TopRowIndex;
			bool withHeader = HasHeader && topRowIndex == Range.TopRowIndex;
			bool deleteHeaderOnly = withHeader && intersectingRange.Height == 1;
			bool intersectionRangeCorrected = false;
			if (!deleteHeaderOnly) {
				CellRange updateRange;
				intersectionRangeCorrected = UpdateIntersectionRange(intersectingRange, out updateRange, withHeader);
				if (updateRange == null)
					return;
				intersectingRange = updateRange;
			}
			int height = withHeader ? intersectingRange.Height - 1 : intersectingRange.Height;
			int startIndex = intersectingRange.TopRowIndex - TopRowIndex;
			// A corrected block has already raised an out-of-sync error, so it is not made
			// undoable; the same holds when the derived class reports unhidden skipped rows in the
			// block.
			if (deleteHeaderOnly || (!intersectionRangeCorrected && NeedToCreateRemovedHistoryItem(intersectingRange) && !ContainsIntersectingRangeUnhiddenSkipRows(intersectingRange))) {
				CreateHistoryItem(new BoundedRangeRowsRemovedHistoryItem(worksheet, this, startIndex, height));
				return;
			}
			worksheet.Workbook.BeginUpdate();
			OnRowsRemoving(startIndex, height, false);
			this.Worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ClearHistory);
			worksheet.Workbook.EndUpdate();
		}
		protected abstract bool NeedToCreateRemovedHistoryItem(CellRange removingRange);
		/// <summary>
		/// Asks the derived class to fit the removed block to what the data source holds. Returns
		/// false when the block needs no change. When the source has no matching rows, the range
		/// and row count shrink by the whole block and updateRange is null, which tells the caller
		/// to stop.
		/// </summary>
		bool UpdateIntersectionRange(CellRange intersectingRange, out CellRange updateRange, bool includeHeader) {
			CellRange correctedCellRange = CorrectRangeForDataBinding(intersectingRange, includeHeader);
			// Cast to object so the comparison tests reference identity: returning the very same
			// instance means no correction.
			if ((object)correctedCellRange == (object)intersectingRange) {
				updateRange = intersectingRange;
				return false;
			}
			int intersectionRangeHeight = intersectingRange.Height;
			if (correctedCellRange == null) {
				worksheet.Workbook.BeginUpdate();
				ResizeRange(0, 0, 0, -intersectionRangeHeight);
				ChangeRowCount(-intersectionRangeHeight);
				updateRange = null;
				RaiseDataBindingError(DataBindingErrorType.DataOutOfSync, intersectingRange.TopRowIndex + (includeHeader ? 1 : 0) , -1);
				this.Worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ClearHistory);
				worksheet.Workbook.EndUpdate();
			}
			else {
				// Example: a 5-row block corrected to 3 rows gives an offset of -2, so the range
				// and row count shrink by 2 before the corrected block is removed.
				int correctedCellRangeOffset = correctedCellRange.Height - intersectionRangeHeight;
				ResizeRange(0, 0, 0, correctedCellRangeOffset);
				ChangeRowCount(correctedCellRangeOffset);
				updateRange = correctedCellRange;
				RaiseDataBindingError(DataBindingErrorType.DataOutOfSync, correctedCellRange.BottomRowIndex + 1, -1);
			}
			return true;
		}
		protected abstract CellRange CorrectRangeForDataBinding(CellRange intersectingRange, bool includeHeader);
		protected abstract void ChangeRowCount(int difference);
		void RemoveHeader() {
			if (!IsEmptyRange)
				ResizeRange(0, 0, 0, -1);
			HasHeader = false;
		}
		/// <summary>
		/// Hidden rows are kept out of data-source removal only when hidden rows are skipped.
		/// </summary>
		bool CanRemoveRowFromDataSource(int realIndex) {
			if (!Options.SkipHiddenRows || !IsRowHidden(realIndex))
				return true;
			return false;
		}
		protected abstract bool CanRemoveLastRow { get; }
		protected abstract void DisposeCore(bool disposeDataSource);
		#endregion
		#region OnRangeMoved
		/// <summary>
		/// Moves the range by resizing all four edges by the same offsets, so its size stays the
		/// same.
		/// </summary>
		public void OnRangeMoved(int columnOffset, int rowOffset) {
			ResizeRange(columnOffset, rowOffset, columnOffset, rowOffset);
		}
		/// <summary>
		/// The move is recorded before it is executed so it can be undone.
		/// </summary>
		void MoveRange(int columnOffset, int rowOffset) {
			CreateHistoryItem(new BoundedRangeMovedHistoryItem(worksheet, this, columnOffset, rowOffset));
		}
		#endregion
		#region OnBeforeCutRangeOperation
		/// <summary>
		/// Reacts only when the cut source contains the whole bound object, the table range if the
		/// binding is to a table. The offset from the object's top-left to its new top-left is
		/// computed and recorded as an executed history item.
		/// </summary>
		public void OnBeforeCutRangeOperation(DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo rangeInfo, Func<CellRangeBase, CellRange, CellRangeBase> getTargetObjectRange) {
			CellRange sourceRange = rangeInfo.SourceRange;
			CellRange objectRange = this.Table != null ? this.Table.Range : this.Range;
			if (!sourceRange.Includes(objectRange))
				return;
			CellRange targetBigRange = rangeInfo.TargetBigRange;
			CellPosition targetPosition = getTargetObjectRange(objectRange, targetBigRange).TopLeft;
			CellPositionOffset offset = objectRange.GetCellPositionOffset(targetPosition);
			savedHistoryItem = new BoundedRangeBeforeCutRangeOperationHistoryItem(this.Worksheet, this, offset.ColumnOffset, offset.RowOffset);
			CreateHistoryItem(savedHistoryItem);
		}
		#endregion
		#region OnAfterCutRangeOperation
		/// <summary>
		/// Creates the closing history item with the offsets saved at the start of the cut; without
		/// a preceding matching cut it does nothing.
		/// </summary>
		public void OnAfterCutRangeOperation(CellRange sourceRange) {
			if (savedHistoryItem != null){
				CreateHistoryItem(new BoundedRangeAfterCutRangeOperationHistoryItem(this.Worksheet, this, savedHistoryItem.ColumnOffset, savedHistoryItem.RowOffset));
				savedHistoryItem = null;
			}
		}
		#endregion
		#region OnRowsVisibilityChanged
		/// <summary>
		/// Dispatches a visibility change in in-range offsets: normal changes remove or restore
		/// data rows, while undo replays rebuild the tables from the sheet's current visibility
		/// first.
		/// </summary>
		public void OnRowsVisibilityChanged(int startIndex, int endIndex, bool hide, bool isUndo) {
			if (!isUndo) {
				if (hide == true) {
					HideRowsInDataSource(startIndex, endIndex);
					return;
				}
				UnhideRowsInDataSource(startIndex, endIndex);
				return;
			}
			if (hide == true) {
				HideRowsInDataSourceAfterUnhide(startIndex, endIndex);
				return;
			}
			UnhideRowsInDataSourceAfterHide(startIndex, endIndex);
		}
		/// <summary>
		/// Sheet-level visibility notification. It is ignored unless hidden rows are skipped or the
		/// rows miss the data rows. The rows are clipped to the data rows and made relative to
		/// TopRowIndex. Example: data rows 10..20, rows 8..12 hidden: offsets 0..2 are recorded.
		/// </summary>
		public void OnRowsVisibilityChanged(int start, int finish, bool hide) {
			if (!SkipHiddenRows)
				return;
			int topRowIndex = TopRowIndex;
			int bottomRowIndex = Range.BottomRowIndex;
			if (finish < topRowIndex || start > bottomRowIndex)
				return;
			start = start < topRowIndex ? 0 : start - topRowIndex;
			finish = finish > bottomRowIndex ? bottomRowIndex - topRowIndex : finish - topRowIndex;
			CreateHistoryItem(new BoundedRangeRowVisibilityChangedHistoryItem(worksheet, this, start, finish, hide));
		}
		/// <summary>
		/// Leading rows that are already hidden are skipped, so the start data index belongs to the
		/// first row that really changes.
		/// </summary>
		void HideRowsInDataSource(int start, int finish) {
			while(start <= finish && IsRowHidden(start))
				start++;
			if (start > finish)
				return;
			int inDataSourceStartIndex = TranslateRealOfDataSourceIndex(start);
			if (!ExistReferenceTables)
				CreateEmptyReferenceTables();
			for (int index = start; index <= finish; index++) {
				if (IsRowHidden(index))
					continue;
				HiddenRowsCount++;
				// Each newly hidden row is removed at the same data index, because the removal
				// moves the next visible row onto it.
				inRangeIndexesTable.RemoveAt(inDataSourceStartIndex);
				RemoveRowsCore(inDataSourceStartIndex);
			}
			SetHiddenRowsInReferenceTables(start, finish);
		}
		/// <summary>
		/// With no tables nothing is hidden, so there is nothing to restore. Leading rows that are
		/// already visible are skipped, and the data index just after the last one is kept as the
		/// insertion point.
		/// </summary>
		void UnhideRowsInDataSource(int start, int finish) {
			if (!ExistReferenceTables)
				return;
			int inDataSourceIndex = -1;
			while (start <= finish && !IsRowHidden(start)) {
				inDataSourceIndex = inDataSourceIndexesTable[start] + 1;
				start++;
			}
			if (start > finish)
				return;
			if (inDataSourceIndex == -1)
				inDataSourceIndex = FindInDataSourceIndex(start);
			int inDataSourceStartIndex = inDataSourceIndex;
			for (int i = start; i <= finish; i++) {
				if (IsRowHidden(i)) {
					HiddenRowsCount--;
					inRangeIndexesTable.Insert(inDataSourceStartIndex, i);
					RestoreRow(inDataSourceStartIndex);
				}
				// The index advances for every row in the block, visible or restored, so restored
				// rows take positions in sheet order.
				inDataSourceStartIndex++;
			}
			// When the last hidden row comes back, the tables are dropped instead of patched.
			if (HiddenRowsCount == 0) {
				RemoveReferenceTables();
				return;
			}
			SetUnhiddenRowsInReferenceTables(start, finish, inDataSourceIndex);
		}
		/// <summary>
		/// Undo of an unhide: the tables are updated from the sheet first, so IsRowHidden reflects
		/// the hidden rows; then each of those rows leaves the data source at the running index.
		/// </summary>
		void HideRowsInDataSourceAfterUnhide(int inRangeStartIndex, int inRangeFinishIndex) {
			int inDataSourceIndex = FindInDataSourceIndex(inRangeStartIndex);
			SetHiddenRowsInReferenceTableAfterUnhide(inRangeStartIndex, inRangeFinishIndex, inDataSourceIndex);
			for (int row = inRangeStartIndex; row <= inRangeFinishIndex; row++) {
				if (IsRowHidden(row) == false)
					inDataSourceIndex++;
				else {
					HiddenRowsCount++;
					inRangeIndexesTable.RemoveAt(inDataSourceIndex);
					RemoveRowsCore(inDataSourceIndex);
				}
			}
		}
		/// <summary>
		/// Undo of a hide: visible rows are given data indexes in the tables first, then
		/// re-inserted into the range table and the data source in order; the tables are dropped
		/// once nothing stays hidden.
		/// </summary>
		void UnhideRowsInDataSourceAfterHide(int inRangeStartIndex, int inRangeFinishIndex) {
			int inDataSourceIndex = FindInDataSourceIndex(inRangeStartIndex);
			SetUnhiddenRowsInReferenceTableAfterHide(inRangeStartIndex, inRangeFinishIndex, inDataSourceIndex);
			for (int row = inRangeStartIndex; row <= inRangeFinishIndex; row++) {
				if (IsRowHidden(row) == false) {
					HiddenRowsCount--;
					inRangeIndexesTable.Insert(inDataSourceIndex, row);
					RestoreRow(inDataSourceIndex);
					inDataSourceIndex++;
				}
			}
			if (HiddenRowsCount == 0)
				RemoveReferenceTables();
		}
		#endregion
		#region OnCalculationComplited
		public void OnCalculationCompleted() {
			if (this.IsSortingProcess || this.IsReset)
				return;
			CalculationCompletedCore();
		}
		protected abstract void CalculationCompletedCore();
		#endregion
		#region CanChange
		/// <summary>
		/// Checks run from general to specific: edits outside the data rows, or made while sorting
		/// or reset, are allowed; then editing must be enabled, formula cells are protected when
		/// PreserveFormulas is set (cells showing an error are exempt), and finally the property
		/// behind the column must be writable.
		/// </summary>
		public virtual IModelErrorInfo CanCellValueChange(ICell cell) {
			if (IsReset || this.IsSortingProcess)
				return null;
			CellRange dataRange = GetDataRange();
			if (dataRange == null || !dataRange.ContainsCell(cell.ColumnIndex, cell.RowIndex))
				return null;
			if (AllowEdit == false)
				return new DataBindingErrorInfo(ModelErrorType.BindedDataSourceDoesNotAllowEditing);
			if (PreserveFormulas && cell.HasFormula && !cell.HasError)
				return new DataBindingErrorInfo(ModelErrorType.CannotBeModifiedCellsWithFormulasInBindingRange);
			if (CanPropertyChange(cell.ColumnIndex - Range.LeftColumnIndex) == false)
				return new DataBindingErrorInfo(ModelErrorType.BindedDataSourcePropertyIsReadonly);
			return null;
		}
		protected abstract bool CanPropertyChange(int columnIndex);
		/// <summary>
		/// Positions that are not cell ranges are turned into a range on this worksheet so both
		/// overloads share one check.
		/// </summary>
		public IModelErrorInfo CanRangeChange(ISheetPosition sheetPosition) {
			if (IsReset)
				return null;
			CellRange variableRange = sheetPosition as CellRange;
			if (variableRange == null) {
				CellPosition leftTop = new CellPosition(sheetPosition.LeftColumnIndex, sheetPosition.TopRowIndex);
				CellPosition rigthDown = new CellPosition(sheetPosition.RightColumnIndex, sheetPosition.BottomRowIndex);
				variableRange = new CellRange(worksheet, leftTop, rigthDown);
			}
			return CanRangeChange(variableRange);
		}
		/// <summary>
		/// Only the part of the change that overlaps the data rows is checked; no overlap, or an
		/// empty range, means no objection.
		/// </summary>
		public IModelErrorInfo CanRangeChange(CellRange variableRange) {
			if (IsReset)
				return null;
			CellRange dataRange = GetDataRange();
			if (dataRange == null)
				return null;
			CellRange ßresultRange = dataRange.Intersection(variableRange);
			if (ßresultRange == null)
				return null;
			if (AllowEdit == false)
				return new DataBindingErrorInfo(ModelErrorType.BindedDataSourceDoesNotAllowEditing);
			if (PreserveFormulas && HasRangeFormulas(ßresultRange))
				return new DataBindingErrorInfo(ModelErrorType.CannotBeModifiedCellsWithFormulasInBindingRange);
			if (CanPropertiesChange(ßresultRange) == false)
				return new DataBindingErrorInfo(ModelErrorType.BindedDataSourcePropertyIsReadonly);
			return null;
		}
		protected abstract bool CanPropertiesChange(CellRange intersectedRange);
		/// <summary>
		/// Moving the whole bound range is allowed within one sheet and refused across sheets; any
		/// other change to the source follows the normal edit rules.
		/// </summary>
		public IModelErrorInfo CanSourceRangeChange(CellRange sourceRange, bool isEqualWorksheets) {
			if (IsMovedBoundedRange(sourceRange)) {
				if (isEqualWorksheets)
					return null;
				return new DataBindingErrorInfo(ModelErrorType.CannotMoveBindingRangeToOtherSheet);
			}
			return CanRangeChange(sourceRange);
		}
		/// <summary>
		/// When a cut moves the whole bound range, its target is not checked; otherwise the target
		/// follows the normal edit rules.
		/// </summary>
		public IModelErrorInfo CanTargetRangeChange(CellRange targetRange, CellRange sourceRange) {
			if (this.Worksheet.Workbook.CopiedRangeProvider.IsCut && IsMovedBoundedRange(sourceRange))
				return null;
			return CanRangeChange(targetRange);
		}
		protected virtual bool IsMovedBoundedRange(CellRange sourceRange) {
			return sourceRange.Includes(Range);
		}
		public IModelErrorInfo CanRangeInsert(CellRangeBase insertingRange, InsertCellMode mode) {
			if (IsReset)
				return null;
			if (insertingRange.RangeType != CellRangeType.UnionRange)
				return CanSingleRangeInsert(insertingRange as CellRange, mode);
			foreach (CellRange singleRange in (insertingRange as CellUnion).InnerCellRanges) {
				IModelErrorInfo info = CanSingleRangeInsert(singleRange, mode);
				if (info != null)
					return info;
			}
			return null;
		}
		/// <summary>
		/// Column changes and partial shifts are always refused; row insertion needs AllowNew and
		/// the derived class's consent for that sheet row.
		/// </summary>
		public IModelErrorInfo CanSingleRangeInsert(CellRange insertingRange, InsertCellMode mode) {
			ChangesRange change = NeedChangeRange(mode, insertingRange);
			if (change == ChangesRange.Not)
				return null;
			if (change == ChangesRange.ChangeColumns)
				return new DataBindingErrorInfo(ModelErrorType.CannotAddOrRemoveColumnsFromBindingRange);
			if (change == ChangesRange.Shift)
				return new DataBindingErrorInfo(ModelErrorType.ShiftCellsInBindingRangeIsNotAllowed);
			if (change == ChangesRange.ChangeRows) {
				if (!AllowNew || !CanRowsInsert(insertingRange.TopRowIndex))
					return new DataBindingErrorInfo(ModelErrorType.UnableToInsertRowsIntoBindingRange);
			}
			return null;
		}
		protected abstract bool CanRowsInsert(int inSheetRowIndex);
		public IModelErrorInfo CanRangeRemove(CellRangeBase removingRange, RemoveCellMode mode) {
			if (IsReset || IsAbsolutelyEmptyRange)
				return null;
			if (removingRange.RangeType != CellRangeType.UnionRange)
				return CanSingleRangeRemove(removingRange as CellRange, mode);
			foreach (CellRange singleRange in (removingRange as CellUnion).InnerCellRanges) {
				IModelErrorInfo info = CanSingleRangeRemove(singleRange, mode);
				if (info != null)
					return info;
			}
			return null;
		}
		/// <summary>
		/// Column changes and partial shifts are refused. Clearing the header fails only when the
		/// range has no data rows and its last row may not go.
		/// </summary>
		public IModelErrorInfo CanSingleRangeRemove(CellRange removingRange, RemoveCellMode mode) {
			ChangesRange change = NeedChangeRange(mode, removingRange);
			if (change == ChangesRange.Not)
				return null;
			if (change == ChangesRange.ChangeColumns)
				return new DataBindingErrorInfo(ModelErrorType.CannotAddOrRemoveColumnsFromBindingRange);
			if (change == ChangesRange.Shift)
				return new DataBindingErrorInfo(ModelErrorType.ShiftCellsInBindingRangeIsNotAllowed);
			if (change == ChangesRange.ClearHeader) {
				if (IsEmptyRange && !CanRemoveLastRow)
					return new DataBindingErrorInfo(ModelErrorType.CannotRemoveAllRowsFromBindingRange);
				return null;
			}
			if (change == ChangesRange.ChangeRows) {
				CellRange intersectingRange = removingRange.Intersection(Range);
				// Deleting just the header row is allowed unless it would leave no rows and the
				// last row must stay.
				if (HasHeader && removingRange.TopRowIndex == Range.TopRowIndex && removingRange.Height == 1) {
					if (!CanRemoveLastRow && Range.Height - intersectingRange.Height <= 0)
						return new DataBindingErrorInfo(ModelErrorType.CannotRemoveAllRowsFromBindingRange);
					return null;
				}
				// AllowRemove is enforced only while notifications are on; TryRemoveRowAt turns
				// them off for removals requested by the data source.
				if (AllowRemove == false && ShouldProcessNotification == true)
					return new DataBindingErrorInfo(ModelErrorType.UnableToRemoveRowsFromBindingRange);
				if (!CanRemoveLastRow && Range.Height - intersectingRange.Height <= 0)
					return new DataBindingErrorInfo(ModelErrorType.CannotRemoveAllRowsFromBindingRange);
			}
			return null;
		}
		protected abstract bool ContainsIntersectingRangeUnhiddenSkipRows(CellRange intersectingRange);
		/// <summary>
		/// A table may wrap the bound range only if it covers all its columns and the same rows.
		/// Example: bound rows 5..9 without a header need a table with headers to span rows 4..9,
		/// so row 4 becomes the header row; an empty range with a header may also end one row
		/// lower.
		/// </summary>
		public virtual IModelErrorInfo CanTableInsert(CellRange tableRange, bool tableHasHeaders) {
			if (tableHasHeaders == false && HasHeader)
				return new DataBindingErrorInfo(ModelErrorType.TableMustHaveHeader);
			if (tableRange.LeftColumnIndex > Range.LeftColumnIndex || tableRange.RightColumnIndex < Range.RightColumnIndex)
				return new DataBindingErrorInfo(ModelErrorType.NumberColumnsInTableIsLessThanInDataSource);
			if (tableHasHeaders == true && HasHeader == false && tableRange.TopRowIndex == Range.TopRowIndex)
				return new DataBindingErrorInfo(ModelErrorType.TableRangeDoesNotIncludeHeaderRow);
			int dataSourceTableTopRowIndex = (tableHasHeaders == true && HasHeader == false) ? Range.TopRowIndex - 1 : Range.TopRowIndex;
			bool isEmptyRangeCase = this.IsEmptyRange & tableHasHeaders & HasHeader;
			if ((tableRange.TopRowIndex == dataSourceTableTopRowIndex) && 
				((tableRange.BottomRowIndex == Range.BottomRowIndex) || 
					(isEmptyRangeCase && tableRange.BottomRowIndex == Range.BottomRowIndex + 1)))
					return null;
			return new DataBindingErrorInfo(ModelErrorType.NumberRowsInTableAndDataSourceDoNotMatch);			
		}
		void IBoundedRange.Reset(bool value) {
			IsReset = value;
		}
		#endregion
		#region Sort/ApplyAutofiter
		/// <summary>
		/// Sorting that misses the range, or touches only the header row, is allowed; any other
		/// sort is judged by the derived class, which is told whether the sort range matches the
		/// bound range.
		/// </summary>
		public IModelErrorInfo CanSortRange(CellRange sortRange) {
			if (IsAbsolutelyEmptyRange || !Range.Intersects(sortRange))
				return null;
			if (HasHeader && sortRange.Height == 1 && sortRange.TopRowIndex == Range.TopRowIndex)
				return null;
			bool isEquals = CheckEqualsRanges(sortRange);
			return CanSortRangeCore(sortRange, isEquals);
		}
		protected abstract IModelErrorInfo CanSortRangeCore(CellRange range, bool isEquals);
		public IModelErrorInfo CanApplyAutoFilterToggle(CellRangeBase range) {
			if (range.RangeType != CellRangeType.UnionRange)
				return CanApplyAutoFilter(range as CellRange);
			foreach (CellRange singleRange in (range as CellUnion).InnerCellRanges) {
				IModelErrorInfo info = CanApplyAutoFilter(singleRange);
				if (info != null)
					return info;
			}
			return null;
		}
		public IModelErrorInfo CanApplyAutoFilter(CellRange range) {
			if (range == null)
				return null;
			CellRange intersectedRange = Range.Intersection(range);
			if (intersectedRange == null)
				return null;
			return CanApplyAutoFilterCore(range);
		}
		protected abstract IModelErrorInfo CanApplyAutoFilterCore(CellRange range);
		public bool ApplySort(SortState sortState) {
			if (IsEmptyRange)
				return false;
			CellRange sortRange = sortState.SortRange;
			if (!CheckEqualsRanges(sortRange))
				return false;
			return ApplySortCore(sortState);
		}
		public bool ApplySort(CellRange sortRange, IList<ModelSortField> sortFields) {
			if (IsEmptyRange)
				return false;
			if (!CheckEqualsRanges(sortRange))
				return false;
			return ApplySortCore(sortFields);
		}
		/// <summary>
		/// The sort range matches when it equals the range, or when it is the range without its top
		/// row. Example: range A1:C10 accepts A1:C10 or A2:C10. The header row alone never matches.
		/// </summary>
		protected bool CheckEqualsRanges(CellRange sortRange) {
			if (HasHeader && sortRange.Height == 1 && sortRange.TopRowIndex == Range.TopRowIndex)
				return false;
			if (sortRange.EqualsPosition(Range))
				return true;
			if (sortRange.BottomRight.EqualsPosition(Range.BottomRight) && sortRange.LeftColumnIndex == Range.LeftColumnIndex && sortRange.TopRowIndex == Range.TopRowIndex + 1)
				return true;
			return false;
		}
		protected abstract bool ApplySortCore(IList<ModelSortField> sortFields);
		#endregion
		#region IsIntersected
		public bool IntersectRange(CellRangeBase externalRange) {
			return Range.Intersects(externalRange);
		}
		/// <summary>
		/// IsEmptyRange is tested first, so the null data range of an empty range is never
		/// dereferenced.
		/// </summary>
		public bool HasDataInRow(int rowIndex) {
			CellRange dataRange = GetDataRange();
			if (!IsEmptyRange && dataRange.TopRowIndex <= rowIndex && rowIndex <= dataRange.BottomRowIndex)
				return true;
			return false;
		}
		#endregion
		#region NeedChangeRange
		/// <summary>
		/// Classifies an insertion against the range. Shifting down: blocks below or beside the
		/// range need nothing; blocks covering only some of its columns are a refused Shift; blocks
		/// at or above the top move it; blocks inside add rows. Shifting right works the same way
		/// with columns. An absolutely empty range never changes.
		/// </summary>
		protected virtual ChangesRange NeedChangeRange(InsertCellMode cellMode, CellRange insertingRange) {
			if (IsAbsolutelyEmptyRange)
				return ChangesRange.Not;
			if (cellMode == InsertCellMode.ShiftCellsRight) {
				if (insertingRange.LeftColumnIndex > Range.RightColumnIndex || insertingRange.BottomRowIndex < Range.TopRowIndex || insertingRange.TopRowIndex > Range.BottomRowIndex)
					return ChangesRange.Not;
				if (insertingRange.TopRowIndex > Range.TopRowIndex || insertingRange.BottomRowIndex < Range.BottomRowIndex)
					return ChangesRange.Shift;
				if (insertingRange.LeftColumnIndex <= Range.LeftColumnIndex)
					return ChangesRange.MoveHorizontally;
				return ChangesRange.ChangeColumns;
			}
			if (cellMode == InsertCellMode.ShiftCellsDown) {
				if (insertingRange.TopRowIndex > Range.BottomRowIndex || insertingRange.RightColumnIndex < Range.LeftColumnIndex || insertingRange.LeftColumnIndex > Range.RightColumnIndex)
					return ChangesRange.Not;
				if (insertingRange.LeftColumnIndex > Range.LeftColumnIndex || insertingRange.RightColumnIndex < Range.RightColumnIndex)
					return ChangesRange.Shift;
				if (insertingRange.TopRowIndex <= Range.TopRowIndex)
					return ChangesRange.MoveVertically;
				return ChangesRange.ChangeRows;
			}
			return ChangesRange.Not;
		}
		/// <summary>
		/// Removal counterpart: removal entirely left of or above the range moves it, overlapping
		/// removal over every column changes rows, and partial overlap is a Shift. A plain clear
		/// that covers the header row counts as clearing the header.
		/// </summary>
		protected ChangesRange NeedChangeRange(RemoveCellMode cellMode, CellRange removingRange) {
			if (cellMode == RemoveCellMode.ShiftCellsLeft) {
				if (removingRange.LeftColumnIndex > Range.RightColumnIndex || removingRange.BottomRowIndex < Range.TopRowIndex || removingRange.TopRowIndex > Range.BottomRowIndex)
					return ChangesRange.Not;
				if (removingRange.TopRowIndex > Range.TopRowIndex || removingRange.BottomRowIndex < Range.BottomRowIndex)
					return ChangesRange.Shift;
				if (removingRange.RightColumnIndex < Range.LeftColumnIndex)
					return ChangesRange.MoveHorizontally;
				return ChangesRange.ChangeColumns;
			}
			if (cellMode == RemoveCellMode.ShiftCellsUp) {
				if (removingRange.TopRowIndex > Range.BottomRowIndex || removingRange.RightColumnIndex < Range.LeftColumnIndex || removingRange.LeftColumnIndex > Range.RightColumnIndex)
					return ChangesRange.Not;
				if (removingRange.LeftColumnIndex > Range.LeftColumnIndex || removingRange.RightColumnIndex < Range.RightColumnIndex)
					return ChangesRange.Shift;
				if (removingRange.BottomRowIndex < Range.TopRowIndex)
					return ChangesRange.MoveVertically;
				return ChangesRange.ChangeRows;
			}
			if (cellMode == RemoveCellMode.Default && removingRange.Includes(GetHeaderRange()))
				return ChangesRange.ClearHeader;
			return ChangesRange.Not;
		}
		#endregion
		#region Utils
		/// <summary>
		/// The range never shrinks below one row: when it is one row high, any resize that lowers
		/// the height is ignored. Moves, with equal top and bottom offsets, still apply.
		/// </summary>
		protected void ResizeRange(int leftOffset, int topOffset, int rightOffset, int bottomOffset) {
			if (Range.Height == 1 && bottomOffset - topOffset < 0)
				return;
			Range = Range.GetResized(leftOffset, topOffset, rightOffset, bottomOffset);
		}
		/// <summary>
		/// Data rows only: null when there are none, and the header row is dropped when present.
		/// </summary>
		protected virtual CellRange GetDataRange() {
			if (IsEmptyRange)
				return null;
			if (HasHeader == false)
				return Range;
			return Range.GetResized(0, 1, 0, 0);
		}
		CellRangeBase GetHeaderRange() {
			if (HasHeader == false)
				return null;
			return new CellRange(this.Worksheet, Range.TopLeft, Range.TopRight);
		}
		protected bool HasRangeFormulas(CellRange range) {
			foreach (ICellBase currentCell in range.GetExistingCellsEnumerable()) {
				ICell cell = currentCell as ICell;
				if (cell != null && cell.HasFormula)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Throws when the range about to be bound overlaps a range already bound on this
		/// worksheet.
		/// </summary>
		protected void CheckAnotherDataBinding() {
			BoundedRangesCollection boundedRanges = this.Worksheet.BoundedRanges;
			if (boundedRanges.Count > 0) {
				CellRange preliminaryRange = GetPreliminaryRange();
				if (boundedRanges.IntersectRange(preliminaryRange))
					throw new InvalidOperationException("Cannot use the specified range for data binding. This range contains cells that are already associated with a data source.");
			}
		}
		protected abstract CellRange GetPreliminaryRange();
		/// <summary>
		/// The item is added to the history before it is executed, so the change it makes can be
		/// undone.
		/// </summary>
		void CreateHistoryItem(SpreadsheetHistoryItem historyItem) {
			worksheet.Workbook.History.Add(historyItem);
			historyItem.Execute();
		}
		#endregion
		#region IDisposable
		bool disposed;
		public void Dispose() {
			Dispose(true);
		}
		public void Invalidate() {
			Dispose(false);
		}
		/// <summary>
		/// Runs once; later calls return at once. Dispose also disposes the data source, while
		/// Invalidate keeps it. The tables and range are released, and the history is cleared
		/// because undo items may refer to this range.
		/// </summary>
		public void Dispose(bool disposeDataSource) {
			if (disposed)
				return;
			worksheet.Workbook.BeginUpdate();
			DisposeCore(disposeDataSource);
			RemoveReferenceTables();
			RemoveColumnReferenceTables();
			range = null;
			disposed = true;
			worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ClearHistory);
			worksheet.Workbook.EndUpdate();
		}
		#endregion
	}
	#endregion
}
