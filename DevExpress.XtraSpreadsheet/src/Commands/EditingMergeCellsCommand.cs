/*
 * Merges a range into one merged region through the active sheet, while the overridden properties
 * give this command its caption, description, id and image.
 */
using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region EditingMergeCellsCommand
	public class EditingMergeCellsCommand : EditingMergeCellsCommandBase {
		public EditingMergeCellsCommand(ISpreadsheetControl control) : base(control) { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingMergeCells; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingMergeCellsDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingMergeCells; } }
		public override string ImageName { get { return "EditingMergeCells"; } }
		/// <summary>
		/// Merges the range as a whole with the sheet's default merge and forces no alignment,
		/// unlike merge-and-center.
		/// </summary>
		protected override void ModifyCore(Model.CellRangeBase range) {
			// Unlike merge-across, this overload takes no mode or flag, and any merge problem is
			// passed to ErrorHandler instead of being handled in this method.
			ActiveSheet.MergeCells(range, ErrorHandler);
		}
	}
	#endregion
}
