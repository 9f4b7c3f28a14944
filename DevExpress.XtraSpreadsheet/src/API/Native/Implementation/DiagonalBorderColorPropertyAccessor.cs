/*
 * Sets one color on the diagonal borders of a range by passing the requested value to a new
 * diagonal border color modifier.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
    public class DiagonalBorderColorPropertyAccessor : RangeBordersPropertyAccessor<Color>
    {
        public DiagonalBorderColorPropertyAccessor(CellRangeBase range) : base(range) { }

        protected internal override FormatBasePropertyModifier<Color> CreateModifierCore(Color newValue)
        {
            return new DiagonalBorderColorPropertyModifier(newValue);
        }
    }
}
