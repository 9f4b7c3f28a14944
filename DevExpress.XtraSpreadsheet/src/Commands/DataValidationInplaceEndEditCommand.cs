/*
 * Ends in-place data validation editing. ExecuteCore first tries to edit the active cell's content
 * and commits the editor only if that succeeds, then deactivates the editor either way, all inside
 * one BeginUpdateFromUI/EndUpdateFromUI pair. The command is enabled only while the data
 * validation editor is active.
 */
#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region DataValidationInplaceEndEditCommand
	public class DataValidationInplaceEndEditCommand : SpreadsheetMenuItemSimpleCommand {
		public DataValidationInplaceEndEditCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataValidationInplaceEndEdit; } }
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
				if (InnerControl.TryEditActiveCellContent())
					editor.Commit();
				// Deactivate runs whether or not the commit happened, so a failed
				// TryEditActiveCellContent still closes the editor.
				editor.Deactivate();
			}
			finally {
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
