/*
 * Lets callers read and set the apply-number flag of a range's formats by giving the base accessor
 * an ApplyNumberPropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region ApplyNumberPropertyAccessor
	public class ApplyNumberPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		public ApplyNumberPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new ApplyNumberPropertyModifier();
		}
	}
	#endregion
}
