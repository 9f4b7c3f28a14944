/*
 * Reads and writes the right edge of a range's gradient fill rectangle as a float, supplying the
 * matching modifier to the shared accessor base.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class GradientFillRectangleRightPropertyAccessor : RangeFormatsValuePropertyAccessor<float> {
        public GradientFillRectangleRightPropertyAccessor(CellRangeBase range) : base(range) {
        }

        protected internal override FormatBasePropertyModifier<float> CreateModifier() {
            return new GradientFillRectangleRightPropertyModifier();
        }
    }
}
