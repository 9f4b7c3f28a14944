/*
 * Deletes the mail-merge filter that applies to the current selection by removing its defined name
 * from the active sheet. The data member comes from the top-left cell of the first selected range.
 * If that cell yields none, the document's MailMergeDataMember is used. UI state runs the same
 * lookup, so the command is enabled only when that filter info exists, sheet protection allows it
 * and the document is editable.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using DevExpress.Office.Utils;
using System.Windows.Forms;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ResetFilterCommand
	public class ResetFilterCommand : MailMergeCommand {
		public ResetFilterCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeResetFilter; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeResetFilterCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeResetFilterCommand; } }
		public override string ImageName { get { return "ClearFilter"; } }
		protected internal override void ExecuteCore() {
			// Removal and the UI refresh share one workbook UI update, which the finally block
			// always ends.
			ActiveSheet.Workbook.BeginUpdateFromUI();
			try {
				FilterInfo filterInfoBySelectedRange = GetFilterInfoBySelectedRange();
				ActiveSheet.RemoveDefinedName(filterInfoBySelectedRange.DefinedName);
				Control.InnerControl.RaiseUpdateUI();
			} finally {
				ActiveSheet.Workbook.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Starts as true so ApplyActiveSheetProtection can only turn it off; the later checks
			// are ANDed onto that result.
			state.Enabled = true;
			ApplyActiveSheetProtection(state);
			state.Enabled = state.Enabled && ActiveSheet != null && GetFilterInfoBySelectedRange() != null && DocumentServer.IsEditable;
		}
		FilterInfo GetFilterInfoBySelectedRange() {
			if(ActiveSheet == null)
				return null;
			// Only the first selected range counts, and only its top-left cell picks the data
			// member.
			CellRange selectedRange = ActiveSheet.Selection.SelectedRanges[0];
			MailMergeOptions mailOptions = new MailMergeOptions(DocumentModel);
			string dataMember = mailOptions.GetDataMemberFromPosition(selectedRange.TopLeft);
			// Falls back only when the position gives a null or empty member and the document's
			// own member is non-empty.
			if(string.IsNullOrEmpty(dataMember) && !string.IsNullOrEmpty(DocumentModel.MailMergeDataMember))
				dataMember = DocumentModel.MailMergeDataMember;
			return mailOptions.GetFilterInfoByDataMember(dataMember);
		}
	}
	#endregion
}
