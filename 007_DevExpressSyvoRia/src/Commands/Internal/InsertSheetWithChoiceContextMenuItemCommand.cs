using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands;
using DevExpress.SyvoRia.Localization;

namespace DevExpress.SyvoRia.Commands.Internal {
	public class InsertSheetWithChoiceContextMenuItemCommand : InsertSheetWithChoiceCommand {
		public InsertSheetWithChoiceContextMenuItemCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertSheetWithChoiceContextMenuItem; } }
		/// <summary>
		/// Shares its caption and description with InsertSheetContextMenuItemCommand, so both items
		/// read alike but keep distinct command ids.
		/// </summary>
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertSheetContextMenuItem; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertSheetContextMenuItemDescription; } }
	}
}
