/*
 * Moves the active cell down by calling Selection.MoveActiveCellDown from a
 * SpreadsheetSelectionCommand.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionMoveActiveCellDownCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionMoveActiveCellDownCommand : SpreadsheetSelectionCommand {
		public SelectionMoveActiveCellDownCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveActiveCellDown; } }
		/// <summary>
		/// The boolean from MoveActiveCellDown is returned unchanged to the base command.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.MoveActiveCellDown();
		}
	}
}
#endregion
