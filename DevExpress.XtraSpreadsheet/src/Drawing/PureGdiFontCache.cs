/*
 * Font cache and cache manager that keep the base GDI caching but measure fonts with
 * PureGdiFontInfoMeasurer.
 */
#region Using Directives
using DevExpress.Office.Drawing;
using DevExpress.Office.Layout;
#endregion

namespace DevExpress.XtraSpreadsheet.Drawing {
	/// <summary>
	/// Only the measurer changes; the measurer is given this cache.
	/// </summary>
	public class PureGdiFontCache : GdiFontCache {
		public PureGdiFontCache(DocumentLayoutUnitConverter unitConverter, bool allowCjkCorrection, bool useSystemFontQuality)
			: base(unitConverter, allowCjkCorrection, useSystemFontQuality) {
		}
		protected override FontInfoMeasurer CreateFontInfoMeasurer(DocumentLayoutUnitConverter unitConverter) {
			return new PureGdiFontInfoMeasurer(unitConverter, this);
		}
	}
	public class PureGdiFontCacheManager : GdiFontCacheManager {
		public PureGdiFontCacheManager(DocumentLayoutUnitConverter unitConverter, bool allowCjkCorrection, bool useSystemFontQuality) : base(unitConverter, allowCjkCorrection, useSystemFontQuality) {
		}
		public override FontCache CreateFontCache() {
			return new PureGdiFontCache(UnitConverter, AllowCjkCorrection, UseSystemFontQuality);
		}
		/// <summary>
		/// Builds a new manager from the given settings instead of copying this one's settings.
		/// </summary>
		public override FontCacheManager Clone(DocumentLayoutUnitConverter unitConverter, bool allowCjkCorrection, bool useSystemFontQuality) {
			return new PureGdiFontCacheManager(unitConverter, allowCjkCorrection, useSystemFontQuality);
		}
	}
}
