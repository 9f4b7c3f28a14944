/*
 * Expands the selection up to the data edge by calling Selection.ExpandUpToDataEdge inside the
 * expand-command base.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandUpToDataEdgeCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandUpToDataEdgeCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandUpToDataEdgeCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandUpToDataEdge; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The result of ExpandUpToDataEdge is passed back to the base command as is.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandUpToDataEdge();
		}
	}
}
#endregion
