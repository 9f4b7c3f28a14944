/*
 * Lets callers read and set the apply-protection flag of a range's formats by giving the base
 * accessor an ApplyProtectionPropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region ApplyProtectionPropertyAccessor
	public class ApplyProtectionPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		public ApplyProtectionPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new ApplyProtectionPropertyModifier();
		}
	}
	#endregion
}
