using System.ComponentModel;
using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Internal;

namespace DevExpress.SyvoRia.Commands {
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
