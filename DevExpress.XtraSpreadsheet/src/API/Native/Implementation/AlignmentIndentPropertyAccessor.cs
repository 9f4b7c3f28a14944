/*
 * Lets callers read and set the byte-sized alignment indent of a range's formats by giving the
 * base accessor an AlignmentIndentPropertyModifier.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region AlignmentIndentPropertyAccessor
	public class AlignmentIndentPropertyAccessor : RangeFormatsValuePropertyAccessor<byte> {
		public AlignmentIndentPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<byte> CreateModifier() {
			return new AlignmentIndentPropertyModifier();
		}
	}
	#endregion
}
