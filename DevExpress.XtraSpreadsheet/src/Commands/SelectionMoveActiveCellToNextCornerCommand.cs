/*
 * Moves the active cell to the next corner by calling Selection.MoveActiveCellToNextCorner from a
 * SpreadsheetSelectionCommand.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionMoveActiveCellToNextCornerCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionMoveActiveCellToNextCornerCommand : SpreadsheetSelectionCommand {
		public SelectionMoveActiveCellToNextCornerCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveActiveCellToNextCorner; } }
		/// <summary>
		/// The result of MoveActiveCellToNextCorner is passed back to the base command unchanged.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.MoveActiveCellToNextCorner();
		}
	}
}
#endregion
