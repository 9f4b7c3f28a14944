/*
 * A settable pair made of paste options and the source to paste from.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
    public interface IPasteSelectionParameters {
        ModelPasteSpecialOptions PasteOptions { get; set; }
        ISpreadsheetPasteSource PasteSource { get; set; }
    }
}
