/*
 * Reads and writes the bottom edge of a range's gradient fill rectangle as a float, supplying the
 * matching modifier to the shared accessor base.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class GradientFillRectangleBottomPropertyAccessor : RangeFormatsValuePropertyAccessor<float> {
        public GradientFillRectangleBottomPropertyAccessor(CellRangeBase range) : base(range) {
        }

        protected internal override FormatBasePropertyModifier<float> CreateModifier() {
            return new GradientFillRectangleBottomPropertyModifier();
        }
    }
}
