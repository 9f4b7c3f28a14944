/*
 * Commits and closes the in-place comment editor as one UI update. ExecuteCore commits the
 * editor's content and then deactivates it, inside a BeginUpdateFromUI/EndUpdateFromUI pair, and
 * the command is enabled only while that editor is active.
 */
#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region CommentCloseEditorCommand
	public class CommentCloseEditorCommand : SpreadsheetMenuItemSimpleCommand {
		public CommentCloseEditorCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.CommentCloseEditor; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId {
			get {
				return XtraSpreadsheetStringId.MenuCmd_None;
			}
		}
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
				InnerCommentInplaceEditor editor = InnerControl.InnerCommentInplaceEditor;
				// Commit comes before Deactivate so the content is committed while the editor is
				// still active; the finally block ends the update even if either call throws.
				editor.Commit();
				editor.Deactivate();
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			state.Enabled = InnerControl.IsCommentInplaceEditorActive;
		}
	}
	#endregion
}
