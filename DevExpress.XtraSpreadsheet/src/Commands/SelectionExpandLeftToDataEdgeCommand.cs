/*
 * Expands the selection left to the data edge by calling Selection.ExpandLeftToDataEdge inside the
 * expand-command base.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandLeftToDataEdgeCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandLeftToDataEdgeCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandLeftToDataEdgeCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandLeftToDataEdge; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The result of ExpandLeftToDataEdge is passed back to the base command as is.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandLeftToDataEdge();
		}
	}
}
#endregion
