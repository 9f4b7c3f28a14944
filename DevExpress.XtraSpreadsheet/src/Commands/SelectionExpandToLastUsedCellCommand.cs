/*
 * Expands the selection to the last used cell by calling Selection.ExpandToLastUsedCell inside the
 * expand-command base.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandToLastUsedCellCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandToLastUsedCellCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandToLastUsedCellCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandToLastUsedCell; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The result of ExpandToLastUsedCell is passed back to the base command unchanged.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandToLastUsedCell();
		}
	}
}
#endregion
