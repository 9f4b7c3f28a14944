/*
 * Lets the user choose the mail-merge data member. ExecuteCore builds a view model seeded with the
 * document's current MailMergeDataMember and hands it to the selection form, while ApplyChanges
 * writes a chosen member back to the document model. The command's UI state is enabled only while
 * the document has a mail-merge data source.
 */
using System.Windows.Forms;
using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.Office.Localization;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using DevExpress.Office.Services;
using DevExpress.XtraSpreadsheet.Forms;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region MailMergeSelectDataMemberCommand
	public class MailMergeSelectDataMemberCommand : SpreadsheetMenuItemSimpleCommand {
		public MailMergeSelectDataMemberCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeSelectDataMember; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSelectDataMemberCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSelectDataMemberCommand; } }
		public override string ImageName { get { return "SelectDataMember"; } }
		/// <summary>
		/// The view model is created even when forms are not allowed; in that case nothing is shown
		/// and the document stays unchanged.
		/// </summary>
		protected internal override void ExecuteCore() {
			SelectDataMemberViewModel viewModel = new SelectDataMemberViewModel(Control, DocumentModel.MailMergeDataMember);
			if (InnerControl.AllowShowingForms)
				Control.ShowSelectDataMemberForm(viewModel);
		}
		public virtual void ApplyChanges(string newDataMember) {
			// The assignment sits inside a UI update bracket, and the finally block closes it even
			// if setting the data member throws.
			DocumentModel.BeginUpdateFromUI();
			try {
				DocumentModel.MailMergeDataMember = newDataMember;
			} finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Disabled whenever MailMergeDataSource is null.
			state.Enabled = DocumentModel.MailMergeDataSource != null;
		}
	}
	#endregion
}
