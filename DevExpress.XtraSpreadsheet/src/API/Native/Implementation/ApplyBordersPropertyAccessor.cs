/*
 * Lets callers read and set the apply-borders flag of a range's formats by giving the base
 * accessor an ApplyBordersPropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region ApplyBordersPropertyAccessor
	public class ApplyBordersPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		public ApplyBordersPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new ApplyBordersPropertyModifier();
		}
	}
	#endregion
}
