/*
 * Lets callers read and set the vertical alignment of a cell range's formats; CreateModifier gives
 * the base accessor an AlignmentVerticalPropertyModifier to work with.
 */
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region AlignmentVerticalPropertyAccessor
	public class AlignmentVerticalPropertyAccessor : RangeFormatsValuePropertyAccessor<XlVerticalAlignment> {
		public AlignmentVerticalPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<XlVerticalAlignment> CreateModifier() {
			return new AlignmentVerticalPropertyModifier();
		}
	}
	#endregion
}
