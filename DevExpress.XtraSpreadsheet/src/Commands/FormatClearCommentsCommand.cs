/*
 * Removes comments from each selected range through the base class's per-range loop, with no
 * pivot-table or bounded-range check. The UI state adds the active sheet's protection rules on top
 * of the base conditions.
 */
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatClearCommentsCommand
	public class FormatClearCommentsCommand : ClearSelectedCellsCommand {
		public FormatClearCommentsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatClearComments; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatClearComments; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatClearCommentsDescription; } }
		protected internal override void ModifyRange(CellRange range) {
			ActiveSheet.ClearComments(range);
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			// Runs after the base so that protection can still disable a command the base enabled.
			ApplyActiveSheetProtection(state);
		}
	}
	#endregion
}
