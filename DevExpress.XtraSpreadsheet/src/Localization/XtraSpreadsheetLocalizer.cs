/*
 * Registers, when the type initializes, a provider whose active localizer is the default one
 * created for XtraSpreadsheetStringId.
 */
using DevExpress.Utils.Localization;
using DevExpress.Utils.Localization.Internal;

namespace DevExpress.XtraSpreadsheet.Localization {
    public partial class XtraSpreadsheetLocalizer : XtraLocalizer<XtraSpreadsheetStringId> {
        static XtraSpreadsheetLocalizer() {
            // The default localizer is built eagerly here and passed to the provider.
            XtraLocalizer<XtraSpreadsheetStringId>.SetActiveLocalizerProvider(new DefaultActiveLocalizerProvider<XtraSpreadsheetStringId>(CreateDefaultLocalizer()));
        }
    }
}
