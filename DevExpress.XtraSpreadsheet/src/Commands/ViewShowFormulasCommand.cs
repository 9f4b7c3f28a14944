/*
 * Toggles whether the active sheet's view shows formulas instead of values. UpdateUIStateCore
 * reports the current setting as Checked. ForceExecute writes the opposite of that Checked value
 * inside a UI update bracket, so each execution flips the setting.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services.Implementation;
namespace DevExpress.XtraSpreadsheet.Commands {
	public class ViewShowFormulasCommand : SpreadsheetCommand {
		public ViewShowFormulasCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewShowFormulas; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewShowFormulas; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewShowFormulasDescription; } }
		public override string ImageName { get { return "ShowFormulas"; } }
		/// <summary>
		/// The end notification sits in finally, so it is sent even if the model change throws.
		/// </summary>
		public override void ForceExecute(ICommandUIState state) {
			CheckExecutedAtUIThread();
			NotifyBeginCommandExecution(state);
			try {
				ModifyDocumentModel(state);
			}
			finally {
				NotifyEndCommandExecution(state);
			}
		}
		protected internal virtual void ModifyDocumentModel(ICommandUIState state) {
			DocumentModel.BeginUpdateFromUI();
			try {
				// Negating state.Checked turns this into a toggle, provided the state was filled
				// by UpdateUIStateCore.
				ActiveSheet.ActiveView.ShowFormulas = !state.Checked;
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			// Enabling needs no active in-place editor, an existing writable sheet and formulas
			// allowed; visibility depends only on the capability not being Hidden.
			state.Enabled = !InnerControl.IsAnyInplaceEditorActive && ActiveSheet != null && !ActiveSheet.ReadOnly &&
				InnerControl.DocumentModel.DocumentCapabilities.FormulasAllowed;
			state.Visible = InnerControl.DocumentModel.DocumentCapabilities.Formulas != DocumentCapability.Hidden;
			// Reads false when there is no active sheet.
			state.Checked = ActiveSheet != null && ActiveSheet.ActiveView.ShowFormulas;
		}
	}
}
