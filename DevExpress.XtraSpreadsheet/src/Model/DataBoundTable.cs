/*
 * Keeps a worksheet table in step with a range that is filled from an external data source. The
 * constructors either create a new table over the bound range's top row (SetTable) or adopt an
 * existing table. They then listen to the table's header-row and totals-row toggles, so the bound
 * range moves by a row when these change. Whenever the base class resizes the bound range,
 * UpdateTableRange stretches the table to match, with its own handlers detached during the change.
 * The first value typed into an empty bound range inserts a data-source row, and a data reset
 * removes the totals row and puts it back, swapping its formats through formatIndexes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Office.History;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;
using DevExpress.XtraSpreadsheet.Model.History;
using ModelInsertRowRange = DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext;

namespace DevExpress.XtraSpreadsheet.Model {
	public class DataBoundTable : BoundedRangeReceiver {
		Table table;
		bool hasTotalsRow;
		/// <summary>
		/// Per-column format indexes that ChangeFormats swaps with the totals-row cells; null until
		/// the first swap, and cleared when the totals row is turned off.
		/// </summary>
		short[] formatIndexes;
		public DataBoundTable(Worksheet worksheet, object dataSource, int topRow, int leftColumn, PropertyDescriptorCollection properties, IErrorHandler errorHandler, ExternalDataSourceOptions options, IVariantValueConverter converter)
			: base(worksheet, dataSource, topRow, leftColumn, properties, errorHandler, options, converter) {
			SetTable(Range);
		}
		public DataBoundTable(Worksheet worksheet, object dataSource, CellRange range, PropertyDescriptorCollection properties, IErrorHandler errorHandler, ExternalDataSourceOptions options, IVariantValueConverter converter)
			: base(worksheet, dataSource, range, properties, errorHandler, options, converter) {
			SetTable(range);
		}
		public DataBoundTable(BoundedRangeReceiver boundedRange, Table table)
			: base(boundedRange) {
			this.table = table;
			// From here on the flag is flipped on each HasTotalsRowChanged event rather than read
			// again from the table.
			this.hasTotalsRow = table.HasTotalsRow;
			// An adopted table has a header row, so a bound range without one is extended up to
			// the table's top row.
			if (!HasHeader)
				SetRangeHeader();
			SubscribeTableEvents();
		}
		public override Table Table { get { return table; } }
		void SetTable(CellRange range) {
			string tableName = string.Empty;
			ITypedList typedList = DataSource as ITypedList;
			if (typedList != null)
				tableName = typedList.GetListName(null);
			CellRangeBase currentSelection = Worksheet.Selection.AsRange();
			Worksheet.Workbook.BeginUpdate();
			try {
				InsertTableCommand cmd = new InsertTableWithDefaultStyleCommand(ErrorHandler, Worksheet, tableName, true, true);
				// The table is created over only the top row: resizing the bottom by -Height+1
				// turns a 5-row range into a 1-row range, and UpdateTableRange later stretches it
				// over the data.
				cmd.Range = range.GetResized(0, 0, 0, -range.Height + 1);
				cmd.Validate();
				// The SetHeader override here is empty, so the base version is called by name;
				// without a header the flag is only set, because the new table's header takes the
				// top row.
				if (HasHeader)
					base.SetHeader(range.TopRowIndex, range.LeftColumnIndex);
				else
					HasHeader = true;
				cmd.ExecuteCore();
				table = cmd.Result as Table;
				SubscribeTableEvents();
			} catch {
				Dispose();
				throw;
			} finally {
				Worksheet.Workbook.EndUpdate();
				Worksheet.Selection.SetSelection(currentSelection);
			}
		}
		void SetRangeHeader() {
			HasHeader = true;
			IsReset = false;
			CellRange tableRange = Table.Range;
			// With no data rows only the header row remains, so the range collapses onto the
			// table's top row.
			int bottom = IsEmptyRange ? tableRange.TopRowIndex : tableRange.BottomRowIndex;
			Range = new CellRange(
				Worksheet,
				new CellPosition(Range.LeftColumnIndex, tableRange.TopRowIndex),
				new CellPosition(Range.RightColumnIndex, bottom));
		}
		void SubscribeTableEvents() {
			table.HasHeadersRowChanged += OnHasHeadersRowChanged;
			table.HasTotalsRowChanged += OnHasTotalsRowChanged;
		}
		void UnsubscribeTableEvents() {
			// table is null after DisposeTable, and also when SetTable fails before the command
			// returns a result.
			if (table == null)
				return;
			table.HasHeadersRowChanged -= OnHasHeadersRowChanged;
			table.HasTotalsRowChanged -= OnHasTotalsRowChanged;
		}
		protected virtual void OnHasHeadersRowChanged(object sender, EventArgs e) {
			if (HasHeader)
				RemoveHeader();
			else InsertHeader();
		}
		protected virtual void OnHasTotalsRowChanged(object sender, EventArgs e) {
			hasTotalsRow = !hasTotalsRow;
			if (!hasTotalsRow)
				formatIndexes = null;
		}
		protected override void UpdateRange(int count) {
			base.UpdateRange(count);
			UpdateTableRange();
		}
		#region insert rows
		public override bool TryInsertRow(int index) {
			if (!IsEmptyRange) {
				if (!base.TryInsertRow(index))
					return false;
				// Only an insert at index RowCount extends the table by one row, and not when the
				// table has a totals row.
				if (index == RowCount)
					AddNewRowTable();
			}
			return true;
		}
		void AddNewRowTable() {
			if (!table.HasTotalsRow)
				table.Range = table.Range.GetResized(0, 0, 0, 1);
		}
		#endregion
		protected override void RestoreRange() {
			// An empty range with a header holds just the header row; one row is added so a blank
			// data row stays below it.
			if (IsEmptyRange && HasHeader && Range.Height == 1)
				ResizeRange(0, 0, 0, 1);
		}
		void UpdateTableRange() {
			// Handlers are detached while the table is resized, so header or totals notifications
			// raised by the resize don't reach this receiver; the finally block reattaches them.
			UnsubscribeTableEvents();
			try {
				// Example: an empty range with its header on row 4 gives 5, keeping one blank data
				// row; if the table's data ends at row 7, the table is resized by 5 - 7 = -2.
				int bottomOfDataSource = Range.BottomRowIndex + (IsEmptyRange && HasHeader ? 1 : 0);
				int bottomOfTable = table.GetDataRange().BottomRowIndex;
				table.Range = table.Range.GetResized(0, 0, 0, bottomOfDataSource - bottomOfTable);
				if (bottomOfTable <= bottomOfDataSource && !IsEmptyRange)
					table.UpdateColumnFormulas();
			} finally {
				SubscribeTableEvents();
			}
		}
		protected override void OnAfterSingleRangeInserted(CellRange range, RemoveCellMode mode) {
			ChangesRange action = NeedChangeRange(mode, range);
			CellRange intersectDataSource = range.Intersection(Range);
			if (action == ChangesRange.ChangeRows && intersectDataSource.TopRowIndex == TopRowIndex)
				SetDataSourceRowValues(0);
		}
		/// <summary>
		/// Left empty because the table's own header row takes the top row; SetTable calls the base
		/// version directly.
		/// </summary>
		protected override void SetHeader(int topRow, int leftColumn) {
		} 
		#region EventHandlers
		protected override void OnCellValueChangedCore(ICell cell) {
			if (!ShouldCellValueChangedNotification)
				return;
			// In an empty range, the first non-empty value typed into the blank row creates a
			// data-source row, if adding is allowed there.
			if (IsEmptyRange) {
				if (IsSpecialInsertedRemovedHistory) {
					IsSpecialInsertedRemovedHistory = false;
					return;
				}
				if (cell.Value.IsEmpty)
					return;
				if (!AllowNew || !CanRowsInsert(cell.RowIndex))
					return;
				InsertRowCore(0, false);
				SetBoundedRangeRowValuesWithout(cell, 0);
				base.OnCellValueChangedCore(cell);
				// The row insert is bracketed in history by two
				// BoundedRangeRowsInsertedHistoryItem entries, one put first in the open
				// transaction and one added last; they differ only in the fourth argument (0, then
				// 1).
				IList<HistoryItem> items = Worksheet.Workbook.History.Transaction.Items;
				items.Insert(0, new BoundedRangeRowsInsertedHistoryItem(Worksheet, this, 0, 0, true));
				Worksheet.Workbook.History.Add(new BoundedRangeRowsInsertedHistoryItem(Worksheet, this, 0, 1, true));
				table.UpdateColumnFormulas();
				if (table.HasTotalsRow)
					table.UpdateTotalsRow();
				return;
			}
			base.OnCellValueChangedCore(cell);
		}
		protected override void OnDataChangedReset() {
			// The caller's IsReset value is saved here and restored in the finally block.
			bool isReset = IsReset; 
			IsReset = true;
			bool isRowsCountChanged = this.RowCount != DataSourceAsBindingList.Count;
			Worksheet.Workbook.BeginUpdate();
			try {
				// Only when the row count changes is the totals row taken off before the base
				// reset and put back after, so it lands below the new last row; otherwise only its
				// values are recalculated.
				if (hasTotalsRow & isRowsCountChanged) {
					CellRange totalsRowRange = table.TryGetTotalsRowRange();
					SimpleChangeHasTotalsRow(false);
					ChangeFormats(totalsRowRange, true);
				}
				base.OnDataChangedReset();
				if (hasTotalsRow) {
					if (isRowsCountChanged) {
						SimpleChangeHasTotalsRow(true);
						ChangeFormats(table.TryGetTotalsRowRange(), false);
					} else
						table.UpdateTotalsRow();
				}
			} finally {
				Worksheet.Workbook.EndUpdate();
				IsReset = isReset;
			}
		}
		protected override void ClearCellContents(int top, int bottom) {
			this.Worksheet.ClearContents(new CellRange(Worksheet, new CellPosition(this.Table.Range.LeftColumnIndex, top), new CellPosition(this.Table.Range.RightColumnIndex, bottom)), ErrorHandler);
		}
		/// <summary>
		/// Each cell's format index is swapped with the stored one at the same column offset. With
		/// clearContent true the cell is cleared; with false it is refilled by the matching table
		/// column. Two calls move the old totals formats onto the new totals row.
		/// </summary>
		void ChangeFormats(CellRange range, bool clearContent) {
			if (formatIndexes == null)
				formatIndexes = new short[range.Width];
			int firstCellIndex = range.LeftColumnIndex;
			int i = 0;
			foreach (ICell cell in range.GetAllCellsEnumerable()) {
				short tempIndex = cell.FormatIndex;
				cell.SetCellFormatIndex(formatIndexes[i]);
				formatIndexes[i] = tempIndex;
				if (clearContent)
					cell.ClearContent();
				else
					table.Columns[cell.ColumnIndex - firstCellIndex].SetTotalsCellValue(cell);
				i++;
			}
		}
		/// <summary>
		/// The handler is detached so the change doesn't flip hasTotalsRow or drop formatIndexes,
		/// and the table is resized by one row to match.
		/// </summary>
		void SimpleChangeHasTotalsRow(bool hasTotalsRow) {
			table.HasTotalsRowChanged -= OnHasTotalsRowChanged;
			table.SetHasTotalsRowCore(hasTotalsRow);
			table.Range = table.Range.GetResized(0, 0, 0, hasTotalsRow ? 1 : -1);
			table.HasTotalsRowChanged += OnHasTotalsRowChanged;
		}
		#endregion
		#region GetRanges
		protected override CellRange GetDataRange() {
			if (IsEmptyRange) {
				if (!HasHeader)
					return Range;
				// With a header and no data, the data range is the single row below the header,
				// shifted down one at top and bottom.
				return Range.GetResized(0, 1, 0, 1);
			}
			return base.GetDataRange();
		}
		/// <summary>
		/// Example for a table at B2:D10 when cells shift down: inserting B5:D5 gives ChangeRows,
		/// C5:C5 gives Shift, B1:D1 gives MoveVertically and B12:D12 gives Not.
		/// </summary>
		protected override ChangesRange NeedChangeRange(InsertCellMode cellMode, CellRange insertingRange) {
			if (cellMode == InsertCellMode.ShiftCellsDown) {
				CellRange tableRange = Table.Range;
				if (insertingRange.TopRowIndex > tableRange.BottomRowIndex ||
					insertingRange.RightColumnIndex < tableRange.LeftColumnIndex ||
					insertingRange.LeftColumnIndex > tableRange.RightColumnIndex)
					return ChangesRange.Not;
				if (insertingRange.LeftColumnIndex > tableRange.LeftColumnIndex ||
					insertingRange.RightColumnIndex < tableRange.RightColumnIndex)
					return ChangesRange.Shift;
				if (insertingRange.TopRowIndex <= tableRange.TopRowIndex)
					return ChangesRange.MoveVertically;
				return ChangesRange.ChangeRows;
			}
			return base.NeedChangeRange(cellMode, insertingRange);
		}
		protected override bool IsMovedBoundedRange(CellRange sourceRange) {
			return sourceRange.Includes(Table.Range);
		}
		protected override bool CanRowsInsert(int inSheetRowIndex) {
			// An empty binding list accepts an insert anywhere, and a non-empty one accepts an
			// append at index Count.
			if (IsEmptyRange && IsBindingList)
				return true;
			int inDataRowIndex = FindInDataSourceIndex(inSheetRowIndex - TopRowIndex);
			if (IsBindingList && DataSourceAsBindingList.Count == inDataRowIndex)
				return true;
			return base.CanRowsInsert(inSheetRowIndex);
		}
		protected override bool NeedToCreateRemovedHistoryItemCore(CellRange removingRange) {
			// A removal that covers the whole data range creates no history item here.
			if (removingRange.Includes(GetDataRange()))
				return false;
			return base.NeedToCreateRemovedHistoryItemCore(removingRange);
		}
		#endregion
		void InsertHeader() {
			// An empty range moves its top and bottom up together, so it stays one row high.
			if (IsEmptyRange)
				ResizeRange(0, -1, 0, -1);
			else ResizeRange(0, -1, 0, 0);
			HasHeader = true;
		}
		void RemoveHeader() {
			// Moves the range's top down one row; an empty range also moves its bottom so it stays
			// one row high.
			if (IsEmptyRange)
				ResizeRange(0, 1, 0, 1);
			else ResizeRange(0, 1, 0, 0);
			HasHeader = false;
		}
		#region Dispose
		protected override void DisposeCore(bool disposeDataSource) {
			// The table is detached before the base class disposes the rest.
			DisposeTable();
			base.DisposeCore(disposeDataSource);
		}
		void DisposeTable() {
			UnsubscribeTableEvents();
			table = null;
		}
		#endregion
	}
}
