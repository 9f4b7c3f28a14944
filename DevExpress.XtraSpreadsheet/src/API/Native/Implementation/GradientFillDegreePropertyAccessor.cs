/*
 * Reads and writes the gradient fill degree of a range as a double, supplying the modifier that
 * the shared format accessor base works with.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class GradientFillDegreePropertyAccessor : RangeFormatsValuePropertyAccessor<double> {
        public GradientFillDegreePropertyAccessor(CellRangeBase range) : base(range) {
        }

        protected internal override FormatBasePropertyModifier<double> CreateModifier() {
            return new GradientFillDegreePropertyModifier();
        }
    }
}
