/*
 * Saves the document to a path taken from the command's string-valued UI state, in the same way
 * the silent open command loads one. The path is set in the Value of the state that
 * CreateDefaultCommandUIState returns, and ExecuteCore passes it to the inner control's
 * SaveDocument.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public class SaveDocumentAsSilentlyCommand : SaveDocumentAsCommandBase {
		public SaveDocumentAsSilentlyCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FileSaveAsSilently; } }
		protected internal override bool ExecuteCore(ICommandUIState state) {
			IValueBasedCommandUIState<string> uiState = state as IValueBasedCommandUIState<string>;
			// Returns false and saves nothing when the state carries no string value; otherwise it
			// returns true once SaveDocument has returned.
			if (uiState == null)
				return false;
			InnerControl.SaveDocument(uiState.Value);
			return true;
		}
		public override ICommandUIState CreateDefaultCommandUIState() {
			// Gives callers a state that ExecuteCore's cast accepts.
			return new DefaultValueBasedCommandUIState<string>();
		}
	}
}
