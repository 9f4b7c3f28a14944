/*
 * Toggles the edit mode of the open in-place cell editor. ExecuteCore checks that it runs on the
 * UI thread, then calls InplaceEditor.ToggleEditMode. The command keeps no state of its own, so
 * any mode change is held by the editor.
 */
using System.ComponentModel;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class InplaceToggleEditModeCommand : InplaceEditorSimpleCommand {
		public InplaceToggleEditModeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		[Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InplaceToggleEditMode; } }
		#endregion
		protected internal override void ExecuteCore() {
			CheckExecutedAtUIThread();
			// The inherited UI state enables this only while the in-place editor is active.
			InplaceEditor.ToggleEditMode();
		}
	}
}
