/*
 * Reads and writes the fill foreground color of a range, supplying the modifier that the shared
 * format accessor base works with.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class FillForeColorPropertyAccessor : RangeFormatsValuePropertyAccessor<Color> {
        public FillForeColorPropertyAccessor(CellRangeBase range) : base(range) {
        }
        protected internal override FormatBasePropertyModifier<Color> CreateModifier() {
            return new FillForeColorPropertyModifier();
        }
    }
}
