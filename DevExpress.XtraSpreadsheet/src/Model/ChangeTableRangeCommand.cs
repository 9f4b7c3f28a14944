/*
 * Resizes or moves an existing worksheet table to a new cell range, or deletes the table when the
 * new range is null. Validate refuses ranges too short for the header and totals rows and lets the
 * error handler decide about data-bound areas. ExecuteCore shrinks the table in place, shifts it
 * so its top-left corner is the new range's top-left corner, grows it from the shifted edges, and
 * then rewrites the header and totals cells. Shrinking and growing go through the table's own
 * range-removing and range-inserting notifications, not through direct edits of the range.
 */
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model.History;
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region ChangeTableRangeCommand
	public class ChangeTableRangeCommand : TableCommandBase {
		Table table;
		CellRange newRange;
		/// <summary>
		/// A null newRange is allowed and means the table is removed when the command executes.
		/// </summary>
		public ChangeTableRangeCommand(Table table, CellRange newRange, IErrorHandler errorHandler)
			: base(table.Worksheet, errorHandler) {
			this.table = table;
			this.newRange = newRange;
		}
		#region Properties
		/// <summary>
		/// One data row plus one row for each of the header and totals rows, so the result is 1 to
		/// 3. With both rows present the value is 3, and a new range 2 rows high is rejected in
		/// Validate.
		/// </summary>
		public int MinHeight {
			get {
				int result = 1;
				if (table.HasHeadersRow)
					result++;
				if (table.HasTotalsRow)
					result++;
				return result;
			}
		}
		/// <summary>
		/// Always reports the table's own header flag. Assigned values are ignored.
		/// </summary>
		public override bool HasHeaders { get { return table.HasHeadersRow; } set { } }
		protected override CellRangeBase ActualRange { get { return newRange; } }
		#endregion
		#region Validate
		protected internal override bool Validate() {
			// The data-binding check aborts only when the handler answers Abort. Otherwise
			// validation continues.
			if (Worksheet.BoundedRanges.IntersectRange(table.Range) && !HandleError(new DataBindingErrorInfo(ModelErrorType.CannotModifyTableWithDataBinding)))
				return false;
			if (newRange != null && MinHeight > newRange.Height)
				Exceptions.ThrowArgumentException("Range height is too small to fit the table. Try to disable headers or totals row.", newRange);
			return base.Validate();
		}
		/// <summary>
		/// The table being resized is taken out of the overlap list, so its own old area never
		/// counts as a conflict.
		/// </summary>
		protected override bool HasTablesInRange(CellRange cellRange) {
			List<Table> tables = Worksheet.Tables.GetItems(cellRange, true);
			tables.Remove(table);
			return tables.Count > 0;
		}
		#endregion
		protected internal override void ExecuteCore() {
			if (newRange == null) {
				Worksheet.RemoveTable(table);
				return;
			}
			// The old header and totals ranges are captured before any change, so that the cells
			// they leave behind can be cleared later.
			CellRange oldHeaders = table.TryGetHeadersRowRange();
			CellRange oldTotals = table.TryGetTotalsRowRange();
			int widthDelta = newRange.Width - table.Range.Width;
			int heightDelta = newRange.Height - table.Range.Height;
			// Shrinking happens while the table is still at its old position, so the trailing
			// columns and rows are computed from the old range.
			if (widthDelta < 0)
				RemoveColumns(-widthDelta);
			if (heightDelta < 0)
				RemoveRows(-heightDelta);
			// Growing runs after the move, so new columns and rows start just past the shifted
			// table's right and bottom edges.
			MoveTable();
			if (widthDelta > 0)
				AddColumns(widthDelta);
			if (heightDelta > 0)
				AddRows(heightDelta);
			// Clearing runs before the new values are written, so cells shared by the old and new
			// header or totals rows end up with fresh values rather than blanks.
			RemoveOldColumnValues(oldHeaders, oldTotals);
			SetNewColumnValues();
		}
		void MoveTable() {
			// The offset is from the current top-left to the target top-left, and the size stays
			// the same. For example, moving from B2 to D5 shifts every corner by two columns and
			// three rows.
			CellPositionOffset delta = table.Range.GetCellPositionOffset(newRange.TopLeft);
			table.Range = table.Range.GetShifted(delta);
		}
		void RemoveOldColumnValues(CellRange oldHeaders, CellRange oldTotals) {
			CellRange newHeaders = table.TryGetHeadersRowRange();
			CellRange newTotals = table.TryGetTotalsRowRange();
			oldHeaders = ExcludeNewRanges(oldHeaders, newHeaders, newTotals);
			oldTotals = ExcludeNewRanges(oldTotals, newHeaders, newTotals);
			ClearRange(oldHeaders);
			ClearRange(oldTotals);
		}
		/// <summary>
		/// Removes the new header and totals areas from an old row range. If an exclusion result is
		/// not a single CellRange, the cast yields null and nothing is cleared for that row.
		/// </summary>
		CellRange ExcludeNewRanges(CellRange range, CellRange newHeaders, CellRange newTotals) {
			if (range == null)
				return null;
			if (newHeaders != null)
				range = range.ExcludeRange(newHeaders) as CellRange;
			if (range == null)
				return null;
			if (newTotals != null)
				range = range.ExcludeRange(newTotals) as CellRange;
			return range;
		}
		void ClearRange(CellRange range) {
			if (range == null)
				return;
			// Only existing cells are visited, so clearing never creates empty cells.
			foreach (ICell cell in range.GetExistingCellsEnumerable())
				cell.ClearContent();
		}
		void SetNewColumnValues() {
			// Each column writes its own header and totals cells, using its position in the table
			// as the index.
			for (int i = 0; i < table.Columns.Count; i++)
				table.Columns[i].SetCellValues(i);
		}
		void RemoveColumns(int count) {
			RemoveRangeNotificationContext context = RemoveRangeNotificationContext.Create(RemoveCellMode.ShiftCellsLeft, false, false, false, DataContext);
			// Takes the last count columns. With 5 columns and count 2, the sub-range covers
			// relative columns 3 to 4.
			context.Range = table.Range.GetSubColumnRange(table.Columns.Count - count, table.Columns.Count - 1);
			table.OnRangeRemoving(context);
		}
		void RemoveRows(int count) {
			RemoveRangeNotificationContext context = RemoveRangeNotificationContext.Create(RemoveCellMode.ShiftCellsUp, false, false, false, DataContext);
			CellRange dataRange = table.GetDataRange();
			// Takes the last count rows of the data range but never its first row. With a data
			// height of 5 and count 5, Math.Max gives rows 1 to 4, so row 0 stays.
			context.Range = dataRange.GetSubRowRange(Math.Max(1, dataRange.Height - count), dataRange.Height - 1);
			table.OnRangeRemoving(context);
		}
		void AddColumns(int count) {
			InsertRangeNotificationContext context = InsertRangeNotificationContext.Create(InsertCellMode.ShiftCellsRight, false, InsertCellsFormatMode.FormatAsPrevious, DataContext);
			// If the right column index is 7 and count is 2, the inserted interval is columns 8 to
			// 9.
			int startIndex = table.Range.RightColumnIndex + 1;
			context.Range = CellIntervalRange.CreateColumnInterval(Worksheet, startIndex, PositionType.Absolute, startIndex + count - 1, PositionType.Absolute);
			// ExpandTable and TargetTable make the insertion widen this table rather than push it
			// aside.
			context.ExpandTable = true;
			context.TargetTable = table;
			table.OnRangeInserting(context);
			context.OnAfterProcessing();
		}
		void AddRows(int count) {
			InsertRangeNotificationContext context = InsertRangeNotificationContext.Create(InsertCellMode.ShiftCellsDown, false, InsertCellsFormatMode.FormatAsPrevious, DataContext);
			int startIndex = table.Range.BottomRowIndex + 1;
			context.Range = CellIntervalRange.CreateRowInterval(Worksheet, startIndex, PositionType.Absolute, startIndex + count - 1, PositionType.Absolute);
			context.ExpandTable = true;
			context.TargetTable = table;
			table.OnRangeInserting(context);
			context.OnAfterProcessing();
		}
	}
	#endregion
}
