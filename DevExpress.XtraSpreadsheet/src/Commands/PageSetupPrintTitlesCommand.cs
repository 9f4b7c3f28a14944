/*
 * Page setup command for print titles, built on ShowPageSetupSheetCommand. It supplies its own
 * command id, caption and description strings, and the PrintTitles image.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region PageSetupPrintTitlesCommand
	public class PageSetupPrintTitlesCommand : ShowPageSetupSheetCommand {
		public PageSetupPrintTitlesCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupPrintTitles; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PageSetupPrintTitles; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PageSetupPrintTitlesDescription; } }
		public override string ImageName { get { return "PrintTitles"; } }
		/// <summary>
		/// Applies the default editable-control restriction, and additionally requires an active
		/// sheet and no active in-place editor.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, ActiveSheet != null && !InnerControl.IsAnyInplaceEditorActive);
		}
	}
	#endregion
}
