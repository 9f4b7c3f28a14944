/*
 * Reads and writes the font scheme style of a range as an XlFontSchemeStyles value, supplying a
 * new scheme style modifier to the shared format accessor base on request.
 */
#region Using directives

using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region FontSchemeStylePropertyAccessor
	public class FontSchemeStylePropertyAccessor : RangeFormatsValuePropertyAccessor<XlFontSchemeStyles> {
		#region InitializeProperies
		public FontSchemeStylePropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		#endregion
		#region CreateModifier
		protected internal override FormatBasePropertyModifier<XlFontSchemeStyles> CreateModifier() {
			return new FontSchemeStylePropertyModifier();
		}
		#endregion
	}
	#endregion
}
