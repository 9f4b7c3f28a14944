/*
 * Reads and writes the bold font flag of a range, supplying the modifier that the shared format
 * accessor base works with.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class FontBoldPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
        public FontBoldPropertyAccessor(CellRangeBase range) : base(range) {
        }
        protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
            return new FontBoldPropertyModifier();
        }
    }
}
