/*
 * Adds a worksheet to the workbook and makes it the active sheet as one UI-originated update. The
 * command is offered only when the control's worksheet-insert option allows it and the workbook
 * structure is not locked.
 */
#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region AddNewWorksheetCommand
	public class AddNewWorksheetCommand : SpreadsheetMenuItemSimpleCommand {
		public AddNewWorksheetCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.AddNewWorksheet; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_AddNewWorksheetDescription; } }
		#endregion
		protected internal override void ExecuteCore() {
			// Creation, insertion and activation all happen inside one
			// BeginUpdateFromUI/EndUpdateFromUI pair, and the finally block closes that pair even
			// if a step throws.
			DocumentModel.BeginUpdateFromUI();
			try {
				Worksheet newWorksheet = DocumentModel.CreateWorksheet();
				DocumentModel.Sheets.Add(newWorksheet);
				// Activation comes after Add, so the sheet being activated is already in the
				// Sheets collection.
				DocumentModel.ActiveSheet = newWorksheet;
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.Worksheet.Insert);
			ApplyWorkbookProtection(state, WorkbookProtection.LockStructure);
		}
	}
	#endregion
}
