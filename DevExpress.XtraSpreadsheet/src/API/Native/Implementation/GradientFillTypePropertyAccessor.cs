/*
 * Reads and writes the gradient fill type of a range, supplying the modifier that the shared
 * format accessor base works with.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class GradientFillTypePropertyAccessor : RangeFormatsValuePropertyAccessor<ModelGradientFillType> {
        public GradientFillTypePropertyAccessor(CellRangeBase range) : base(range) {
        }

        protected internal override FormatBasePropertyModifier<ModelGradientFillType> CreateModifier() {
            return new GradientFillTypePropertyModifier();
        }
    }
}
