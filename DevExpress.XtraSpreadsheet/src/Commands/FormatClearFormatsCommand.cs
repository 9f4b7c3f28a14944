/*
 * Clears cell formatting across the whole selection in one call rather than range by range. It
 * then applies the default table style name through ApplyStyleToActiveTableBases. ExecuteCore is
 * replaced here and never calls ModifyRange, so that method is empty.
 */
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatClearFormatsCommand
	public class FormatClearFormatsCommand : ClearSelectedCellsCommand {
		public FormatClearFormatsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatClearFormats; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatClearFormats; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatClearFormatsDescription; } }
		public override string ImageName { get { return "ClearFormats"; } }
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
				// AsRange turns the whole selection into one CellRangeBase, so ClearFormats
				// handles all selected cells in a single call.
				CellRangeBase range = ActiveSheet.Selection.AsRange();
				ActiveSheet.ClearFormats(range, ErrorHandler);
				ActiveSheet.ApplyStyleToActiveTableBases(TableStyleName.DefaultStyleName.Name, false);
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected internal override void ModifyRange(CellRange range) {
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			ApplyActiveSheetProtection(state, Protection != null && !Protection.FormatCellsLocked);
		}
		protected internal override void ApplyActiveSheetProtection(DevExpress.Utils.Commands.ICommandUIState state, bool option) {
			// This override disables the command only when there is no active sheet or the sheet
			// is read-only. In every other case it leaves the state set by the base unchanged.
			if (ActiveSheet == null || ActiveSheet.ReadOnly) {
				state.Enabled = false;
				return;
			}
		}
	}
	#endregion
}
