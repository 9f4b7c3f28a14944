/*
 * Reads and writes the italic font flag of a range, supplying the modifier that the shared format
 * accessor base works with.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class FontItalicPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
        public FontItalicPropertyAccessor(CellRangeBase range) : base(range) {
        }
        protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
            return new FontItalicPropertyModifier();
        }
    }
}
