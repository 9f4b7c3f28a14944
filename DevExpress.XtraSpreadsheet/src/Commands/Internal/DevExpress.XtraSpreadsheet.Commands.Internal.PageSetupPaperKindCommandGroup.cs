/*
 * Command group for the paper size menu. It supplies its id, a caption and description from
 * XtraSpreadsheetStringId, and the PaperSize image name. Execution and enablement are inherited
 * from PageSetupCommandGroupBase.
 */
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class PageSetupPaperKindCommandGroup : PageSetupCommandGroupBase {
        public PageSetupPaperKindCommandGroup(ISpreadsheetControl control) : base(control) {
        }
        public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_PageSetupPaperKindCommandGroup; } }
        public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_PageSetupPaperKindCommandGroupDescription; } }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupPaperKindCommandGroup; } }
        public override string ImageName { get { return "PaperSize"; } }
        /// <summary>
        /// Only the image is flagged as Office-sourced. The texts stay with the spreadsheet string
        /// ids above.
        /// </summary>
        protected override bool UseOfficeImage { get { return true; } }
    }
}
