/*
 * Provides the row-specific parts of an insert: cells shift down, a cancellable RowsInserting
 * event is raised, and the target is an absolute row interval. It also decides whether the insert
 * should grow a table.
 */
using System.Collections.Generic;
using DevExpress.Spreadsheet;
namespace DevExpress.XtraSpreadsheet.Model {
	public class InsertRowsCommand : InsertRowsColumnsCommandBase {
		public InsertRowsCommand(Worksheet sheet, int index, int count, InsertCellsFormatMode formatMode, IErrorHandler errorHandler)
			: base(sheet, index, count, formatMode, errorHandler) {
		}
		protected override InsertCellMode Mode { get { return InsertCellMode.ShiftCellsDown; } }
		protected override bool RaiseExecutingEvent(int index, int count) {
			RowsChangingEventArgs args = new RowsChangingEventArgs(Worksheet.Name, index, count);
			DocumentModel.RaiseRowsInserting(args);
			return !args.Cancel;
		}
		protected override CellIntervalRange CreateRange(int index, int count) {
			return CellIntervalRange.CreateRowInterval(Worksheet, index, PositionType.Absolute, index + count - 1, PositionType.Absolute);
		}
		/// <summary>
		/// Table expansion is set only when exactly one table is returned for the range; with none
		/// or several, the base command is left as created.
		/// </summary>
		protected override InsertRangeCommand CreateCommand(CellIntervalRange range) {
			InsertRangeCommand command = base.CreateCommand(range);
			List<Table> tables = Worksheet.Tables.GetItems(range, true);
			if (tables.Count == 1) {
				Table table = tables[0];
				int rowIndex = range.TopRowIndex;
				CellRange tableDataRange = table.GetDataRange();
				// The inserted top row must lie within the table's data rows, bounds included, and
				// the table must have a header row. For example, with data rows 5 to 10, inserting
				// at row 7 or 10 expands the table, but inserting at row 11 does not.
				command.ExpandTable = table.HasHeadersRow && tableDataRange.TopRowIndex <= rowIndex && tableDataRange.BottomRowIndex >= rowIndex;
			}
			return command;
		}
	}
}
