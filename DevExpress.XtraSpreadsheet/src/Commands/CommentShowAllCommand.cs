/*
 * Command registered under the ReviewShowAllComment id, with no menu caption or description
 * string. Its UI-state override leaves the state as it was passed in.
 */
#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region CommentShowAllCommand
	public class CommentShowAllCommand : SpreadsheetMenuItemSimpleCommand {
		public CommentShowAllCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ReviewShowAllComment; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		#endregion
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
			}
			finally {
				// The finally block closes the update opened above even if the body throws.
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
		}
	}
	#endregion
}
