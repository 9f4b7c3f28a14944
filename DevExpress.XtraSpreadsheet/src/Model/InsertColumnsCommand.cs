/*
 * Provides the column-specific parts of a row/column insert: cells shift right, a cancellable
 * ColumnsInserting event is raised, and the target is an absolute column interval.
 */
using DevExpress.Spreadsheet;
namespace DevExpress.XtraSpreadsheet.Model {
	public class InsertColumnsCommand : InsertRowsColumnsCommandBase{
		public InsertColumnsCommand(Worksheet sheet, int index, int count, InsertCellsFormatMode formatMode, IErrorHandler errorHandler)
			: base(sheet, index, count, formatMode, errorHandler) {
		}
		protected override InsertCellMode Mode { get { return InsertCellMode.ShiftCellsRight; } }
		protected override bool RaiseExecutingEvent(int index, int count) {
			ColumnsChangingEventArgs args = new ColumnsChangingEventArgs(Worksheet.Name, index, count);
			DocumentModel.RaiseColumnsInserting(args);
			// Returns false when a handler sets Cancel, so the insert is not performed.
			return !args.Cancel;
		}
		/// <summary>
		/// The interval is inclusive; for example index 3 and count 2 give columns 3 through 4.
		/// </summary>
		protected override CellIntervalRange CreateRange(int index, int count) {
			return CellIntervalRange.CreateColumnInterval(Worksheet, index, PositionType.Absolute, index + count - 1, PositionType.Absolute);
		}
	}
}
