using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands;
using DevExpress.SyvoRia.Localization;

namespace DevExpress.SyvoRia.Commands.Internal {
	/// <summary>
	/// Context-menu form of InsertSheetCommand. The with-choice variant reuses these same caption
	/// and description strings.
	/// </summary>
	public class InsertSheetContextMenuItemCommand : InsertSheetCommand {
		public InsertSheetContextMenuItemCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertSheetContextMenuItem; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertSheetContextMenuItem; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertSheetContextMenuItemDescription; } }
	}
}
