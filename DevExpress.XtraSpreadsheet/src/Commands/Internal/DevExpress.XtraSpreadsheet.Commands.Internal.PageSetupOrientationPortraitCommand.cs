/*
 * Command that sets the page orientation of the active sheet to portrait: the active chartsheet if
 * there is one, otherwise the active worksheet. ExecuteCore writes the value inside a model update
 * pair. UpdateUIStateCore shows the command as checked when that same print setup is already
 * portrait.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class PageSetupOrientationPortraitCommand : SpreadsheetMenuItemSimpleCommand {
        public PageSetupOrientationPortraitCommand(ISpreadsheetControl control) : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupOrientationPortrait; } }
        public override DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_PageOrientationPortrait; } }
        public override DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_PageOrientationPortraitDescription; } }
        protected override bool UseOfficeTextsAndImage { get { return true; } }
        public override string ImageName { get { return "PageOrientationPortrait"; } }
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
                PrintSetup.Orientation = ModelPageOrientation.Portrait;
            }
            finally {
                DocumentModel.EndUpdate();
            }
        }
        /// <summary>
        /// Disabled when content isn't editable or any in-place cell editor is open. The sheet's
        /// ReadOnly flag is not checked here. Checked compares for equality with Portrait, so at
        /// most one of this and the landscape command is checked at a time.
        /// </summary>
        protected override void UpdateUIStateCore(ICommandUIState state) {
            state.Enabled = IsContentEditable && !InnerControl.IsAnyInplaceEditorActive;
            state.Visible = true;
            state.Checked = PrintSetup.Orientation == ModelPageOrientation.Portrait;
        }
    }
}
