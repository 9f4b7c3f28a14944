/*
 * Sets the line style of a range's right border by passing the requested style to a new modifier;
 * the right-side base accessor chooses the affected cells and columns.
 */
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class RightBorderLineStylePropertyAccessor : RightRangeSidePropertyAccessorBase<XlBorderLineStyle>
    {
        public RightBorderLineStylePropertyAccessor(CellRangeBase range) : base(range) { }

        protected internal override FormatBasePropertyModifier<XlBorderLineStyle> CreateModifierCore(XlBorderLineStyle newValue)
        {
            return new RightBorderLineStylePropertyModifier(newValue);
        }
    }
}
