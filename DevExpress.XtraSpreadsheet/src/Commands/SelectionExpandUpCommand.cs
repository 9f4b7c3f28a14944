/*
 * Expands the selection upward by calling Selection.ExpandUp, within the
 * SpreadsheetSelectionExpandCommand flow.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandUpCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandUpCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandUpCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandUp; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The boolean from ExpandUp is returned unchanged to the base command.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandUp();
		}
	}
}
#endregion
