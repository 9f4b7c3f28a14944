/*
 * Reverse of the Enter-press move: it reads the same move mode but steps the opposite way, so Down
 * moves up and Left moves right. Mode None only requests a redraw, and None and any unlisted mode
 * return false.
 */
#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region SelectionMoveActiveCellOnEnterPressReverseCommand
	public class SelectionMoveActiveCellOnEnterPressReverseCommand : SpreadsheetSelectionCommand {
		public SelectionMoveActiveCellOnEnterPressReverseCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveActiveCellOnEnterPressReverse; } }
		protected internal override bool ChangeSelection() {
			switch(Options.InnerBehavior.Selection.MoveActiveCellMode) {
				case MoveActiveCellModeOnEnterPress.Down:
					return Selection.MoveActiveCellUp();
				case MoveActiveCellModeOnEnterPress.Left:
					return Selection.MoveActiveCellRight();
				case MoveActiveCellModeOnEnterPress.Right:
					return Selection.MoveActiveCellLeft();
				case MoveActiveCellModeOnEnterPress.Up:
					return Selection.MoveActiveCellDown();
				// Returning false reports that the selection did not change.
				case MoveActiveCellModeOnEnterPress.None:
					DocumentModel.InnerApplyChanges(Model.DocumentModelChangeActions.Redraw);
					return false;
				default:
					return false;
			}
		}
	}
	#endregion
}
