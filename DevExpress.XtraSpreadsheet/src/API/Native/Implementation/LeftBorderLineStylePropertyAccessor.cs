/*
 * Sets the line style of a range's left border by passing the requested style to a new modifier;
 * the left-side base accessor chooses the affected cells and columns.
 */
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class LeftBorderLineStylePropertyAccessor : LeftRangeSidePropertyAccessorBase<XlBorderLineStyle>
    {
        public LeftBorderLineStylePropertyAccessor(CellRangeBase range) : base(range) { }

        protected internal override FormatBasePropertyModifier<XlBorderLineStyle> CreateModifierCore(XlBorderLineStyle newValue)
        {
            return new LeftBorderLineStylePropertyModifier(newValue);
        }
    }
}
