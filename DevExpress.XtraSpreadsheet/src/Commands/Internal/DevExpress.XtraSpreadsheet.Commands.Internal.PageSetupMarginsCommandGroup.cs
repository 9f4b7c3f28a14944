/*
 * Command group for the page margins menu. It supplies its id, a caption and description from
 * XtraSpreadsheetStringId, and the PageMargins image name. It overrides neither execution nor UI
 * state, so both come from PageSetupCommandGroupBase.
 */
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class PageSetupMarginsCommandGroup : PageSetupCommandGroupBase {
        public PageSetupMarginsCommandGroup(ISpreadsheetControl control) : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupMarginsCommandGroup; } }
        public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_PageSetupMarginsCommandGroup; } }
        public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_PageSetupMarginsCommandGroupDescription; } }
        public override string ImageName { get { return "PageMargins"; } }
        /// <summary>
        /// Only the image is flagged as Office-sourced here. The texts stay with the spreadsheet
        /// string ids above, unlike the orientation group, which sets UseOfficeTextsAndImage.
        /// </summary>
        protected override bool UseOfficeImage { get { return true; } }
    }
}
