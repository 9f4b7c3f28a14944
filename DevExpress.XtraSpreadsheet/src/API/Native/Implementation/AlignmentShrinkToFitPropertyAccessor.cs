/*
 * Lets callers read and set the shrink-to-fit alignment flag of a range's formats by giving the
 * base accessor an AlignmentShrinkToFitPropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region AlignmentShrinkToFitPropertyAccessor
	public class AlignmentShrinkToFitPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		public AlignmentShrinkToFitPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new AlignmentShrinkToFitPropertyModifier();
		}
	}
	#endregion
}
