/*
 * Expands the selection to the left column by calling Selection.ExpandToLeftColumn inside the
 * expand-command base.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
#region SelectionExpandToLeftColumnCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	public class SelectionExpandToLeftColumnCommand : SpreadsheetSelectionExpandCommand {
		public SelectionExpandToLeftColumnCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandToLeftColumn; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The boolean from ExpandToLeftColumn is passed back to the base command unchanged.
		/// </summary>
		protected internal override bool ChangeSelection() {
			return Selection.ExpandToLeftColumn();
		}
	}
}
#endregion
