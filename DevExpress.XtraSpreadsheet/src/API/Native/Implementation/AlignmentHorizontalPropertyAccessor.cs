/*
 * Lets callers read and set the horizontal alignment of a cell range's formats: the base accessor
 * is built on the range, and CreateModifier supplies the AlignmentHorizontalPropertyModifier it
 * works with.
 */
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region AlignmentHorizontalPropertyAccessor
	public class AlignmentHorizontalPropertyAccessor : RangeFormatsValuePropertyAccessor<XlHorizontalAlignment> {
		public AlignmentHorizontalPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<XlHorizontalAlignment> CreateModifier() {
			return new AlignmentHorizontalPropertyModifier();
		}
	}
	#endregion
}
