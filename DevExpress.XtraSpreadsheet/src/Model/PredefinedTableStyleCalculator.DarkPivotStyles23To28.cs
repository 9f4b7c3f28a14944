/*
 * Sets the font, fill and border entries of six dark pivot table styles (23 to 28) for a
 * predefined table style calculator. The six styles use one layout and differ only in the theme
 * color index used for their colored parts, which runs from 4 to 9. Each Calculate method passes
 * an element index to AssignRunFontInfo, AssignFillInfo and AssignBorderInfo. These write into the
 * shared fonts, fills and borders storage at that index, and the font and fill assigners also set
 * apply flags in firstFlagsInfoes and secondFlagsInfoes. Colors are stored as ColorCache indexes,
 * and a second call for the same element index replaces the earlier entry.
 */
#region Using Directives

using System.Collections.Generic;
using DevExpress.Utils.Serializing;
using DevExpress.Utils;
using DevExpress.Office.Utils;
using DevExpress.Office.Model;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Commands;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public partial class PredefinedTableStyleCalculator {
		#region PivotStyleDark23
		/// <summary>
		/// Writes seven font entries, six fill entries and three border entries; this method leaves
		/// every other element index as it was. Every colored entry uses theme index 4, while the
		/// bold text and all borders use theme index 0 with a second Create argument of 0.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark23Properties() {
			// Slots 0 and 16 get the same non-bold font, colored with the theme color and the
			// second Create argument 0.799981688894314.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(4), 0.799981688894314), false);
			// Slots 2, 9, 17, 23 and 24 all get an identical bold font in theme color 0.
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(9, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(4), 0.799981688894314), false);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);

			// Each fill passes one color as both foreground and background, so a solid fill shows
			// that color whichever of the two is drawn. Slot 0 uses the theme color with argument
			// 0.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0), ColorModelInfo.Create(new ThemeColorIndex(4), 0));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(4), -0.249977111117893));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(4), -0.249977111117893));
			// Slots 6 and 8 use 0.399975585192419 as the second Create argument, while slots 1, 3
			// and 26 above and below use -0.249977111117893.
			AssignFillInfo(6, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(4), 0.399975585192419));
			AssignFillInfo(8, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(4), 0.399975585192419));
			AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(4), -0.249977111117893));

			// Each border slot gets its own single-entry dictionary. Dictionary.Add throws on a
			// repeated key, so a second edge for the same slot needs a different BorderIndex. Slot
			// 0 holds only a thin vertical line.
			Dictionary<BorderIndex, BorderElementInfo> dict1 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict1.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(0, dict1);

			Dictionary<BorderIndex, BorderElementInfo> dict2 = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slot 1 holds only a medium bottom edge, and slot 2 below holds only a medium top
			// edge, both in theme color 0.
			dict2.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(1, dict2);

			Dictionary<BorderIndex, BorderElementInfo> dict3 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict3.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(2, dict3);
		}
		#endregion
		#region PivotStyleDark24
		/// <summary>
		/// Uses the element indexes, Create arguments and borders of
		/// CalculatePivotStyleDark23Properties, with theme index 5 in place of 4 for every colored
		/// font and fill. A change to the shared layout must be made in all six methods to keep
		/// them consistent.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark24Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314), false);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true); ;
			AssignRunFontInfo(9, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314), false);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);

			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0), ColorModelInfo.Create(new ThemeColorIndex(5), 0));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(5), -0.249977111117893));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(5), -0.249977111117893));
			AssignFillInfo(6, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(5), 0.399975585192419));
			AssignFillInfo(8, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(5), 0.399975585192419));
			AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(5), -0.249977111117893));

			Dictionary<BorderIndex, BorderElementInfo> dict1 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict1.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(0, dict1);

			Dictionary<BorderIndex, BorderElementInfo> dict2 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict2.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(1, dict2);

			Dictionary<BorderIndex, BorderElementInfo> dict3 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict3.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(2, dict3);
		}
		#endregion
		#region PivotStyleDark25
		/// <summary>
		/// Same layout as the Dark23 method, with theme index 6 for the colored fonts and fills;
		/// bold fonts and borders still use theme index 0.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark25Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314), false);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true); ;
			AssignRunFontInfo(9, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314), false);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);

			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0), ColorModelInfo.Create(new ThemeColorIndex(6), 0));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(6), -0.249977111117893));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(6), -0.249977111117893));
			AssignFillInfo(6, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(6), 0.399975585192419));
			AssignFillInfo(8, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(6), 0.399975585192419));
			AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(6), -0.249977111117893));

			Dictionary<BorderIndex, BorderElementInfo> dict1 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict1.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(0, dict1);

			Dictionary<BorderIndex, BorderElementInfo> dict2 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict2.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(1, dict2);

			Dictionary<BorderIndex, BorderElementInfo> dict3 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict3.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(2, dict3);
		}
		#endregion
		#region PivotStyleDark26
		/// <summary>
		/// Same layout as the Dark23 method, with theme index 7 for the colored fonts and fills;
		/// bold fonts and borders still use theme index 0.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark26Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314), false);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(9, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314), false);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);

			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0), ColorModelInfo.Create(new ThemeColorIndex(7), 0));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(7), -0.249977111117893));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(7), -0.249977111117893));
			AssignFillInfo(6, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(7), 0.399975585192419));
			AssignFillInfo(8, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(7), 0.399975585192419));
			AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(7), -0.249977111117893));

			Dictionary<BorderIndex, BorderElementInfo> dict1 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict1.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(0, dict1);

			Dictionary<BorderIndex, BorderElementInfo> dict2 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict2.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(1, dict2);

			Dictionary<BorderIndex, BorderElementInfo> dict3 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict3.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(2, dict3);
		}
		#endregion
		#region PivotStyleDark27
		/// <summary>
		/// Same layout as the Dark23 method, with theme index 8 for the colored fonts and fills;
		/// bold fonts and borders still use theme index 0.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark27Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314), false);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(9, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314), false);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);

			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0), ColorModelInfo.Create(new ThemeColorIndex(8), 0));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893));
			AssignFillInfo(6, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(8), 0.399975585192419));
			AssignFillInfo(8, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(8), 0.399975585192419));
			AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893));

			Dictionary<BorderIndex, BorderElementInfo> dict1 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict1.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(0, dict1);

			Dictionary<BorderIndex, BorderElementInfo> dict2 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict2.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(1, dict2);

			Dictionary<BorderIndex, BorderElementInfo> dict3 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict3.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(2, dict3);
		}
		#endregion
		#region PivotStyleDark28
		/// <summary>
		/// Same layout as the Dark23 method, with theme index 9 for the colored fonts and fills;
		/// bold fonts and borders still use theme index 0.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark28Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314), false);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(9, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314), false);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(0), 0), true);

			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0), ColorModelInfo.Create(new ThemeColorIndex(9), 0));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893));
			AssignFillInfo(6, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(9), 0.399975585192419));
			AssignFillInfo(8, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.399975585192419), ColorModelInfo.Create(new ThemeColorIndex(9), 0.399975585192419));
			AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893), ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893));

			Dictionary<BorderIndex, BorderElementInfo> dict1 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict1.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(0, dict1);

			Dictionary<BorderIndex, BorderElementInfo> dict2 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict2.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(1, dict2);

			Dictionary<BorderIndex, BorderElementInfo> dict3 = new Dictionary<BorderIndex, BorderElementInfo>();
			dict3.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), 0)));
			AssignBorderInfo(2, dict3);
		}
		#endregion
		private void CalculateNoneProperties() {
		}
		#region AssignFont
		/// <summary>
		/// Replaces the font entry at elementIndex with a newly built record, then marks that
		/// element so its bold state and color are applied. Both flags are set even when bold is
		/// false, so a non-bold entry is still flagged to apply its bold value and is not left
		/// unset.
		/// </summary>
		protected void AssignRunFontInfo(int elementIndex, ColorModelInfo colorInfo, bool bold) {
			fonts[elementIndex] = CreateRunFontInfo(colorInfo, bold);
			// Changes flags only at the same elementIndex; the flags of other elements stay as
			// they are.
			CalculateFontOptions(elementIndex);
		}
		/// <summary>
		/// Builds the font from Clone() of the document model's default run font, so every other
		/// font setting comes from that default. Only Bold and ColorIndex are changed, and they are
		/// changed on the clone, not on the default item itself.
		/// </summary>
		RunFontInfo CreateRunFontInfo(ColorModelInfo colorInfo, bool bold) {
			RunFontInfo font = DocumentModel.GetDefaultRunFontInfo().Clone();
			font.Bold = bold;
			// The color is stored as the index that ColorCache.GetItemIndex returns, not as the
			// ColorModelInfo object.
			font.ColorIndex = ColorCache.GetItemIndex(colorInfo);
			return font;
		}
		/// <summary>
		/// Sets the two font flags that every font assignment in this file needs; no other font
		/// flags are changed here.
		/// </summary>
		void CalculateFontOptions(int elementIndex) {
			firstFlagsInfoes[elementIndex].ApplyFontBold = true;
			firstFlagsInfoes[elementIndex].ApplyFontColor = true;
		}
		#endregion
		#region AssignFill
		/// <summary>
		/// All three apply flags are fixed at true, so every fill assigned here applies its
		/// pattern, foreground and background together.
		/// </summary>
		protected void AssignFillInfo(int elementIndex, XlPatternType patternType, ColorModelInfo foreColorInfo, ColorModelInfo backColorInfo) {
			bool applyPatternType = true;
			bool applyForeColor = true;
			bool applyBackColor = true;
			FillInfo fillInfo = CreateFillInfo(patternType, foreColorInfo, backColorInfo);
			// The visible-fill check runs on the finished record with both color flags true, and
			// its result is stored as HasVisibleFill next to the apply flags. Example:
			// AssignFillInfo(1, Solid, c, c) clones the default fill, sets Solid and writes c's
			// cache index into both color fields. It then stores the record in fills[1] and writes
			// three true flags plus the computed HasVisibleFill into secondFlagsInfoes[1].
			bool hasVisibleFill = fillInfo.CheckDifferentialHasVisibleFill(applyForeColor, applyBackColor);
			fills[elementIndex] = fillInfo;
			CalculateFillOptions(elementIndex, applyPatternType, applyForeColor, applyBackColor, hasVisibleFill);
		}
		FillInfo CreateFillInfo(XlPatternType patternType, ColorModelInfo foreColorInfo, ColorModelInfo backColorInfo) {
			// Starts from a clone of the fill cache's default item, so any field not set below
			// keeps that default value.
			FillInfo fillInfo = Cache.FillInfoCache.DefaultItem.Clone();
			fillInfo.PatternType = patternType;
			// The foreground and background are looked up separately. When both arguments are
			// equal, as in every call in this file, GetItemIndex runs twice for the same color.
			fillInfo.ForeColorIndex = ColorCache.GetItemIndex(foreColorInfo);
			fillInfo.BackColorIndex = ColorCache.GetItemIndex(backColorInfo);
			return fillInfo;
		}
		/// <summary>
		/// Writes the four fill flags for one element into secondFlagsInfoes. Font flags are kept
		/// in firstFlagsInfoes, so assigning a font and a fill to the same element does not
		/// overwrite either set of flags.
		/// </summary>
		void CalculateFillOptions(int elementIndex, bool applyFillPatternType, bool applyFillForeColor, bool applyFillBackColor, bool hasVisibleFill) {
			secondFlagsInfoes[elementIndex].ApplyFillPatternType = applyFillPatternType;
			secondFlagsInfoes[elementIndex].ApplyFillForeColor = applyFillForeColor;
			secondFlagsInfoes[elementIndex].ApplyFillBackColor = applyFillBackColor;
			secondFlagsInfoes[elementIndex].HasVisibleFill = hasVisibleFill;
		}
		#endregion
		#region AssignBorder
		protected void AssignBorderInfo(int elementIndex, Dictionary<BorderIndex, BorderElementInfo> borderCollection) {
			// Unlike fonts and fills, this sets no apply flags. CreateBorderInfo gets both the
			// element index and the edge collection, and its result replaces
			// borders[elementIndex].
			borders[elementIndex] = CreateBorderInfo(elementIndex, borderCollection);
		}
		#endregion
	}
}
