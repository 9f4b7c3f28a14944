/*
 * Moves the active cell one step after Enter, in the direction set by the selection behavior
 * option, and returns the move method's result. With mode None it only requests a redraw and
 * returns false. The command is disabled in reference edit mode or when no sheet is active.
 */
#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region SelectionMoveActiveCellOnEnterPressCommand
	public class SelectionMoveActiveCellOnEnterPressCommand : SpreadsheetSelectionCommand {
		public SelectionMoveActiveCellOnEnterPressCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveActiveCellOnEnterPress; } }
		protected internal override bool ChangeSelection() {
			switch(Options.InnerBehavior.Selection.MoveActiveCellMode) {
				case MoveActiveCellModeOnEnterPress.Down:
					return Selection.MoveActiveCellDown();
				case MoveActiveCellModeOnEnterPress.Left:
					return Selection.MoveActiveCellLeft();
				case MoveActiveCellModeOnEnterPress.Right:
					return Selection.MoveActiveCellRight();
				case MoveActiveCellModeOnEnterPress.Up:
					return Selection.MoveActiveCellUp();
				case MoveActiveCellModeOnEnterPress.None:
					// No movement happens, but a redraw is still requested.
					DocumentModel.InnerApplyChanges(Model.DocumentModelChangeActions.Redraw);
					return false;
				default:
					return false;
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			base.UpdateUIStateCore(state);
			state.Enabled = !DocumentModel.ReferenceEditMode && ActiveSheet != null;
		}
	}
	#endregion
}
