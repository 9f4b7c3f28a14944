/*
 * Runs the model's TableConvertToRangeCommand on the selected table. ExecuteCore hands that table
 * to the inherited ModifySelectedTable inside one DocumentModel update. The overridden ModifyTable
 * then finds the table's index in its worksheet and executes the model command with the control's
 * ErrorHandler.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using System;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Utils;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Services;
	using DevExpress.Office.History;
	using DevExpress.Utils.Commands;
	#region TableToolsConvertToRangeCommand
	public class TableToolsConvertToRangeCommand : ModifyTableCommandBase {
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.TableToolsConvertToRange; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsConvertToRange; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsConvertToRangeDescription; } }
		public override string ImageName { get { return "TableConvertToRange"; } }
		#endregion
		public TableToolsConvertToRangeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region ExecuteCore
		protected internal override void ExecuteCore() {
			Table activeTable = TryGetSelectedTable();
			// With no selected table the method returns before BeginUpdate, so no update is opened
			// and nothing changes.
			if (activeTable == null)
				return;
			DocumentModel.BeginUpdate();
			try {
				ModifySelectedTable(activeTable);
			}
			finally {
				// Placed in finally so the update is closed even if the modification throws.
				DocumentModel.EndUpdate();
			}
		}
		protected override void ModifyTable(Table table) {
			int tableIndex = table.Worksheet.Tables.IndexOf(table);
			// A table missing from its own worksheet's Tables collection yields -1 and is skipped
			// rather than passed to the model command.
			if (tableIndex < 0)
				return;
			DevExpress.XtraSpreadsheet.Model.TableConvertToRangeCommand command = new DevExpress.XtraSpreadsheet.Model.TableConvertToRangeCommand(table, tableIndex, ErrorHandler);
			command.Execute();
		}
		#endregion
		protected override void ModifyState(Table activeTable, ICommandUIState state) {
			// The command is disabled when there is no active sheet or more than one table is
			// active in the selection. Otherwise only Checked is cleared, and Enabled keeps the
			// value it already had.
			if (ActiveSheet == null || ActiveSheet.Selection.GetActiveTables().Count > 1)
				state.Enabled = false;
			else
				state.Checked = false;
		}
	}
	#endregion
}
