using DevExpress.Export.Xl;
using DevExpress.SyvoRia.Model;
namespace DevExpress.SyvoRia.API.Native.Implementation {
    public class FillPatternTypePropertyAccessor : RangeFormatsValuePropertyAccessor<XlPatternType> {
        public FillPatternTypePropertyAccessor(CellRangeBase range) : base(range) {
        }
        protected internal override FormatBasePropertyModifier<XlPatternType> CreateModifier() {
            return new FillPatternTypePropertyModifier();
        }
    }
}
