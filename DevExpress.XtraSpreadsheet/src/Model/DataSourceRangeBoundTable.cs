/*
 * Links a worksheet table to a bound range that serves as a data source, keeping the range's
 * header flag in line with the table's header row. It is built either from a native range over an
 * existing table or from an existing sender. It then listens to HasHeadersRowChanged and moves the
 * range's top by one row. Appending at the last index extends the table, and an edit into an empty
 * range inserts row 0, with history items bracketing the insert.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.History;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;
using DevExpress.XtraSpreadsheet.Model.History;
using ModelInsertRowRange = DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext;

namespace DevExpress.XtraSpreadsheet.Model {
	public class DataSourceRangeBoundTable : BoundedRangeSender {
		Table table;
		public DataSourceRangeBoundTable(Worksheet worksheet, Table table, DevExpress.Spreadsheet.Range nativeRange, CellRange range, IErrorHandler errorHandler, RangeDataSourceOptions options, IVariantValueConverter converter)
			: base(worksheet, nativeRange, range, errorHandler, options, converter) {
			this.table = table;
			// The header flag is copied from the table once; later changes arrive through
			// OnHasHeadersRowChanged.
			HasHeader = table.HasHeadersRow;
			SubscribeTableEvents();
		}
		public DataSourceRangeBoundTable(BoundedRangeSender boundedRange, Table table)
			: base(boundedRange) {
			this.table = table;
			// An adopted table has a header row, so the range is extended up to the table's top,
			// or collapsed onto it when there are no data rows.
			if (!HasHeader)
				SetRangeHeader();
			SubscribeTableEvents();
		}
		public override Table Table { get { return table; } }
		void SetRangeHeader() {
			HasHeader = true;
			IsReset = false;
			CellRange tableRange = Table.Range;
			int bottom = IsEmptyRange ? tableRange.TopRowIndex : tableRange.BottomRowIndex;
			Range = new CellRange(
				Worksheet,
				new CellPosition(Range.LeftColumnIndex, tableRange.TopRowIndex),
				new CellPosition(Range.RightColumnIndex, bottom));
		}
		void SubscribeTableEvents() {
			table.HasHeadersRowChanged += OnHasHeadersRowChanged;
		}
		void UnsubscribeTableEvents() {
			table.HasHeadersRowChanged -= OnHasHeadersRowChanged;
		}
		protected virtual void OnHasHeadersRowChanged(object sender, EventArgs e) {
			if (HasHeader)
				RemoveHeader();
			else InsertHeader();
		}
		#region insert rows
		public override bool TryInsertRow(int index) {
			if (!IsEmptyRange) {
				if (!base.TryInsertRow(index))
					return false;
				// An insert at index RowCount - 1 extends the table by one row, unless it has a
				// totals row.
				if (index == RowCount - 1)
					AddNewRowTable();
			} else if (HasHeader)
				ResizeRange(0, 0, 0, 1);
			return true;
		}
		void AddNewRowTable() {
			if (!table.HasTotalsRow)
				table.Range = table.Range.GetResized(0, 0, 0, 1);
		}
		#endregion
		protected override void OnCellValueChangedCore(ICell cell) {
			// In an empty range, a pending special-history flag is consumed first; otherwise, if
			// adding is allowed, the range grows past the header and row 0 is inserted.
			if (IsEmptyRange && IsEmptyRange) {
				if (IsSpecialInsertedRemovedHistory) {
					IsSpecialInsertedRemovedHistory = false;
					return;
				}
				if (!AllowNew)
					return;
				if (HasHeader)
					ResizeRange(0, 0, 0, 1);
				InsertRow(0);
				// Two BoundedRangeRowsInsertedHistoryItem entries bracket the insert: one put
				// first in the open transaction and one added last.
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
		protected override CellRange GetDataRange() {
			// With no data rows, the data range is the single row below the top row.
			if (IsEmptyRange)
				return Range.GetResized(0, 1, 0, 1);
			return base.GetDataRange();
		}
		/// <summary>
		/// Sorts shift-down inserts against the table: outside or below it gives Not, partial width
		/// gives Shift, at or above the top gives MoveVertically, and full width inside gives
		/// ChangeRows.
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
		/// <summary>
		/// Turning the header on or off moves only the range's top, up or down by one row.
		/// </summary>
		void InsertHeader() {
			HasHeader = true;
			ResizeRange(0, -1, 0, 0);
		}
		void RemoveHeader() {
			HasHeader = false;
			ResizeRange(0, 1, 0, 0);
		}
		#region Dispose
		protected override void DisposeCore(bool disposeDataSource) {
			// The table handler is detached before the base class disposes the rest.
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
