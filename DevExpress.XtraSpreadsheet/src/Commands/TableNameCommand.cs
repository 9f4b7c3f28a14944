/*
 * Validates and applies an edit of a table's name and comment taken from a DefineNameViewModel.
 * Validate skips the check when the name is unchanged and otherwise reports any CheckTableName
 * error through HandleError. ApplyChanges finds the table by its original name, sets the comment,
 * and renames only on a changed name, all inside one update. ExecuteCore does nothing.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Forms;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class TableNameCommand : ErrorHandledWorksheetCommand {
		public TableNameCommand(ISpreadsheetControl control)
			: base(control.InnerDocumentServer.DocumentModel, control.InnerControl.ErrorHandler) {
		}
		public bool Validate(DefineNameViewModel viewModel) {
			if (viewModel.Name == viewModel.OriginalName)
				return true;
			IModelErrorInfo result = DocumentModel.CheckTableName(viewModel.Name);
			if (result == null)
				return true;
			HandleError(result);
			return false;
		}
		public void ApplyChanges(DefineNameViewModel viewModel) {
			Table table = DocumentModel.GetTableByName(viewModel.OriginalName);
			// If no table has the original name, nothing is changed, not even the comment.
			if (table == null)
				return;
			DocumentModel.BeginUpdate();
			try {
				table.Comment = viewModel.Comment;
				// An unchanged name skips TableRenameCommand, so only the comment is written.
				if (viewModel.Name != viewModel.OriginalName) {
					TableRenameCommand renameCommand = new TableRenameCommand(table, viewModel.Name);
					renameCommand.Execute();
				}
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		protected internal override void ExecuteCore() {
		}
	}
}
