/*
 * Column variant of the insert/remove processor: its row-named members return column coordinates
 * and its column-named members return row coordinates. This lets the shared row-oriented
 * insert/remove code work on columns.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Utils.Commands;
namespace DevExpress.XtraSpreadsheet.Commands {
	public class InsertRemoveSheetColumnsCommandProcessor : IInsertRemoveCellsCommandProcessor {
		#region IInsertRemoveCellsCommandProcessor Members
		/// <summary>
		/// Builds an absolute whole-column interval over the selection's columns; for example,
		/// C2:E9 gives columns C through E.
		/// </summary>
		public virtual CellRange GetRange(CellRangeBase selection) {
			int upCell = selection.TopLeft.Column;
			int downCell = selection.BottomRight.Column;
			return CellIntervalRange.CreateColumnInterval(selection.Worksheet as Worksheet, upCell, PositionType.Absolute, downCell, PositionType.Absolute);
		}
		public int TopRowIndex(CellRange range) {
			return range.LeftColumnIndex;
		}
		public int BottomRowIndex(CellRange range) {
			return range.RightColumnIndex;
		}
		/// <summary>
		/// In this transposed view, the range's rows act as the "columns".
		/// </summary>
		public int LeftColumnIndex(CellRange range) {
			return range.TopRowIndex;
		}
		public int RightColumnIndex(CellRange range) {
			return range.BottomRowIndex;
		}
		/// <summary>
		/// The limit along the processed axis is the sheet's column count.
		/// </summary>
		public int MaxRowCount(Worksheet sheet) {
			return sheet.MaxColumnCount;
		}
		#endregion
	}
}
