/*
 * Lets callers read and set the apply-font flag of a range's formats by giving the base accessor
 * an ApplyFontPropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region ApplyFontPropertyAccessor
	public class ApplyFontPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		public ApplyFontPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new ApplyFontPropertyModifier();
		}
	}
	#endregion
}
