/*
 * Reuses the insert-rows command as a context menu item. It changes only the command id, the
 * caption and description string ids, the image name and the menu visibility it reports. Row
 * insertion itself is inherited unchanged.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public class InsertSheetRowsContextMenuItemCommand : InsertSheetRowsCommand {
		public InsertSheetRowsContextMenuItemCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Reports MenuVisibility.Row, which the inherited command reads in place of its own value.
		/// </summary>
		protected override MenuVisibility VisibileFor { get { return MenuVisibility.Row; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertSheetRowsContextMenuItem; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertSheetRowsContextMenuItem; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertSheetRowsContextMenuItemDescription; } }
		/// <summary>
		/// Returns an empty string instead of the image name the base command would give.
		/// </summary>
		public override string ImageName { get { return string.Empty; } }
	}
}
