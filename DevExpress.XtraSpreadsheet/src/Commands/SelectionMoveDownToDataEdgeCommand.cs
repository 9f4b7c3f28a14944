/*
 * Moves the selection down to the data edge by calling Selection.MoveDownToDataEdge from a
 * SpreadsheetSelectionCommand.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionMoveDownToDataEdgeCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionMoveDownToDataEdgeCommand : SpreadsheetSelectionCommand {
		public SelectionMoveDownToDataEdgeCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMoveDownToDataEdge; } }
		/// <summary>
		/// The result of MoveDownToDataEdge is returned to the base command unchanged.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.MoveDownToDataEdge();
		}
	}
}
#endregion
