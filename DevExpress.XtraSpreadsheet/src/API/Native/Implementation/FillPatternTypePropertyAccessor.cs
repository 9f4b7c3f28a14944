/*
 * Reads and writes the fill pattern type of a range, supplying the pattern-type modifier that the
 * shared format accessor base works with.
 */
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class FillPatternTypePropertyAccessor : RangeFormatsValuePropertyAccessor<XlPatternType> {
        public FillPatternTypePropertyAccessor(CellRangeBase range) : base(range) {
        }
        protected internal override FormatBasePropertyModifier<XlPatternType> CreateModifier() {
            return new FillPatternTypePropertyModifier();
        }
    }
}
