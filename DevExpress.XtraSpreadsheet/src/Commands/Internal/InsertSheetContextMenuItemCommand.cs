/*
 * Gives the sheet-insert action its own command id and its own localized caption and description
 * for a context menu, while execution and enabling come unchanged from InsertSheetCommand.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	/// <summary>
	/// Context-menu form of InsertSheetCommand. The with-choice variant reuses these same caption
	/// and description strings.
	/// </summary>
	public class InsertSheetContextMenuItemCommand : InsertSheetCommand {
		public InsertSheetContextMenuItemCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// A distinct id lets this menu item be looked up apart from the base command while it runs
		/// the same action.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertSheetContextMenuItem; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertSheetContextMenuItem; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertSheetContextMenuItemDescription; } }
	}
}
