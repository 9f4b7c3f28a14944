/*
 * Moves the active cell left by calling Selection.MoveActiveCellLeft from a
 * SpreadsheetSelectionCommand.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionMoveActiveCellLeftCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionMoveActiveCellLeftCommand : SpreadsheetSelectionCommand {
		public SelectionMoveActiveCellLeftCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveActiveCellLeft; } }
		/// <summary>
		/// The boolean from MoveActiveCellLeft is returned unchanged to the base command.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.MoveActiveCellLeft();
		}
	}
}
#endregion
