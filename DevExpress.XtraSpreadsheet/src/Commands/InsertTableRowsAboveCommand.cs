/*
 * Inserts rows inside the table under the active cell, above the selection. ModifyCore turns a
 * sheet row index into an offset from the top of the data range; for example, with data starting
 * at row 5 and startIndex 7, count rows are inserted at offset 2.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region InsertTableRowsAboveCommand
	public class InsertTableRowsAboveCommand : InsertTableRowsCommandBase {
		public InsertTableRowsAboveCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertTableRowsAbove; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertTableRowsAbove; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertTableRowsAboveDescription; } }
		public override string ImageName { get { return "InsertTableRowsAbove"; } }
		protected internal override void ModifyCore(int startIndex, int count) {
			Table table = ActiveSheet.TryGetTable(ActiveSheet.Selection.ActiveCell);
			table.InsertRows(startIndex - table.GetDataRange().TopRowIndex, count, ErrorHandler);
		}
	}
	#endregion
}
