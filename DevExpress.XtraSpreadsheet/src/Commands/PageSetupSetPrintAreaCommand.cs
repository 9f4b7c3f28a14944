/*
 * Makes the current selection the active sheet's print area. BeforeModifying empties the existing
 * print range and Modify adds one range to it. Calling BeforeModifying once and then Modify for
 * each selected range therefore leaves the print area equal to the selection.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
    #region PageSetupSetPrintAreaCommand
    public class PageSetupSetPrintAreaCommand : SpreadsheetSelectedRangesCommand {
        public PageSetupSetPrintAreaCommand(ISpreadsheetControl control)
            : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupSetPrintArea; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PageSetupSetPrintArea; } }
        public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PageSetupSetPrintAreaDescription; } }
        public override string ImageName { get { return "PrintArea"; } }
        protected internal override void BeforeModifying() {
            // Clearing first makes the command replace the old print area instead of adding the
            // new ranges to it.
            ActiveSheet.ClearPrintRange();
        }
        protected internal override void Modify(CellRangeBase range) {
            ActiveSheet.AddPrintRangeCore(range);
        }
        protected override void UpdateUIStateCore(ICommandUIState state) {
            // Unlike the clear command, enablement does not require an existing valid print range,
            // because any selection that is not a drawing can become one.
            ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.Print,
                ActiveSheet != null && ActiveSheet.Selection.IsDrawingSelected == false && !InnerControl.IsAnyInplaceEditorActive);
        }
    }
    #endregion
}
