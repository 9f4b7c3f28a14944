/*
 * Moves the active cell up by calling Selection.MoveActiveCellUp from a
 * SpreadsheetSelectionCommand.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionMoveActiveCellUpCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionMoveActiveCellUpCommand : SpreadsheetSelectionCommand {
		public SelectionMoveActiveCellUpCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveActiveCellUp; } }
		/// <summary>
		/// The boolean from MoveActiveCellUp is returned unchanged to the base command.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.MoveActiveCellUp();
		}
	}
}
#endregion
