/*
 * Base for selection commands that extend the selection. It keeps the inherited UI state but also
 * disables the command when the document's selection options forbid extending.
 */
#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Model;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region SpreadsheetSelectionExpandCommand (abstract class)
	public abstract class SpreadsheetSelectionExpandCommand : SpreadsheetSelectionCommand {
		protected SpreadsheetSelectionExpandCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			base.UpdateUIStateCore(state);
			state.Enabled &= AllowExpandSelection(DocumentModel);
		}
		/// <summary>
		/// Because it is static, it needs only a DocumentModel, not a command instance.
		/// </summary>
		internal static bool AllowExpandSelection(DocumentModel documentModel) {
			return documentModel.BehaviorOptions.Selection.AllowExtendSelection;
		}
	}
	#endregion
}
