/*
 * Unhides the rows of the selected ranges on the active sheet. Modify receives one range at a
 * time; after unhiding, it keeps the model's copied ranges.
 */
using DevExpress.Office.Layout;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region Unhide Rows
	public class UnhideRowsCommand : SpreadsheetSelectedRangeByRangeCommand {
		public UnhideRowsCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.UnhideRows; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_UnhideRows; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_UnhideRowsDescription; } }
		protected internal override void Modify(CellRange range) {
			// This is computed before unhiding, since afterwards row 0 would be visible. Example:
			// for rows 0 to 4 with row 0 hidden, the sheet scrolls to row 0; a range starting at
			// row 3 never scrolls.
			bool isZeroRowInVisibleArea = range.TopRowIndex == 0 && !ActiveSheet.IsRowVisible(range.TopRowIndex);
			ActiveSheet.UnhideRows(range.TopRowIndex, range.BottomRowIndex);
			if (isZeroRowInVisibleArea)
				ActiveSheet.ScrollToRow(range.TopRowIndex);
			DocumentModel.KeepCopiedRanges();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Disabled when no sheet is active, a drawing is selected or an in-place editor is
			// open. The protection check passes only when Protection is set and row formatting is
			// not locked.
			ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.Row.Unhide, ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsInplaceEditorActive);
			ApplyActiveSheetProtection(state, Protection != null && !Protection.FormatRowsLocked);
		}
	}
	#endregion
}
