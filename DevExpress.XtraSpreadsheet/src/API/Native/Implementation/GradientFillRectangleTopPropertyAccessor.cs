/*
 * Reads and writes the top edge of a range's gradient fill rectangle as a float, supplying the
 * matching modifier to the shared accessor base.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class GradientFillRectangleTopPropertyAccessor : RangeFormatsValuePropertyAccessor<float> {
        public GradientFillRectangleTopPropertyAccessor(CellRangeBase range) : base(range) {
        }

        protected internal override FormatBasePropertyModifier<float> CreateModifier() {
            return new GradientFillRectangleTopPropertyModifier();
        }
    }
}
