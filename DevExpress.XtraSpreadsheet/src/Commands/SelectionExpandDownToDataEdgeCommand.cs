/*
 * Expands the selection down to the data edge by calling Selection.ExpandDownToDataEdge inside the
 * expand-command base.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandDownToDataEdgeCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandDownToDataEdgeCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandDownToDataEdgeCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandDownToDataEdge; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The result of ExpandDownToDataEdge is passed back to the base command as is.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandDownToDataEdge();
		}
	}
}
#endregion
