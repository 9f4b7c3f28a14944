/*
 * Clears the active sheet's print area as a menu command. The command is enabled only when the
 * control's print restriction allows it, a sheet is active, no drawing is selected, no in-place
 * editor is open, and PrintAreaCalculator reports the sheet's print range as valid.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
    #region PageSetupClearPrintAreaCommand
    public class PageSetupClearPrintAreaCommand : SpreadsheetMenuItemSimpleCommand {
        public PageSetupClearPrintAreaCommand(ISpreadsheetControl control)
            : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupClearPrintArea; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PageSetupClearPrintArea; } }
        public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PageSetupClearPrintAreaDescription; } }
        protected internal override void ExecuteCore() {
            ActiveSheet.ClearPrintRange();
        }
        protected override void UpdateUIStateCore(ICommandUIState state) {
            ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.Print,
                ActiveSheet != null && ActiveSheet.Selection.IsDrawingSelected == false && !InnerControl.IsAnyInplaceEditorActive);
            // The restriction check may already have disabled the command. Returning here keeps
            // that result, so the print-range test cannot turn the command back on.
            if (!state.Enabled)
                return;
            state.Enabled = PrintAreaCalculator.PrintRangeIsValid(ActiveSheet, true);
        }
    }
    #endregion
}
