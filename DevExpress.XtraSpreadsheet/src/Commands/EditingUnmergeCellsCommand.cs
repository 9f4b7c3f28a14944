using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region EditingUnmergeCellsCommand
	public class EditingUnmergeCellsCommand : EditingMergeCellsCommandBase {
		public EditingUnmergeCellsCommand(ISpreadsheetControl control) : base(control) { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingUnmergeCells; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingUnmergeCellsDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingUnmergeCells; } }
		public override string ImageName { get { return "EditingUnmergeCells"; } }
		/// <summary>
		/// Calls ModifyCore directly, so whatever the base Modify does around ModifyCore is
		/// bypassed for this command.
		/// </summary>
		protected internal override void Modify(Model.CellRangeBase range) {
			ModifyCore(range);
		}
		protected override void ModifyCore(Model.CellRangeBase range) {
			// Unlike the unmerge branch of the merge-and-center toggle, no alignment is forced
			// here.
			ActiveSheet.UnMergeCells(range, ErrorHandler);
		}
	}  
	#endregion
}
