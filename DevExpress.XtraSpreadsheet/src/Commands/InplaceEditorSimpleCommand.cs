/*
 * Base for commands that act on the control's in-place cell editor. It gives them no menu caption
 * or description, and an InplaceEditor shortcut to the inner control's editor.
 */
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Utils.Commands;

namespace DevExpress.XtraSpreadsheet.Commands {
	public abstract class InplaceEditorSimpleCommand : SpreadsheetMenuItemSimpleCommand {
		protected InplaceEditorSimpleCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected InnerCellInplaceEditor InplaceEditor { get { return InnerControl.InplaceEditor; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			// By default the command is enabled only while an editor is open and content is
			// editable, and subclasses such as the begin-edit command override this rule.
			state.Enabled = IsContentEditable && InnerControl.IsInplaceEditorActive;
		}
	}
}
