/*
 * Lets callers read and set the apply-fill flag of a range's formats by giving the base accessor
 * an ApplyFillPropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region ApplyFillPropertyAccessor
	public class ApplyFillPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		public ApplyFillPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new ApplyFillPropertyModifier();
		}
	}
	#endregion
}
