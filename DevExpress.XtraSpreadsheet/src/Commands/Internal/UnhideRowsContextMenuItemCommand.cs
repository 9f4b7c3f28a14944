using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public class UnhideRowsContextMenuItemCommand : UnhideRowsCommand {
		bool lastEnabled;
		public UnhideRowsContextMenuItemCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.UnhideRowsContextMenuItem; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_UnhideRowsContextMenuItem; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_UnhideRowsContextMenuItemDescription; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
			base.UpdateUIStateCore(state);
			// The row variant passes true here. Both the row check and the base state
			// can turn the item off on every update.
			state.Enabled &= HideUnhideRowsColumnsUpdateUIState.IsEnabled(ActiveSheet, InnerControl, true);
			// A disabled item is also hidden from the context menu.
			state.Visible = state.Enabled;
			lastEnabled = state.Enabled;
		}
	}
}
