/*
 * Reads and writes the hidden protection flag of a range, supplying the modifier that the shared
 * format accessor base works with.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class ProtectionHiddenPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
        public ProtectionHiddenPropertyAccessor(CellRangeBase range) : base(range) {
        }
        protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
            return new ProtectionHiddenPropertyModifier();
        }
    }
}
