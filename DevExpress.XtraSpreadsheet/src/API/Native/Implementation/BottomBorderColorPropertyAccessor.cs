/*
 * Sets the bottom-side border color of a range; unlike the plain format accessors, the modifier is
 * created per call and carries the new Color.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region BottomBorderColorPropertyAccessor
	public class BottomBorderColorPropertyAccessor : BottomRangeSidePropertyAccessorBase<Color> {
		public BottomBorderColorPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<Color> CreateModifierCore(Color newValue) {
			return new BottomBorderColorPropertyModifier(newValue);
		}
	}
	#endregion
}
