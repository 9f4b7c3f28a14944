/*
 * Reads and writes the strikethrough font flag of a range as a bool value, supplying a new
 * strikethrough modifier to the shared format accessor base on request.
 */
#region Using directives

using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region FontStrikeThroughPropertyAccessor
	public class FontStrikeThroughPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		#region InitializeProperies
		public FontStrikeThroughPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		#endregion
		#region CreateModifier
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new FontStrikeThroughPropertyModifier();
		}
		#endregion
	}
	#endregion
}
