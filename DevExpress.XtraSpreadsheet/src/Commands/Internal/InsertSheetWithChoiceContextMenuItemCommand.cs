/*
 * Exposes the insert-sheet-with-choice command under its own context menu command id, with
 * separate caption and description string ids. Execution, enabled state and image are all
 * inherited from InsertSheetWithChoiceCommand.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public class InsertSheetWithChoiceContextMenuItemCommand : InsertSheetWithChoiceCommand {
		public InsertSheetWithChoiceContextMenuItemCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertSheetWithChoiceContextMenuItem; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertSheetContextMenuItem; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertSheetContextMenuItemDescription; } }
	}
}
