/*
 * Moves the selection left by calling Selection.MoveLeft from a SpreadsheetSelectionCommand.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionMoveLeftCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionMoveLeftCommand : SpreadsheetSelectionCommand {
		public SelectionMoveLeftCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveLeft; } }
		/// <summary>
		/// The boolean from MoveLeft is returned unchanged to the base command.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.MoveLeft();
		}
	}
}
#endregion
