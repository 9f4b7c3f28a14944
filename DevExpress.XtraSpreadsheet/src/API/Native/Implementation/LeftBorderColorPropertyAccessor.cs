/*
 * Sets the color of a range's left border by passing the requested value to a new left border
 * color modifier; the left-side base chooses the cells.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class LeftBorderColorPropertyAccessor : LeftRangeSidePropertyAccessorBase<Color>
    {
        public LeftBorderColorPropertyAccessor(CellRangeBase range) : base(range) { }

        protected internal override FormatBasePropertyModifier<Color> CreateModifierCore(Color newValue)
        {
            return new LeftBorderColorPropertyModifier(newValue);
        }
    }
}
