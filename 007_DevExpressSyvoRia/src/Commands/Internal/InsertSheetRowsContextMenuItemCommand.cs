using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Localization;

namespace DevExpress.SyvoRia.Commands.Internal {
	public class InsertSheetRowsContextMenuItemCommand : InsertSheetRowsCommand {
		public InsertSheetRowsContextMenuItemCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Limits this item to the row context menu. The column variant returns
		/// MenuVisibility.Column.
		/// </summary>
		protected override MenuVisibility VisibileFor { get { return MenuVisibility.Row; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertSheetRowsContextMenuItem; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertSheetRowsContextMenuItem; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertSheetRowsContextMenuItemDescription; } }
		/// <summary>
		/// Overrides the base image name with an empty one.
		/// </summary>
		public override string ImageName { get { return string.Empty; } }
	}
}
