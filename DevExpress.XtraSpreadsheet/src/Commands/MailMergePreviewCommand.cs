/*
 * Opens the mail-merge preview form when the control allows forms. The call is wrapped in a
 * BeginUpdateFromUI/EndUpdateFromUI pair. The command is enabled only when the document model has
 * a mail-merge data source and a sheet is active.
 */
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class MailMergePreviewCommand : SpreadsheetMenuItemSimpleCommand {
		public MailMergePreviewCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergePreview; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergePreviewCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergePreviewCommand; } }
		public override string ImageName { get { return "MailMergePreview"; } }
		protected internal override void ExecuteCore() {
			this.DocumentModel.BeginUpdateFromUI();
			try {
				if (InnerControl.AllowShowingForms) {
					// The form is shown while the update pair is still open, and the finally block
					// closes the pair after this call returns or throws.
					Control.ShowMailMergePreviewForm();
				}
			}
			finally {
				this.DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Unlike the mode commands, this does not check IsEditable; a null data source or a
			// missing active sheet is enough to disable it.
			state.Enabled = DocumentModel.MailMergeDataSource != null &&  ActiveSheet != null;
		}
	}
}
