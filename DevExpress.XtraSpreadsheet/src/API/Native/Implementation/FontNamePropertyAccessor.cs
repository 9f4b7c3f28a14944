/*
 * Reads and writes the font name of a range as a string value, supplying a new font name modifier
 * to the shared format accessor base on request.
 */
#region Using directives

using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region FontNamePropertyAccessor
	public class FontNamePropertyAccessor : RangeFormatsValuePropertyAccessor<string> {
		#region InitializeProperies
		public FontNamePropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		#endregion
		#region CreateModifier
		protected internal override FormatBasePropertyModifier<string> CreateModifier() {
			return new FontNamePropertyModifier();
		}
		#endregion
	}
	#endregion
}
