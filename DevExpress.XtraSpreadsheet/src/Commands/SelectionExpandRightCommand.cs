/*
 * Expands the selection to the right by calling Selection.ExpandRight, within the
 * SpreadsheetSelectionExpandCommand flow.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandRightCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandRightCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandRightCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandRight; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The boolean from ExpandRight is returned unchanged to the base command.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandRight();
		}
	}
}
#endregion
