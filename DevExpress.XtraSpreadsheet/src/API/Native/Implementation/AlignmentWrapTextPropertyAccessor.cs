/*
 * Lets callers read and set the wrap-text alignment flag of a range's formats by giving the base
 * accessor an AlignmentWrapTextPropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region AlignmentWrapTextPropertyAccessor
	public class AlignmentWrapTextPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		public AlignmentWrapTextPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new AlignmentWrapTextPropertyModifier();
		}
	}
	#endregion
}
