/*
 * Reads and writes the number format string of a range, supplying the modifier that the shared
 * format accessor base works with.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class NumberFormatPropertyAccessor : RangeFormatsValuePropertyAccessor<string> {
        public NumberFormatPropertyAccessor(CellRangeBase range) : base(range) {
        }
        protected internal override FormatBasePropertyModifier<string> CreateModifier() {
            return new NumberFormatPropertyModifier();
        }
    }
}
