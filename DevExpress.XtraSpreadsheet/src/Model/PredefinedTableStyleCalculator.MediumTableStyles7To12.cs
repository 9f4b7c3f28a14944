/*
 * Fills in the predefined properties for six medium table styles, one method per style, each built
 * from calls to AssignRunFontInfo, AssignFillInfo and AssignBorderInfo with literal arguments. The
 * first integer argument of each call selects a numbered slot, and the same slot numbers come back
 * in every method: fonts use slots 0 to 4, fills use 0 to 5 and 7, and borders use 0 to 2. The
 * methods share no state; each builds its own border dictionaries and hands them over. The methods
 * for styles 9 to 12 differ only in the theme index used for fills (4, 5, 6 and 7). The Medium8
 * method has the same shape but uses indices 0 and 1 with negative second color arguments.
 */
using DevExpress.Export.Xl;
using DevExpress.Office.Model;
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
    public partial class PredefinedTableStyleCalculator {
		/// <summary>
		/// Sets five font slots, three fill slots and two border slots. Unlike the other methods
		/// here, it leaves fill slots 0, 2, 3 and 4 unassigned. It gives border slot 0 a full
		/// outline plus horizontal inner lines, and it marks slot 2 with a Double top border rather
		/// than a Thick one. Because the method is virtual, an override replaces all of these
		/// assignments unless it calls the base method.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium7Properties() {
			// Slot 0 is the only font call that passes false as the last argument; every other
			// slot passes true. Slot 1 uses theme index 0, while slots 0, 2, 3 and 4 use index 1.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Slots 7 and 5 get identical fills from theme index 9 with the same second argument,
			// and both color arguments of each call are the same value.
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314));
			// Slot 1 uses the one-argument ColorModelInfo.Create overload on index 9, unlike slots
			// 7 and 5 above, so its color value differs from theirs.
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9)), ColorModelInfo.Create(new ThemeColorIndex(9)));
			// Each border slot gets its own dictionary. Dictionary.Add throws ArgumentException if
			// a BorderIndex is added twice, so each side can appear at most once per map.
			Dictionary<BorderIndex, BorderElementInfo> borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			// All five entries share line style Thin and the same index 9 color with one second
			// argument. BorderIndex.Vertical is left out, so slot 0 gets no vertical inner line
			// here.
			borderMap.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.399975585192419)));
			borderMap.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.399975585192419)));
			borderMap.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.399975585192419)));
			borderMap.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.399975585192419)));
			borderMap.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.399975585192419)));
			AssignBorderInfo(0, borderMap);
			// A new dictionary is created instead of calling Clear on the old one. This leaves the
			// map already passed for slot 0 unchanged, whether or not AssignBorderInfo keeps a
			// reference to it.
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slot 2 gets only a Double top border in index 9, built with the one-argument color
			// overload.
			borderMap.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(9))));
			AssignBorderInfo(2, borderMap);
		}
		/// <summary>
		/// Same slot layout as the methods for styles 9 to 12 below, but built from theme indices 0
		/// and 1 instead of a single accent index. Fonts use index 0 except slot 0, fill slots 1 to
		/// 4 use index 1, and fill slots 0, 5 and 7 use index 0 with negative second arguments.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium8Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			// Slot 0 takes -0.149998… while slots 7 and 5 share -0.349986…, so slot 0's fill
			// differs from the pair that follows.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.349986266670736), ColorModelInfo.Create(new ThemeColorIndex(0), -0.349986266670736));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.349986266670736), ColorModelInfo.Create(new ThemeColorIndex(0), -0.349986266670736));
			// Slots 4, 3, 1 and 2 share one plain index 1 fill with no second argument. They are
			// called in that order, not in numeric order.
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1)), ColorModelInfo.Create(new ThemeColorIndex(1)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1)), ColorModelInfo.Create(new ThemeColorIndex(1)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1)), ColorModelInfo.Create(new ThemeColorIndex(1)));
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1)), ColorModelInfo.Create(new ThemeColorIndex(1)));
			// Slot 0 gets thin inner lines in both directions and no outer edges. By contrast, the
			// Medium7 method sets all four outer edges plus only the horizontal inner line.
			Dictionary<BorderIndex, BorderElementInfo> borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			borderMap.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(0, borderMap);
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slots 1 and 2 each get one Thick edge in index 0: Bottom for slot 1 and Top for slot
			// 2.
			borderMap.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(1, borderMap);
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(2, borderMap);
		}
		/// <summary>
		/// Same structure as Medium10, 11 and 12; only the accent theme index in the fill calls
		/// changes, from 4 here to 5, 6 and 7. The four methods share no helper, so a change to
		/// this pattern must be repeated in each of them.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium9Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			// Slot 0 takes the 0.799981… second argument, slots 7 and 5 share 0.599993…, and slots
			// 4, 3, 1 and 2 use index 4 with no second argument. This gives three distinct color
			// values derived from index 4.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(4), 0.799981688894314));
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(4), 0.599993896298105));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(4), 0.599993896298105));
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4)), ColorModelInfo.Create(new ThemeColorIndex(4)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4)), ColorModelInfo.Create(new ThemeColorIndex(4)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4)), ColorModelInfo.Create(new ThemeColorIndex(4)));
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4)), ColorModelInfo.Create(new ThemeColorIndex(4)));
			// The border maps match Medium8 exactly: thin Horizontal and Vertical lines for slot
			// 0, a Thick Bottom for slot 1 and a Thick Top for slot 2, all in index 0.
			Dictionary<BorderIndex, BorderElementInfo> borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			borderMap.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(0, borderMap);
			// A fresh map again keeps the slot 0 dictionary unchanged after it has been passed.
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(1, borderMap);
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(2, borderMap);
		}
		/// <summary>
		/// Same as Medium9 with theme index 5 in every fill call; the font and border calls are
		/// identical.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium10Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			// Fill slot 0 takes the larger positive second argument, and slots 7 and 5 below share
			// the smaller one, mirroring the Medium9 values.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314));
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105));
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5)), ColorModelInfo.Create(new ThemeColorIndex(5)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5)), ColorModelInfo.Create(new ThemeColorIndex(5)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5)), ColorModelInfo.Create(new ThemeColorIndex(5)));
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5)), ColorModelInfo.Create(new ThemeColorIndex(5)));
			// One dictionary per border slot, as above, so a later Add never reaches a map already
			// passed to AssignBorderInfo.
			Dictionary<BorderIndex, BorderElementInfo> borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			borderMap.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(0, borderMap);
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(1, borderMap);
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(2, borderMap);
		}
		/// <summary>
		/// Same as Medium9 with theme index 6 in every fill call; the font and border calls are
		/// identical.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium11Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			// The two color arguments of each fill call are equal, so changing one without the
			// other makes this slot differ from its counterparts in the sibling methods.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314));
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105));
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6)), ColorModelInfo.Create(new ThemeColorIndex(6)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6)), ColorModelInfo.Create(new ThemeColorIndex(6)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6)), ColorModelInfo.Create(new ThemeColorIndex(6)));
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6)), ColorModelInfo.Create(new ThemeColorIndex(6)));
			// Border colors stay at index 0 rather than following the accent index 6 used by the
			// fills.
			Dictionary<BorderIndex, BorderElementInfo> borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			borderMap.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(0, borderMap);
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(1, borderMap);
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(2, borderMap);
		}
		/// <summary>
		/// Same as Medium9 with theme index 7 in every fill call; the font and border calls are
		/// identical.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium12Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			// Index 7 replaces the accent in all seven fill calls of this method.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314));
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105));
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7)), ColorModelInfo.Create(new ThemeColorIndex(7)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7)), ColorModelInfo.Create(new ThemeColorIndex(7)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7)), ColorModelInfo.Create(new ThemeColorIndex(7)));
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7)), ColorModelInfo.Create(new ThemeColorIndex(7)));
			// Separate dictionaries per slot, each filled with distinct BorderIndex keys so Add
			// does not throw.
			Dictionary<BorderIndex, BorderElementInfo> borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			borderMap.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(0, borderMap);
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(1, borderMap);
			borderMap = new Dictionary<BorderIndex, BorderElementInfo>();
			borderMap.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(2, borderMap);
		}
    }
}
