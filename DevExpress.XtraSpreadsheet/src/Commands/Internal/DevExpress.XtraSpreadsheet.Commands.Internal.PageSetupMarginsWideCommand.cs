/*
 * Margins command that hands its base a fixed wide margin set. Every value is written in twips
 * (1/1440 inch) and passed through the document's unit converter, so the stored numbers are in
 * whatever model units the document uses.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class PageSetupMarginsWideCommand : PageSetupMarginsCommandBase {
        public PageSetupMarginsWideCommand(ISpreadsheetControl control) : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PageSetupMarginsWide; } }
        public override DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_PageMarginsWide; } }
        public override DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_PageMarginsWideDescription; } }
        public override string ImageName { get { return "PageMarginsWide"; } }
        protected override bool UseOfficeTextsAndImage { get { return true; } }
        /// <summary>
        /// A new MarginsInfo is built on every call, so no instance is shared between calls or
        /// documents.
        /// </summary>
        protected override MarginsInfo CreatePredefinedValue() {
            DevExpress.Office.DocumentModelUnitConverter unitConverter = DocumentModel.UnitConverter;
            MarginsInfo margins = new MarginsInfo();
            // All four page margins use 1440 twips, which is exactly 1 inch.
            margins.Left = unitConverter.TwipsToModelUnits(1440);
            margins.Right = unitConverter.TwipsToModelUnits(1440);
            margins.Top = unitConverter.TwipsToModelUnits(1440);
            margins.Bottom = unitConverter.TwipsToModelUnits(1440);
            // Header and footer: 720 / 1440 = 0.5 inch each.
            margins.Header = unitConverter.TwipsToModelUnits(720);
            margins.Footer = unitConverter.TwipsToModelUnits(720);
            return margins;
        }
    }
}
