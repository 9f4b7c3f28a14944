/*
 * Command that sets the page orientation of the active sheet to landscape: the active chartsheet
 * if there is one, otherwise the active worksheet. ExecuteCore writes the value inside a model
 * update pair. UpdateUIStateCore shows the command as checked when that same print setup is
 * already landscape.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class PageSetupOrientationLandscapeCommand : SpreadsheetMenuItemSimpleCommand {
        public PageSetupOrientationLandscapeCommand(ISpreadsheetControl control) : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupOrientationLandscape; } }
        public override DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_PageOrientationLandscape; } }
        public override DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_PageOrientationLandscapeDescription; } }
        protected override bool UseOfficeTextsAndImage { get { return true; } }
        public override string ImageName { get { return "PageOrientationLandscape"; } }
        /// <summary>
        /// Resolved again on every access, not cached, so ExecuteCore and UpdateUIStateCore always
        /// act on the sheet that is active at that moment. A null ActiveChartsheet selects the
        /// worksheet's print setup.
        /// </summary>
        PrintSetupBase PrintSetup {
            get {
                Chartsheet chartsheet = DocumentModel.ActiveChartsheet;
                if (chartsheet == null)
                    return ActiveSheet.PrintSetup;
                return chartsheet.Properties.PrintSetup;
            }
        }
        /// <summary>
        /// EndUpdate is in finally so every BeginUpdate is matched, even if assigning Orientation
        /// throws.
        /// </summary>
        protected internal override void ExecuteCore() {
            DocumentModel.BeginUpdate();
            try {
                PrintSetup.Orientation = ModelPageOrientation.Landscape;
            }
            finally {
                DocumentModel.EndUpdate();
            }
        }
        /// <summary>
        /// Disabled when content isn't editable or any in-place cell editor is open. The sheet's
        /// ReadOnly flag is not checked here. Checked compares for equality with Landscape, so at
        /// most one of this and the portrait command is checked at a time.
        /// </summary>
        protected override void UpdateUIStateCore(ICommandUIState state) {
            state.Enabled = IsContentEditable && !InnerControl.IsAnyInplaceEditorActive;
            state.Visible = true;
            state.Checked = PrintSetup.Orientation == ModelPageOrientation.Landscape;
        }
    }
}
