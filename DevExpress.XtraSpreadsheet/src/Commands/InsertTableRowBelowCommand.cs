/*
 * Adds one row at the bottom of the table that contains the active cell. Modify ignores the bounds
 * and calls AddRows with a count of one, so ModifyCore is left empty. The command is visible only
 * when the active cell is on the last row of the table's data range.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
namespace DevExpress.XtraSpreadsheet.Commands {
	public class InsertTableRowBelowCommand : InsertTableRowsCommandBase {
		public InsertTableRowBelowCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertTableRowBelow; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertTableRowBelow; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertTableRowBelowDescription; } }
		public override string ImageName { get { return "InsertTableRowBelow"; } }
		protected override void Modify(List<Bounds> bounds) {
			Table table = ActiveSheet.TryGetTable(ActiveSheet.Selection.ActiveCell);
			table.AddRows(1, ErrorHandler);
		}
		protected internal override void ModifyCore(int startIndex, int count) {
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			base.UpdateUIStateCore(state);
			// Can only narrow what the base state allows; with no active sheet it is hidden and
			// disabled.
			if (state.Visible) {
				if (ActiveSheet == null) {
					state.Visible = false;
					state.Enabled = false;
					return;
				}
				Table table = ActiveSheet.TryGetTable(ActiveSheet.Selection.ActiveCell);
				// Hidden unless the active cell is on the data range's bottom row.
				if (table.GetDataRange().BottomRowIndex != ActiveSheet.Selection.ActiveCell.Row) {
					state.Visible = false;
					state.Enabled = false;
				}
			}
		}
	}
}
