/*
 * Reuses the insert-columns command as a context menu item. It changes only the command id, the
 * caption and description string ids, the image name and the menu visibility it reports. Column
 * insertion itself is inherited unchanged.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public class InsertSheetColumnsContextMenuItemCommand : InsertSheetColumnsCommand {
		public InsertSheetColumnsContextMenuItemCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Reports MenuVisibility.Column, which the inherited command reads in place of its own
		/// value.
		/// </summary>
		protected override MenuVisibility VisibileFor { get { return MenuVisibility.Column; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertSheetColumnsContextMenuItem; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertSheetColumnsContextMenuItem; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertSheetColumnsContextMenuItemDescription; } }
		/// <summary>
		/// Returns an empty string instead of the image name the base command would give.
		/// </summary>
		public override string ImageName { get { return string.Empty; } }
	}
}
