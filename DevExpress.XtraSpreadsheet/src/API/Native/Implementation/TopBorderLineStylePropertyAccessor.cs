/*
 * Sets the line style of a range's top border by passing the requested style to a new modifier;
 * the top-side base accessor chooses the affected cells.
 */
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class TopBorderLineStylePropertyAccessor : TopRangeSidePropertyAccessorBase<XlBorderLineStyle>
    {
        public TopBorderLineStylePropertyAccessor(CellRangeBase range) : base(range) { }

        protected internal override FormatBasePropertyModifier<XlBorderLineStyle> CreateModifierCore(XlBorderLineStyle newValue)
        {
            return new TopBorderLineStylePropertyModifier(newValue);
        }
    }
}
