using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Localization;

namespace DevExpress.SyvoRia.Commands.Internal {
	public class UnhideColumnsContextMenuItemCommand : UnhideColumnsCommand {
		bool lastEnabled;
		public UnhideColumnsContextMenuItemCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.UnhideColumnsContextMenuItem; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_UnhideColumnsContextMenuItem; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_UnhideColumnsContextMenuItemDescription; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
			base.UpdateUIStateCore(state);
			// The column check is evaluated on every update, together with
			// the base state.
			state.Enabled &= HideUnhideRowsColumnsUpdateUIState.IsEnabled(ActiveSheet, InnerControl, false);
			state.Visible = state.Enabled;
			// Remembered for the next update.
			lastEnabled = state.Enabled;
		}
	}
}
