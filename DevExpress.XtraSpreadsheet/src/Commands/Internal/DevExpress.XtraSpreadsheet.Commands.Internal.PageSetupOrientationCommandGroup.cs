/*
 * Command group for the page orientation menu. Unlike the margins and paper-size groups, it takes
 * both its texts (through OfficeStringId overrides) and its image from the Office set. Execution
 * and enablement are inherited from PageSetupCommandGroupBase.
 */
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class PageSetupOrientationCommandGroup : PageSetupCommandGroupBase {
        public PageSetupOrientationCommandGroup(ISpreadsheetControl control) : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupOrientationCommandGroup; } }
        public override DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_PageOrientation; } }
        public override DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_PageOrientationDescription; } }
        public override string ImageName { get { return "PageOrientation"; } }
        protected override bool UseOfficeTextsAndImage { get { return true; } }
    }
}
