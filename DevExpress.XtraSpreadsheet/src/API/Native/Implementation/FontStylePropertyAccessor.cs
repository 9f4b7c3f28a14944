/*
 * Reads and writes the combined font style of a range as a SpreadsheetFontStyle value, supplying a
 * new font style modifier to the shared format accessor base on request.
 */
#region Using directives

using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region FontStylePropertyAccessor
	public class FontStylePropertyAccessor : RangeFormatsValuePropertyAccessor<SpreadsheetFontStyle> {
		#region InitializeProperies
		public FontStylePropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		#endregion
		#region CreateModifier
		protected internal override FormatBasePropertyModifier<SpreadsheetFontStyle> CreateModifier() {
			return new FontStylePropertyModifier();
		}
		#endregion
	}
	#endregion
}
