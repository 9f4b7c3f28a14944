/*
 * Reads and writes the font script type of a range as an XlScriptType value, supplying a new
 * script modifier to the shared format accessor base on request.
 */
#region Using directives

using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region FontScriptPropertyAccessor
	public class FontScriptPropertyAccessor : RangeFormatsValuePropertyAccessor<XlScriptType> {
		#region InitializeProperies
		public FontScriptPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		#endregion
		#region CreateModifier
		protected internal override FormatBasePropertyModifier<XlScriptType> CreateModifier() {
			return new FontScriptPropertyModifier();
		}
		#endregion
	}
	#endregion
}
