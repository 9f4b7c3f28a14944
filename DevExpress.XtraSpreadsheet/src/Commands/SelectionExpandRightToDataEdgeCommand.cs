/*
 * Expands the selection right to the data edge by calling Selection.ExpandRightToDataEdge inside
 * the expand-command base.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandRightToDataEdgeCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandRightToDataEdgeCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandRightToDataEdgeCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandRightToDataEdge; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The result of ExpandRightToDataEdge is passed back to the base command as is.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandRightToDataEdge();
		}
	}
}
#endregion
