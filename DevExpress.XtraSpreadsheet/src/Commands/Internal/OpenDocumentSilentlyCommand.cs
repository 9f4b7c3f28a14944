/*
 * Loads a document from a path carried in the command's UI state and shows no dialog of its own.
 * The caller sets Value on the state made by CreateDefaultCommandUIState, and ExecuteCore passes
 * that string to the inner control's LoadDocument.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public class OpenDocumentSilentlyCommand : OpenDocumentCommandBase {
		public OpenDocumentSilentlyCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FileOpenSilently; } }
		protected internal override void ExecuteCore(ICommandUIState state) {
			IValueBasedCommandUIState<string> uiState = state as IValueBasedCommandUIState<string>;
			// Any state that does not carry a string value is ignored, and nothing is loaded.
			if (uiState == null)
				return;
			InnerControl.LoadDocument(uiState.Value);
		}
		public override ICommandUIState CreateDefaultCommandUIState() {
			 // Gives callers a state that ExecuteCore's cast accepts, so the path set in its Value
			 // reaches LoadDocument.
			 return new DefaultValueBasedCommandUIState<string>();
		}
	}
}
