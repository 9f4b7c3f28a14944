/*
 * Sets the line style of a range's downward diagonal border by passing the requested style to a
 * new diagonal-down line style modifier.
 */
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class DiagonalDownBorderLineStylePropertyAccessor : RangeBordersPropertyAccessor<XlBorderLineStyle>
    {
        public DiagonalDownBorderLineStylePropertyAccessor(CellRangeBase range) : base(range) { }

        protected internal override FormatBasePropertyModifier<XlBorderLineStyle> CreateModifierCore(XlBorderLineStyle newValue)
        {
            return new DiagonalDownBorderLineStylePropertyModifier(newValue);
        }
    }
}
