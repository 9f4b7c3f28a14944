/*
 * Groups the lookup tables a print layout shares: display fonts, fills and formats, border
 * thickness per line style, and scalar metrics such as maximum digit width and paddings. The
 * constructor seeds each of the three display caches with its Empty item before anything else is
 * added. Clear empties the four collections but leaves the scalar properties unchanged.
 */
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using DevExpress.Export.Xl;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class DocumentLayoutCache {
		readonly DisplayFormatCache<CachedDisplayFont> fontCache;
		readonly DisplayFormatCache<CachedDisplayFill> fillCache;
		readonly DisplayFormatCache<CachedDisplayFormat> formatCache;
		/// <summary>
		/// Maps each border line style to its thickness in layout units; DocumentLayout fills it
		/// once when the cache is created.
		/// </summary>
		readonly Dictionary<XlBorderLineStyle, int> lineThicknessCache;
		public DocumentLayoutCache() {
			fontCache = new DisplayFormatCache<CachedDisplayFont>();
			fontCache.AddItem(DevExpress.XtraSpreadsheet.PrintLayoutEngine.CachedDisplayFont.Empty);
			fillCache = new DisplayFormatCache<CachedDisplayFill>();
			fillCache.AddItem(DevExpress.XtraSpreadsheet.PrintLayoutEngine.CachedDisplayFill.Empty);
			formatCache = new DisplayFormatCache<CachedDisplayFormat>();
			formatCache.AddItem(DevExpress.XtraSpreadsheet.PrintLayoutEngine.CachedDisplayFormat.Empty);
			lineThicknessCache = new Dictionary<XlBorderLineStyle, int>();
		}
		public DisplayFormatCache<CachedDisplayFont> FontCache { get { return fontCache; } }
		public DisplayFormatCache<CachedDisplayFill> FillCache { get { return fillCache; } }
		public DisplayFormatCache<CachedDisplayFormat> FormatCache { get { return formatCache; } }
		public Dictionary<XlBorderLineStyle, int> LineThicknessCache { get { return lineThicknessCache; } }
		public float MaxDigitWidth { get; set; }
		public float MaxDigitWidthInPixels { get; set; }
		public int TwoPixelsPadding { get; set; }
		public int FourPixelsPadding { get; set; }
		public void Clear() {
			fontCache.Clear();
			fillCache.Clear();
			formatCache.Clear();
			lineThicknessCache.Clear();
		}
	}
}
