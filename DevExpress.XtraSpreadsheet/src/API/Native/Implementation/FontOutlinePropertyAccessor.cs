/*
 * Reads and writes the outline font flag of a range as a bool value, supplying a new outline
 * modifier to the shared format accessor base on request.
 */
#region Using directives

using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region FontOutlinePropertyAccessor
	public class FontOutlinePropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		#region InitializeProperies
		public FontOutlinePropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		#endregion
		#region CreateModifier
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new FontOutlinePropertyModifier();
		}
		#endregion
	}
	#endregion
}
