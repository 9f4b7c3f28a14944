/*
 * Sets the color of a range's right border by passing the requested value to a new right border
 * color modifier; the right-side base chooses the cells.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class RightBorderColorPropertyAccessor : RightRangeSidePropertyAccessorBase<Color>
    {
        public RightBorderColorPropertyAccessor(CellRangeBase range) : base(range) { }

        protected internal override FormatBasePropertyModifier<Color> CreateModifierCore(Color newValue)
        {
            return new RightBorderColorPropertyModifier(newValue);
        }
    }
}
