/*
 * Margins command that hands its base a fixed narrow margin set. Every value is written in twips
 * (1/1440 inch) and passed through the document's unit converter, so the stored numbers are in
 * whatever model units the document uses.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class PageSetupMarginsNarrowCommand : PageSetupMarginsCommandBase {
        public PageSetupMarginsNarrowCommand(ISpreadsheetControl control) : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupMarginsNarrow; } }
        public override DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_PageMarginsNarrow; } }
        public override DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_PageMarginsNarrowDescription; } }
        public override string ImageName { get { return "PageMarginsNarrow"; } }
        protected override bool UseOfficeTextsAndImage { get { return true; } }
        /// <summary>
        /// A new MarginsInfo is built on every call, so no instance is shared between calls or
        /// documents.
        /// </summary>
        protected override MarginsInfo CreatePredefinedValue() {
            DevExpress.Office.DocumentModelUnitConverter unitConverter = DocumentModel.UnitConverter;
            MarginsInfo margins = new MarginsInfo();
            // Left and right margins: 360 / 1440 = 0.25 inch each.
            margins.Left = unitConverter.TwipsToModelUnits(360);
            margins.Right = unitConverter.TwipsToModelUnits(360);
            // Top and bottom margins: 1080 / 1440 = 0.75 inch each.
            margins.Top = unitConverter.TwipsToModelUnits(1080);
            margins.Bottom = unitConverter.TwipsToModelUnits(1080);
            // Header and footer: 432 / 1440 = 0.3 inch each.
            margins.Header = unitConverter.TwipsToModelUnits(432);
            margins.Footer = unitConverter.TwipsToModelUnits(432);
            return margins;
        }
    }
}
