/*
 * Expands the selection to the top-left cell by calling Selection.ExpandToTopLeftCell inside the
 * expand-command base.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandToTopLeftCellCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandToTopLeftCellCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandToTopLeftCellCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandToTopLeftCell; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The result of ExpandToTopLeftCell is passed back to the base command unchanged.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandToTopLeftCell();
		}
	}
}
#endregion
