/*
 * Cancels an in-place cell edit. ExecuteCore first checks that it runs on the UI thread, then
 * calls Rollback on the inherited InplaceEditor, so the pending input is dropped rather than
 * committed through CommitBase as the end-edit commands do.
 */
using System.ComponentModel;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class InplaceCancelEditCommand : InplaceEditorSimpleCommand {
		public InplaceCancelEditCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		[Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InplaceCancelEdit; } }
		#endregion
		protected internal override void ExecuteCore() {
			CheckExecutedAtUIThread();
			// The base class enables this only while the in-place editor is active.
			InplaceEditor.Rollback();
		}
	}
}
