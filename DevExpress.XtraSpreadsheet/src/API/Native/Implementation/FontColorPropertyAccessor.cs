/*
 * Reads and writes the font color of a range, supplying the modifier that the shared format
 * accessor base works with.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class FontColorPropertyAccessor : RangeFormatsValuePropertyAccessor<Color> {
        public FontColorPropertyAccessor(CellRangeBase range) : base(range) {
        }
        protected internal override FormatBasePropertyModifier<Color> CreateModifier() {
            return new FontColorPropertyModifier();
        }
    }
}
