/*
 * Lets callers read and set the justify-distributed alignment flag of a range's formats through an
 * AlignmentJustifyDistributedPropertyModifier given to the base accessor.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region AlignmentJustifyDistributedPropertyAccessor
	public class AlignmentJustifyDistributedPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		public AlignmentJustifyDistributedPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new AlignmentJustifyDistributedPropertyModifier();
		}
	}
	#endregion
}
