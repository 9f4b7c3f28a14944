/*
 * Moves the active cell right by calling Selection.MoveActiveCellRight from a
 * SpreadsheetSelectionCommand.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionMoveActiveCellRightCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionMoveActiveCellRightCommand : SpreadsheetSelectionCommand {
		public SelectionMoveActiveCellRightCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveActiveCellRight; } }
		/// <summary>
		/// The boolean from MoveActiveCellRight is returned unchanged to the base command.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.MoveActiveCellRight();
		}
	}
}
#endregion
