using System.Drawing;
using DevExpress.SyvoRia.Model;
namespace DevExpress.SyvoRia.API.Native.Implementation {
    public class FontColorPropertyAccessor : RangeFormatsValuePropertyAccessor<Color> {
        public FontColorPropertyAccessor(CellRangeBase range) : base(range) {
        }
        protected internal override FormatBasePropertyModifier<Color> CreateModifier() {
            return new FontColorPropertyModifier();
        }
    }
}
