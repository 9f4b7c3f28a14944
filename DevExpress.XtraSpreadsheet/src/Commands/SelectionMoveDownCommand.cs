/*
 * Moves the selection down by calling Selection.MoveDown from a SpreadsheetSelectionCommand.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionMoveDownCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionMoveDownCommand : SpreadsheetSelectionCommand {
		public SelectionMoveDownCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveDown; } }
		/// <summary>
		/// The boolean from MoveDown is returned unchanged to the base command.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.MoveDown();
		}
	}
}
#endregion
