/*
 * Lets callers read and set the apply-all flag of a range's formats by giving the base accessor an
 * ApplyAllPropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region ApplyAllPropertyAccessor
	public class ApplyAllPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		public ApplyAllPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new ApplyAllPropertyModifier();
		}
	}
	#endregion
}
