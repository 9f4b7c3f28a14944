/*
 * Provides the column context-menu item for unhiding columns, reusing UnhideColumnsCommand's
 * behaviour under its own id and strings. Each UI update combines the base state with a column
 * check and ties visibility to the result.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public class UnhideColumnsContextMenuItemCommand : UnhideColumnsCommand {
		bool lastEnabled;
		public UnhideColumnsContextMenuItemCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.UnhideColumnsContextMenuItem; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_UnhideColumnsContextMenuItem; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_UnhideColumnsContextMenuItemDescription; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// The base state is set first, so the column check can only narrow it.
			base.UpdateUIStateCore(state);
			// The column check is evaluated on every update, together with
			// the base state.
			state.Enabled &= HideUnhideRowsColumnsUpdateUIState.IsEnabled(ActiveSheet, InnerControl, false);
			// A disabled item is hidden rather than shown greyed out.
			state.Visible = state.Enabled;
			// Remembered for the next update.
			lastEnabled = state.Enabled;
		}
	}
}
