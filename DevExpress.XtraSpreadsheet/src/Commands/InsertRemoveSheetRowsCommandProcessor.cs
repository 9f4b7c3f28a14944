/*
 * Gives shared insert/remove code a row-based view of a range: the four index accessors return the
 * range's own coordinates unchanged, and the limit is the sheet's row count.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using DevExpress.XtraSpreadsheet.Forms;
namespace DevExpress.XtraSpreadsheet.Commands {
	/// <summary>
	/// Maps a selection to whole rows: rows from the selection's top row to its bottom row, with
	/// absolute positions.
	/// </summary>
	public class InsertRemoveSheetRowsCommandProcessor : IInsertRemoveCellsCommandProcessor {
		#region IInsertRemoveCellsCommandProcessor Members
		/// <summary>
		/// Only the selection's rows are used and its columns are ignored, so a selection over row
		/// indices 2 to 4 gives the whole-row interval 2 to 4.
		/// </summary>
		public virtual CellRange GetRange(CellRangeBase selection) {
			int upCell = selection.TopLeft.Row;
			int downCell = selection.BottomRight.Row;
			return CellIntervalRange.CreateRowInterval(selection.Worksheet as Worksheet, upCell, PositionType.Absolute, downCell, PositionType.Absolute);
		}
		public int TopRowIndex(CellRange range) {
			return range.TopRowIndex;
		}
		public int BottomRowIndex(CellRange range) {
			return range.BottomRowIndex;
		}
		public int LeftColumnIndex(CellRange range) {
			return range.LeftColumnIndex;
		}
		public int RightColumnIndex(CellRange range) {
			return range.RightColumnIndex;
		}
		public int MaxRowCount(Worksheet sheet) {
			return sheet.MaxRowCount;
		}
		#endregion
	}
}
