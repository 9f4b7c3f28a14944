/*
 * Closes the in-place data validation editor without committing it. ExecuteCore deactivates the
 * editor between BeginUpdateFromUI and EndUpdateFromUI, and the command is enabled only while that
 * editor is active.
 */
#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region DataValidationCloseEditorCommand
	public class DataValidationCloseEditorCommand : SpreadsheetMenuItemSimpleCommand {
		public DataValidationCloseEditorCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataValidationCloseEditor; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId {
			get {
				return XtraSpreadsheetStringId.MenuCmd_None;
			}
		}
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
				InnerDataValidationInplaceEditor editor = InnerControl.InnerDataValidationInplaceEditor;
				// No Commit call comes before this, unlike the end-edit command for the same
				// editor.
				editor.Deactivate();
			}
			finally {
				// Runs in finally so the update pair stays balanced even if Deactivate throws.
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			state.Enabled = InnerControl.IsDataValidationInplaceEditorActive;
		}
	}
	#endregion
}
