/*
 * Command that applies the number format stored at index 4 of the document's number format cache
 * to the selected cells. It supplies only its id and that format text, and has no caption or
 * description of its own (both are MenuCmd_None).
 */
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class FormatNumberPredefined4 : ChangeSelectedCellsNumberFormatCommand {
        public FormatNumberPredefined4(ISpreadsheetControl control) : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberPredefined4; } }
        public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_None; } }
        public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_None; } }
        /// <summary>
        /// The cache entry is turned into text through the model's DataContext each time this is
        /// read, so the result can vary with that context.
        /// </summary>
        protected internal override string FormatString { get { return InnerControl.DocumentModel.Cache.NumberFormatCache[4].GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
    }
}
