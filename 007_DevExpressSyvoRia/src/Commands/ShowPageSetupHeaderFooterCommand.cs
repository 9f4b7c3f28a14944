using DevExpress.SyvoRia.Forms;
using DevExpress.SyvoRia.Localization;
using DevExpress.Office;
namespace DevExpress.SyvoRia.Commands {
    /// <summary>
    /// Opens the page setup dialog with the header/footer tab selected.
    /// </summary>
    public class ShowPageSetupHeaderFooterCommand : ShowPageSetupFormCommandBase {
        public ShowPageSetupHeaderFooterCommand(ISpreadsheetControl control)
            : base(control) {
        }
        public override PageSetupFormInitialTabPage InitialTabPage {
            get { return PageSetupFormInitialTabPage.HeaderFooter; }
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupHeaderFooter; } }
        public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_PageSetupHeaderFooter; } }
        public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_PageSetupHeaderFooterDescription; } }
        /// <summary>
        /// Every view model is accepted, so this command never rejects the dialog's input.
        /// </summary>
        public override bool Validate(PageSetupViewModel viewModel) {
            return true;
        }
        public override void ApplyChanges(PageSetupViewModel viewModel) {
            // All changes are applied by the base command.
            base.ApplyChanges(viewModel);
        }       
    }
}
