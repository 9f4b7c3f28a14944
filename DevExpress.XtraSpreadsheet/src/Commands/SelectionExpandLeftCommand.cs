/*
 * Expands the selection to the left by calling Selection.ExpandLeft, within the
 * SpreadsheetSelectionExpandCommand flow.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandLeftCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandLeftCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandLeftCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandLeft; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The boolean from ExpandLeft is returned unchanged to the base command.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandLeft();
		}
	}
}
#endregion
