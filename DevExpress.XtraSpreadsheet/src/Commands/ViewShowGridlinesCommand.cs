/*
 * Toggles gridline display in the active sheet's view. UpdateUIStateCore reports the current
 * ShowGridlines value as Checked. ForceExecute writes the opposite of the passed state's Checked,
 * between the begin and end execution notifications.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Services;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Utils.Commands;
	using DevExpress.XtraSpreadsheet.Forms;
	#region ViewShowGridlinesCommand
	public class ViewShowGridlinesCommand : SpreadsheetCommand {
		public ViewShowGridlinesCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewShowGridlines; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewShowGridlines; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewShowGridlinesDescription; } }
		#endregion
		#region ExecuteWithState
		public override void ForceExecute(ICommandUIState state) {
			CheckExecutedAtUIThread();
			NotifyBeginCommandExecution(state);
			try {
				ModifyDocumentModel(state);
			}
			finally {
				// Placed in finally so the end notification is sent even if the model change
				// throws.
				NotifyEndCommandExecution(state);
			}
		}
		#endregion
		protected internal virtual void ModifyDocumentModel(ICommandUIState state) {
			// Inverts Checked: with a state filled by UpdateUIStateCore, gridlines that are shown
			// (Checked true) become hidden. This expects an active sheet, and Enabled is false
			// without one.
			ActiveSheet.ActiveView.ShowGridlines = !state.Checked;
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			state.Enabled = ActiveSheet != null && !InnerControl.IsAnyInplaceEditorActive;
			state.Visible = true;
			// Checked mirrors the current setting, which is what lets ModifyDocumentModel flip it.
			state.Checked = ActiveSheet != null && ActiveSheet.ActiveView.ShowGridlines;
		}
	}
	#endregion
}
