/*
 * Sets the bottom-side border line style of a range; CreateModifierCore builds a
 * BottomBorderLineStylePropertyModifier that carries the new XlBorderLineStyle value it applies.
 */
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region BottomBorderLineStylePropertyAccessor
	public class BottomBorderLineStylePropertyAccessor : BottomRangeSidePropertyAccessorBase<XlBorderLineStyle> {
		public BottomBorderLineStylePropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<XlBorderLineStyle> CreateModifierCore(XlBorderLineStyle newValue) {
			return new BottomBorderLineStylePropertyModifier(newValue);
		}
	}
	#endregion
}
