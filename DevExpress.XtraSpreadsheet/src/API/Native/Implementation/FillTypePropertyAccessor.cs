/*
 * Reads and writes the fill type of a range, supplying the modifier that the shared format
 * accessor base works with.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class FillTypePropertyAccessor : RangeFormatsValuePropertyAccessor<ModelFillType> {
        public FillTypePropertyAccessor(CellRangeBase range) : base(range) {
        }
        protected internal override FormatBasePropertyModifier<ModelFillType> CreateModifier() {
            return new FillTypePropertyModifier();
        }
    }
}
