/*
 * Presents the unhide-sheet command as a context menu item with its own command id and its own
 * caption and description string ids. The unhide behaviour, enabled state and image are all
 * inherited from UnhideSheetCommand.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public class UnhideSheetContextMenuItemCommand : UnhideSheetCommand {
		public UnhideSheetContextMenuItemCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.UnhideSheetContextMenuItem; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_UnhideSheetContextMenuItem; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_UnhideSheetContextMenuItemDescription; } }
	}
}
