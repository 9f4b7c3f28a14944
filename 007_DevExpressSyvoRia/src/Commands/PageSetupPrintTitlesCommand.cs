using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.SyvoRia.Forms;
using DevExpress.SyvoRia.Localization;

namespace DevExpress.SyvoRia.Commands {
	#region PageSetupPrintTitlesCommand
	/// <summary>
	/// Opens the page setup sheet command under the print-titles id, caption and image.
	/// </summary>
	public class PageSetupPrintTitlesCommand : ShowPageSetupSheetCommand {
		public PageSetupPrintTitlesCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupPrintTitles; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_PageSetupPrintTitles; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_PageSetupPrintTitlesDescription; } }
		public override string ImageName { get { return "PrintTitles"; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Beyond the editable-control restriction, the command is disabled when no sheet is
			// active or any in-place editor is open.
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, ActiveSheet != null && !InnerControl.IsAnyInplaceEditorActive);
		}
	}
	#endregion
}
