using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Internal;
using DevExpress.Utils.Commands;

namespace DevExpress.SyvoRia.Commands {
	/// <summary>
	/// Base for commands that act on the in-place editor; these commands have no menu caption or
	/// description of their own.
	/// </summary>
	public abstract class InplaceEditorSimpleCommand : SpreadsheetMenuItemSimpleCommand {
		protected InplaceEditorSimpleCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_None; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_None; } }
		protected InnerCellInplaceEditor InplaceEditor { get { return InnerControl.InplaceEditor; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			// Enabled only when content is editable and an editor is already open.
			state.Enabled = IsContentEditable && InnerControl.IsInplaceEditorActive;
		}
	}
}
