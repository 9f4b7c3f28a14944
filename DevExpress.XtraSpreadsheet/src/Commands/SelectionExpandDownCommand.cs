/*
 * Expands the selection downward by calling Selection.ExpandDown, within the
 * SpreadsheetSelectionExpandCommand flow.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandDownCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandDownCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandDownCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandDown; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The boolean from ExpandDown is returned unchanged to the base command.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandDown();
		}
	}
}
#endregion
