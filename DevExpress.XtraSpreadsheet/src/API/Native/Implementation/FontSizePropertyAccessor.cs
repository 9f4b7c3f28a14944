/*
 * Reads and writes the font size of a range as a double value, supplying a new font size modifier
 * to the shared format accessor base on request.
 */
#region Using directives

using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region FontSizePropertyAccessor
	public class FontSizePropertyAccessor : RangeFormatsValuePropertyAccessor<double> {
		#region InitializeProperies
		public FontSizePropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		#endregion
		#region CreateModifier
		protected internal override FormatBasePropertyModifier<double> CreateModifier() {
			return new FontSizePropertyModifier();
		}
		#endregion
	}
	#endregion
}
