/*
 * Lets callers read and set the apply-alignment flag of a range's formats by giving the base
 * accessor an ApplyAlignmentPropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region ApplyAlignmentPropertyAccessor
	public class ApplyAlignmentPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		public ApplyAlignmentPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new ApplyAlignmentPropertyModifier();
		}
	}
	#endregion
}
