/*
 * Toggles whether the active sheet prints its row and column headings. UpdateUIStateCore copies
 * the sheet's PrintHeadings flag into the checked state, and ForceExecute writes the negation of
 * that checked state back, so each run flips the flag. The model change runs between begin and end
 * notifications, and the end notification is sent even if the change throws.
 */
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Commands {
    public class PageSetupPrintHeadingsCommand : SpreadsheetCommand {
        public PageSetupPrintHeadingsCommand(ISpreadsheetControl control)
            : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupPrintHeadings; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PageSetupPrintHeadings; } }
        public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PageSetupPrintHeadingsDescription; } }
        public override void ForceExecute(ICommandUIState state) {
            CheckExecutedAtUIThread();
            NotifyBeginCommandExecution(state);
            try {
                ModifyDocumentModel(state);
            } finally {
                NotifyEndCommandExecution(state);
            }
        }
        protected internal virtual void ModifyDocumentModel(ICommandUIState state) {
            // The checked state is read as the current value. For example, a state with Checked
            // false, as set when headings are off, sets PrintHeadings to true.
            ActiveSheet.PrintSetup.PrintHeadings = !state.Checked;
        }
        protected override void UpdateUIStateCore(ICommandUIState state) {
            CheckExecutedAtUIThread();
            state.Enabled = ActiveSheet != null && !InnerControl.IsAnyInplaceEditorActive;
            state.Visible = true; 
            // With no active sheet the command appears unchecked and disabled, but it stays
            // visible.
            state.Checked = ActiveSheet != null ? ActiveSheet.PrintSetup.PrintHeadings : false;
        }
    }
}
