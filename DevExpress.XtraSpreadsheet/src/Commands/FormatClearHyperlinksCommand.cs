/*
 * Removes hyperlinks from each selected range through the base class's per-range loop, guarding
 * each range with a narrower CheckError. That check only asks whether the pivot tables allow the
 * selected ranges to be removed. Unlike the base version, it neither deletes pivot tables nor
 * checks bounded ranges.
 */
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatClearHyperlinksCommand
	public class FormatClearHyperlinksCommand : ClearSelectedCellsCommand {
		public FormatClearHyperlinksCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatClearHyperlinks; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatClearHyperlinks; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatClearHyperlinksDescription; } }
		protected internal override void ModifyRange(CellRange range) {
			// If the pivot check fails, the error is reported and this range keeps its hyperlinks.
			if (!CheckError())
				ActiveSheet.ClearHyperlinks(range, false, true, ErrorHandler);
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			ApplyActiveSheetProtection(state);
		}
		protected internal override bool CheckError() {
			PivotTableCollection collection = ActiveSheet.PivotTables;
			IModelErrorInfo check = collection.CanRangesRemove(ActiveSheet.Selection.SelectedRanges, true, RemoveCellMode.ShiftCellsLeft);
			if (check != null) {
				ErrorHandler.HandleError(check);
				return true;
			}
			return false;
		}
	}
	#endregion
}
