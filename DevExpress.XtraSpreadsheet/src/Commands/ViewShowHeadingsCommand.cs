/*
 * Toggles row and column headers in the active sheet's view. UpdateUIStateCore reports the current
 * ShowRowColumnHeaders value as Checked. ForceExecute stores its inverse, between the begin and
 * end execution notifications.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Services;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Utils.Commands;
	#region ViewShowHeadingsCommand
	public class ViewShowHeadingsCommand : SpreadsheetCommand {
		public ViewShowHeadingsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewShowHeadings; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewShowHeadings; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewShowHeadingsDescription; } }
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
			// Writes the inverse of Checked: with a state from UpdateUIStateCore, visible headers
			// (Checked true) become hidden. This expects an active sheet, and Enabled is false
			// without one.
			ActiveSheet.ActiveView.ShowRowColumnHeaders = !state.Checked;
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			state.Enabled = ActiveSheet != null && !InnerControl.IsAnyInplaceEditorActive;
			state.Visible = true;
			// Checked reflects the current header setting, so the next execution flips it.
			state.Checked = ActiveSheet != null && ActiveSheet.ActiveView.ShowRowColumnHeaders;
		}
	}
	#endregion
}
