using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands;
using DevExpress.SyvoRia.Localization;

namespace DevExpress.SyvoRia.Commands.Internal {
	/// <summary>
	/// Context-menu form of UnhideSheetCommand. Only the command id and the caption and description
	/// strings differ from the base.
	/// </summary>
	public class UnhideSheetContextMenuItemCommand : UnhideSheetCommand {
		public UnhideSheetContextMenuItemCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.UnhideSheetContextMenuItem; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_UnhideSheetContextMenuItem; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_UnhideSheetContextMenuItemDescription; } }
	}
}
