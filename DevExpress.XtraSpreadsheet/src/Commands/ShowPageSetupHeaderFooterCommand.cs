/*
 * Opens the page setup dialog with the header and footer tab shown first. Validate accepts every
 * view model, and ApplyChanges only delegates to the base implementation.
 */
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office;
namespace DevExpress.XtraSpreadsheet.Commands {
    public class ShowPageSetupHeaderFooterCommand : ShowPageSetupFormCommandBase {
        public ShowPageSetupHeaderFooterCommand(ISpreadsheetControl control)
            : base(control) {
        }
        public override PageSetupFormInitialTabPage InitialTabPage {
            get { return PageSetupFormInitialTabPage.HeaderFooter; }
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupHeaderFooter; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PageSetupHeaderFooter; } }
        public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PageSetupHeaderFooterDescription; } }
        /// <summary>
        /// Returns true for any view model, so this command adds no header or footer check of its
        /// own.
        /// </summary>
        public override bool Validate(PageSetupViewModel viewModel) {
            return true;
        }
        public override void ApplyChanges(PageSetupViewModel viewModel) {
            base.ApplyChanges(viewModel);
        }       
    }
}
