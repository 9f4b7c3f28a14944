/*
 * Lets callers read and set the integer text rotation angle of a range's formats by giving the
 * base accessor an AlignmentRotationAnglePropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region AlignmentRotationAnglePropertyAccessor
	public class AlignmentRotationAnglePropertyAccessor : RangeFormatsValuePropertyAccessor<int> {
		public AlignmentRotationAnglePropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<int> CreateModifier() {
			return new AlignmentRotationAnglePropertyModifier();
		}
	}
	#endregion
}
