using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Localization;

namespace DevExpress.SyvoRia.Commands.Internal {
	public class InsertSheetColumnsContextMenuItemCommand : InsertSheetColumnsCommand {
		public InsertSheetColumnsContextMenuItemCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Limits this item to the column context menu. The row variant returns MenuVisibility.Row.
		/// </summary>
		protected override MenuVisibility VisibileFor { get { return MenuVisibility.Column; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertSheetColumnsContextMenuItem; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertSheetColumnsContextMenuItem; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertSheetColumnsContextMenuItemDescription; } }
		/// <summary>
		/// Overrides the base image name with an empty one for the context-menu form.
		/// </summary>
		public override string ImageName { get { return string.Empty; } }
	}
}
