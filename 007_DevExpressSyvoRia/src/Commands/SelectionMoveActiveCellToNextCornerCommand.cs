using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Localization;
#region SelectionMoveActiveCellToNextCornerCommand
namespace DevExpress.SyvoRia.Commands {
	public class SelectionMoveActiveCellToNextCornerCommand : SpreadsheetSelectionCommand {
		public SelectionMoveActiveCellToNextCornerCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveActiveCellToNextCorner; } }
		/// <summary>
		/// Moves the active cell to the next corner of the selection. The bool from Selection is
		/// returned unchanged.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.MoveActiveCellToNextCorner();
		}
	}
}
#endregion
