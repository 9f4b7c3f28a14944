/*
 * Converts a DisplayFormat into a CachedDisplayFormat, registers it in the layout cache's
 * FormatCache and returns the index AddItem gives it. The fill and font are first registered in
 * their own caches of the same DocumentLayoutCache, so the cached format holds only their indices.
 * Alignment and conditional-formatting paint data are copied into value objects stored inline in
 * the format. Each GetCachedFormatIndex call adds one format and one font through AddItem, but at
 * most one fill.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region CachedDisplayFormatBuilder
	public static class CachedDisplayFormatBuilder {
		/// <summary>
		/// The fill and font caches are filled as a side effect of building the format, before the
		/// format itself is added.
		/// </summary>
		public static int GetCachedFormatIndex(DisplayFormat format, DocumentLayoutCache cache) {
			CachedDisplayFormat cachedFormat = CreateFormat(format, cache);
			DisplayFormatCache<CachedDisplayFormat> formatCache = cache.FormatCache;
			int formatIndex = formatCache.AddItem(cachedFormat);
			return formatIndex;
		}
		static CachedDisplayFormat CreateFormat(DisplayFormat format, DocumentLayoutCache cache) {
			CachedDisplayFormat cachedFormat = new CachedDisplayFormat();
			cachedFormat.FillIndex = GetFillIndex(format.Fill, cache.FillCache);
			cachedFormat.FontIndex = GetFontIndex(format.Font, cache.FontCache);
			cachedFormat.Alignment = GetAlignment(format.Alignment);
			cachedFormat.PaintedCFInfo = GetPaintedCFInfo(format.PaintedCFInfo);
			return cachedFormat;
		}
		static int GetFontIndex(DisplayFont font, DisplayFormatCache<CachedDisplayFont> fontCache) {
			CachedDisplayFont cachedFont = new CachedDisplayFont();
			cachedFont.PackedValues = font.PackedValues;
			cachedFont.Color = font.Color;
			cachedFont.Name = font.Name;
			cachedFont.Size = font.Size;
			cachedFont.TextRotation = font.TextRotation;
			cachedFont.ApplyCFFontColor = font.ApplyCFFontColor;
			int fontIndex = fontCache.AddItem(cachedFont);
			return fontIndex;
		}
		/// <summary>
		/// A gradient fill takes precedence: its entry stores only the gradient's
		/// OwnerFormatCacheIndex and differential flag, and the pattern fill is not read. Without a
		/// gradient, an empty pattern fill returns index 0 without adding any cache entry.
		/// Otherwise the pattern type and both colors go into a new entry.
		/// </summary>
		static int GetFillIndex(DisplayFill fill, DisplayFormatCache<CachedDisplayFill> fillCache) {
			if(fill.GradientFill != null) {
				CachedDisplayFill cachedFill = new CachedDisplayFill();
				cachedFill.GradientFillIndex = fill.GradientFill.OwnerFormatCacheIndex;
				cachedFill.IsDifferential = fill.GradientFill.IsDifferential;
				int fillIndex1 = fillCache.AddItem(cachedFill);
				return fillIndex1;
			}
			DisplayPatternFill patternFill = fill.PatternFill;
			if(patternFill.IsEmpty)
				return 0;
			CachedDisplayFill cachedFill1 = new CachedDisplayFill();
			cachedFill1.PatternType = patternFill.PatternType;
			cachedFill1.ForeColor = patternFill.ForeColor;
			cachedFill1.BackColor = patternFill.BackColor;
			int fillIndex = fillCache.AddItem(cachedFill1);
			return fillIndex;
		}
		static CachedDisplayAlignment GetAlignment(DisplayAlignment alignment) {
			CachedDisplayAlignment cachedAlignment = new CachedDisplayAlignment();
			cachedAlignment.PackedValues = alignment.PackedValues;
			cachedAlignment.TextRotation = alignment.TextRotation;
			return cachedAlignment;
		}
		/// <summary>
		/// Only the data bar index, icon set index and ShowValues flag are carried into the cached
		/// info.
		/// </summary>
		static CachedPaintedConditionalFormattingsInfo GetPaintedCFInfo(PaintedConditionalFormattingsInfo paintedCFInfo) {
			CachedPaintedConditionalFormattingsInfo info = new CachedPaintedConditionalFormattingsInfo();
			info.DataBarIndex = paintedCFInfo.DataBarIndex;
			info.IconSetIndex = paintedCFInfo.IconSetIndex;
			info.ShowValues = paintedCFInfo.ShowValues;
			return info;
		}
	}
	#endregion
}
