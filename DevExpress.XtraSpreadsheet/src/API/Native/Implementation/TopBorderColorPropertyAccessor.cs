/*
 * Sets the color of a range's top border by passing the requested value to a new top border color
 * modifier; the top-side base chooses the cells.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class TopBorderColorPropertyAccessor : TopRangeSidePropertyAccessorBase<Color>
    {
        public TopBorderColorPropertyAccessor(CellRangeBase range) : base(range) { }

        protected internal override FormatBasePropertyModifier<Color> CreateModifierCore(Color newValue)
        {
            return new TopBorderColorPropertyModifier(newValue);
        }
    }
}
