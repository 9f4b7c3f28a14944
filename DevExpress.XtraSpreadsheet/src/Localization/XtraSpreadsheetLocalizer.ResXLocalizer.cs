/*
 * Supplies the spreadsheet's UI strings from embedded resources. The static default factory and
 * the ResX override both build an XtraSpreadsheetResLocalizer, which wraps a new
 * XtraSpreadsheetLocalizer and reads strings from this assembly's LocalizationRes resources.
 * GetString looks up an id through whichever localizer is Active.
 */
using DevExpress.Utils.Localization;

namespace DevExpress.XtraSpreadsheet.Localization {
    public partial class XtraSpreadsheetLocalizer : XtraLocalizer<XtraSpreadsheetStringId> {
        public static XtraLocalizer<XtraSpreadsheetStringId> CreateDefaultLocalizer() {
            return new XtraSpreadsheetResLocalizer();
        }

        public static string GetString(XtraSpreadsheetStringId id) {
            return Active.GetLocalizedString(id);
        }

        public override XtraLocalizer<XtraSpreadsheetStringId> CreateResXLocalizer() {
            return new XtraSpreadsheetResLocalizer();
        }
    }

    public class XtraSpreadsheetResLocalizer : XtraResXLocalizer<XtraSpreadsheetStringId> {
        public XtraSpreadsheetResLocalizer()
            : base(new XtraSpreadsheetLocalizer()) {
        }

        protected override System.Resources.ResourceManager CreateResourceManagerCore() {
            // The base name must match the name of the embedded resource in this assembly, or
            // string lookups through this manager fail.
            return new System.Resources.ResourceManager("DevExpress.XtraSpreadsheet.LocalizationRes",
                typeof(XtraSpreadsheetResLocalizer).Assembly);
        }
    }
}
