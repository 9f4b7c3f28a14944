using DevExpress.Export.Xl;
using DevExpress.SyvoRia.Model;

namespace DevExpress.SyvoRia.API.Native.Implementation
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
