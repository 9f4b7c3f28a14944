/*
 * Sets the line style of a range's upward diagonal border by passing the requested style to a new
 * diagonal-up line style modifier.
 */
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class DiagonalUpBorderLineStylePropertyAccessor : RangeBordersPropertyAccessor<XlBorderLineStyle>
    {
        public DiagonalUpBorderLineStylePropertyAccessor(CellRangeBase range) : base(range) { }

        protected internal override FormatBasePropertyModifier<XlBorderLineStyle> CreateModifierCore(XlBorderLineStyle newValue)
        {
            return new DiagonalUpBorderLineStylePropertyModifier(newValue);
        }
    }
}
