/*
 * Reads and writes the font underline type of a range as an XlUnderlineType value, supplying a new
 * underline modifier to the shared format accessor base on request.
 */
#region Using directives

using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region FontUnderlineTypePropertyAccessor
	public class FontUnderlineTypePropertyAccessor : RangeFormatsValuePropertyAccessor<XlUnderlineType> {
		#region InitializeProperies
		public FontUnderlineTypePropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		#endregion
		#region CreateModifier
		protected internal override FormatBasePropertyModifier<XlUnderlineType> CreateModifier() {
			return new FontUnderlineTypePropertyModifier();
		}
		#endregion
	}
	#endregion
}
