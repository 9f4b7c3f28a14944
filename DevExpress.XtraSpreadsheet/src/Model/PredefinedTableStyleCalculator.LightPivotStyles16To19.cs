/*
 * Sets up four pivot table styles, Light16 through Light19, by passing fixed font, fill and border
 * values for numbered elements to the class's AssignRunFontInfo, AssignFillInfo and
 * AssignBorderInfo helpers. The four methods match call for call and differ only in one theme
 * color index, which goes 4, 5, 6, 7 from Light16 to Light19, so that index equals the style
 * number minus 12. Values built from theme indices 0 and 1 are the same in all four. The methods
 * take no arguments and return nothing, so their only effect is through the assign helpers.
 */
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using System.Collections.Generic;
using DevExpress.Export.Xl;
namespace DevExpress.XtraSpreadsheet.Model {
	public partial class PredefinedTableStyleCalculator {
		/// <summary>
		/// Light16 uses theme index 4 as its accent. It touches elements 1, 2, 5, 7, 13, 16, 17,
		/// 23, 24, 26 and 27. Elements 17 and 24 get only a font call, 5 and 13 only a fill, and
		/// the rest get two or three kinds. Because the method is virtual, a subclass can replace
		/// this one style without affecting Light17 to Light19.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight16Properties() {
			// Six elements (1, 2, 16, 17, 23 and 24) get the same font call: theme color index 1
			// and true as the last argument. This block is the same in all four methods, so a
			// change here that should hold for the whole set must be repeated in each.
			this.AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Each fill call passes the same ColorModelInfo twice, built from identical arguments,
			// as both color parameters of a solid pattern. Elements 1, 2, 26 and 27 take the
			// accent index with the value 0.79998168889431442. If only one of the two colors is
			// edited, the two will disagree.
			this.AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442));
			this.AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442));
			// Elements 5, 7 and 13 use theme index 0 with the value -0.14999847407452621 instead
			// of the accent. These three fills are identical in all four styles, so they do not
			// change when the accent changes.
			this.AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(13, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442));
			this.AssignFillInfo(27, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442));
			// One variable is reused for every border call, but it is reassigned to a new
			// Dictionary before each AssignBorderInfo call. That way no two calls receive the same
			// dictionary instance, and entries added for one element cannot carry over into the
			// next.
			Dictionary<BorderIndex, BorderElementInfo> f;
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 1 gets only a bottom border: a thin line in the accent index with the value
			// 0.39997558519241921. Elements 23, 26 and 27 get the same entry further down.
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 0.39997558519241921)));
			this.AssignBorderInfo(1, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 2 has the mirror image of element 1: the same thin accent line, but on the
			// top side.
			f.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 0.39997558519241921)));
			this.AssignBorderInfo(2, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 7 has left and right borders in theme index 0 with the value
			// -0.24997711111789141, not the accent. Dictionary.Add throws on a key that is already
			// present, so each side can be added only once per dictionary.
			f.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141)));
			f.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141)));
			this.AssignBorderInfo(7, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 16 is the only border entry that calls ColorModelInfo.Create with just the
			// theme index and no second value. It puts the same thin line on both its top and
			// bottom.
			f.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
			this.AssignBorderInfo(16, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// Elements 23, 26 and 27 each get their own new dictionary, even though the
			// bottom-border entry they hold is identical to element 1's.
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 0.39997558519241921)));
			this.AssignBorderInfo(23, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 0.39997558519241921)));
			this.AssignBorderInfo(26, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 0.39997558519241921)));
			this.AssignBorderInfo(27, f);
		}
		/// <summary>
		/// Light17 is Light16 with each theme index 4 replaced by 5. For example, the element 1
		/// fill becomes index 5 with 0.79998168889431442, and the element 16 borders become plain
		/// index 5.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight17Properties() {
			this.AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// As in Light16, elements 1, 2, 26 and 27 pass the accent color twice to a solid fill.
			// Here the accent is index 5.
			this.AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442));
			this.AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442));
			this.AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(13, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442));
			this.AssignFillInfo(27, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442));
			Dictionary<BorderIndex, BorderElementInfo> f;
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// The accent border value for elements 1, 2, 23, 26 and 27 stays 0.39997558519241921.
			// Only the index changes, to 5.
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.39997558519241921)));
			this.AssignBorderInfo(1, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.39997558519241921)));
			this.AssignBorderInfo(2, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// The left and right borders of element 7 use index 0, so they match Light16's
			// exactly.
			f.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141)));
			f.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141)));
			this.AssignBorderInfo(7, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 16 uses index 5 with no second value, giving a top and bottom line in the
			// plain accent.
			f.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			this.AssignBorderInfo(16, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.39997558519241921)));
			this.AssignBorderInfo(23, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.39997558519241921)));
			this.AssignBorderInfo(26, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.39997558519241921)));
			this.AssignBorderInfo(27, f);
		}
		/// <summary>
		/// Light18 follows the same layout with accent index 6, which is 18 minus 12. The fonts,
		/// the index-0 fills and the element 7 borders match those of the other three styles.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight18Properties() {
			this.AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// The fills for elements 1, 2, 26 and 27 use index 6 with 0.79998168889431442 as both
			// colors.
			this.AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442));
			this.AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442));
			this.AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(13, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442));
			this.AssignFillInfo(27, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442));
			Dictionary<BorderIndex, BorderElementInfo> f;
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 1 gets a bottom border and element 2 a top border, both in index 6 with
			// 0.39997558519241921.
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.39997558519241921)));
			this.AssignBorderInfo(1, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.39997558519241921)));
			this.AssignBorderInfo(2, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141)));
			f.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141)));
			this.AssignBorderInfo(7, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 16's top and bottom borders use index 6 with no second value.
			f.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			this.AssignBorderInfo(16, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// Elements 23, 26 and 27 repeat element 1's bottom-border entry with index 6.
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.39997558519241921)));
			this.AssignBorderInfo(23, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.39997558519241921)));
			this.AssignBorderInfo(26, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.39997558519241921)));
			this.AssignBorderInfo(27, f);
		}
		/// <summary>
		/// Light19 uses accent index 7, the last in the run of 4 to 7. The rest of the method is
		/// the same as Light16 to Light18.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight19Properties() {
			this.AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// The accent fills use index 7. Elements 5, 7 and 13 below keep index 0 with
			// -0.14999847407452621.
			this.AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442));
			this.AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442));
			this.AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(13, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621));
			this.AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442));
			this.AssignFillInfo(27, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442));
			Dictionary<BorderIndex, BorderElementInfo> f;
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// The bottom border of element 1 and the top border of element 2 use index 7 with
			// 0.39997558519241921.
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.39997558519241921)));
			this.AssignBorderInfo(1, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.39997558519241921)));
			this.AssignBorderInfo(2, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// The element 7 side borders stay on index 0 with -0.24997711111789141, the same as in
			// the other three styles.
			f.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141)));
			f.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141)));
			this.AssignBorderInfo(7, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 16 gets thin top and bottom lines in index 7, created without a second
			// value.
			f.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			this.AssignBorderInfo(16, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			// The last three border calls give elements 23, 26 and 27 a bottom line in index 7
			// with 0.39997558519241921, the same as element 1.
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.39997558519241921)));
			this.AssignBorderInfo(23, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.39997558519241921)));
			this.AssignBorderInfo(26, f);
			f = new Dictionary<BorderIndex, BorderElementInfo>();
			f.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.39997558519241921)));
			this.AssignBorderInfo(27, f);
		}
	}
}
