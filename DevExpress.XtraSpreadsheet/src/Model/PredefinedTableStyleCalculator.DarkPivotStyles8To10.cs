/*
 * Fills in the property records for three built-in dark pivot table styles, one method per style,
 * as part of the PredefinedTableStyleCalculator partial class. Each method follows the same
 * sequence: six font assignments, five solid fills, then nine border sets, each addressed by an
 * integer element index. Every color is built from a theme color index plus, for fills and
 * borders, a second numeric argument. The three methods share no state or helper, so each one
 * repeats its full set of values; a change meant for the whole series has to be made in every
 * method.
 */
using System.Collections.Generic;
using DevExpress.Export.Xl;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.Office.Drawing;
using DevExpress.Utils.Serializing;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PredefinedTableStyleCalculator
	public partial class PredefinedTableStyleCalculator {
		#region CalculatePivotStyleDark8Properties
		/// <summary>
		/// Builds the Dark8 style. Its fills 0, 16 and 23 and its borders 6, 7, 8, 21, 22 and 23
		/// use theme index 0 with negative second arguments. Dark9 and Dark10 use an accent theme
		/// index with positive values in those places.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark8Properties() {
			// The boolean is false only for element 0 and true for 1, 2, 16, 23 and 24. Elements 1
			// and 2 use theme index 0; the others use theme index 1. All three methods make these
			// six font calls with identical arguments.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Each fill passes the same color twice with a Solid pattern. The value
			// -1.4999847407452621E-01 on element 0 appears again only on border 23 below.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -1.4999847407452621E-01), ColorModelInfo.Create(new ThemeColorIndex(0), -1.4999847407452621E-01));
			// Fills 1 and 2 are identical to each other and, like the font calls, identical in all
			// three methods.
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01), ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01));
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01), ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01));
			// Fills 16 and 23 share theme index 0 with -2.4997711111789299E-01. The same color is
			// reused for borders 6, 21 and 22.
			AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -2.4997711111789299E-01), ColorModelInfo.Create(new ThemeColorIndex(0), -2.4997711111789299E-01));
			AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -2.4997711111789299E-01), ColorModelInfo.Create(new ThemeColorIndex(0), -2.4997711111789299E-01));
			// The dictionary is keyed by side. Dictionary.Add throws ArgumentException on a
			// repeated key, so each side may appear once per set.
			Dictionary<BorderIndex, BorderElementInfo> borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			// Element 0 gets all four sides as medium lines in one color. The same color and
			// weight return for elements 26 and 27, which split those sides: 26 has no right side
			// and 27 has no left side.
			AssignBorderInfo(0, borders);
			// A new dictionary is created before every assignment. Calling Add for Top or Bottom
			// on the previous instance would throw, and a fresh instance keeps the four sides of
			// element 0 out of element 6.
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -2.4997711111789299E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -2.4997711111789299E-01)));
			// Element 6 gets only thin top and bottom lines, with the same color as fills 16 and
			// 23.
			AssignBorderInfo(6, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -4.4999542222357902E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -4.4999542222357902E-01)));
			// Elements 7 and 8 receive identical thin left and right sets. Each still gets its own
			// dictionary instance.
			AssignBorderInfo(7, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -4.4999542222357902E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -4.4999542222357902E-01)));
			AssignBorderInfo(8, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), -2.4997711111789299E-01)));
			// Elements 21 and 22 each receive a single medium top line in the same color.
			AssignBorderInfo(21, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), -2.4997711111789299E-01)));
			AssignBorderInfo(22, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 23 takes a medium bottom line with -1.4999847407452621E-01, while 21 and 22
			// use -2.4997711111789299E-01. This split exists only in Dark8; Dark9 and Dark10 use
			// one value for all three.
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(0), -1.4999847407452621E-01)));
			AssignBorderInfo(23, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			// Element 26 gets left, top and bottom. Combined with element 27, these cover the four
			// sides given to element 0.
			AssignBorderInfo(26, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			// Element 27 gets top, bottom and right in the same color as element 0.
			AssignBorderInfo(27, borders);
		}
		#endregion
		#region CalculatePivotStyleDark9Properties
		/// <summary>
		/// Builds the Dark9 style. Its font calls, fills 1 and 2, and borders 0, 26 and 27 match
		/// Dark8 exactly. Every other fill and border uses theme index 4.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark9Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// The value 7.9998168889431403E-01 used for fill 0 is repeated on borders 21, 22 and
			// 23.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 7.9998168889431403E-01), ColorModelInfo.Create(new ThemeColorIndex(4), 7.9998168889431403E-01));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01), ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01));
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01), ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01));
			// Fills 16 and 23 share 5.9999389629810485E-01, and border 6 reuses that value.
			AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 5.9999389629810485E-01), ColorModelInfo.Create(new ThemeColorIndex(4), 5.9999389629810485E-01));
			AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 5.9999389629810485E-01), ColorModelInfo.Create(new ThemeColorIndex(4), 5.9999389629810485E-01));
			Dictionary<BorderIndex, BorderElementInfo> borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			AssignBorderInfo(0, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 6 keeps Dark8's thin top and bottom layout; only the theme index and second
			// argument change.
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 5.9999389629810485E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 5.9999389629810485E-01)));
			AssignBorderInfo(6, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			// Borders 7 and 8 use 3.9997558519241921E-01. This value appears nowhere else in the
			// method, so vertical lines differ from the horizontal ones on element 6.
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 3.9997558519241921E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 3.9997558519241921E-01)));
			AssignBorderInfo(7, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 3.9997558519241921E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4), 3.9997558519241921E-01)));
			AssignBorderInfo(8, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			// Elements 21, 22 and 23 all use the fill 0 color here, unlike Dark8, which gives
			// element 23 a different value.
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(4), 7.9998168889431403E-01)));
			AssignBorderInfo(21, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(4), 7.9998168889431403E-01)));
			AssignBorderInfo(22, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(4), 7.9998168889431403E-01)));
			AssignBorderInfo(23, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			// Borders 26 and 27 repeat Dark8 unchanged: theme index 1 with 4.9998474074526101E-01,
			// medium weight.
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			AssignBorderInfo(26, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			AssignBorderInfo(27, borders);
		}
		#endregion
		#region CalculatePivotStyleDark10Properties
		/// <summary>
		/// Builds the Dark10 style. It matches Dark9 argument for argument, with theme index 5 in
		/// place of theme index 4. Calls that use theme index 0 or 1 are the same in all three
		/// methods.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark10Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Fill 0 uses the same second argument as Dark9's fill 0, applied to theme index 5.
			// Borders 21 to 23 reuse it.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 7.9998168889431403E-01), ColorModelInfo.Create(new ThemeColorIndex(5), 7.9998168889431403E-01));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01), ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01));
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01), ColorModelInfo.Create(new ThemeColorIndex(1), 2.4997711111789299E-01));
			// Fills 16 and 23 pair theme index 5 with 5.9999389629810485E-01, as in Dark9, and
			// border 6 shares this color.
			AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 5.9999389629810485E-01), ColorModelInfo.Create(new ThemeColorIndex(5), 5.9999389629810485E-01));
			AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 5.9999389629810485E-01), ColorModelInfo.Create(new ThemeColorIndex(5), 5.9999389629810485E-01));
			Dictionary<BorderIndex, BorderElementInfo> borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			AssignBorderInfo(0, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 6 has thin top and bottom lines only, with the same color as fills 16 and
			// 23.
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 5.9999389629810485E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 5.9999389629810485E-01)));
			AssignBorderInfo(6, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			// Elements 7 and 8 get identical thin left and right lines, each in its own
			// dictionary. Adding a second Left to one instance would throw.
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 3.9997558519241921E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 3.9997558519241921E-01)));
			AssignBorderInfo(7, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 3.9997558519241921E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 3.9997558519241921E-01)));
			AssignBorderInfo(8, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			// Elements 21 and 22 receive a medium top line, and element 23 below a medium bottom
			// line. All three use the fill 0 color.
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5), 7.9998168889431403E-01)));
			AssignBorderInfo(21, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5), 7.9998168889431403E-01)));
			AssignBorderInfo(22, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5), 7.9998168889431403E-01)));
			AssignBorderInfo(23, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			// Elements 26 and 27 close the method with the theme index 1 medium lines shared by
			// all three styles. Each leaves out the side the other one has.
			borders.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			AssignBorderInfo(26, borders);
			borders = new Dictionary<BorderIndex, BorderElementInfo>();
			borders.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			borders.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 4.9998474074526101E-01)));
			AssignBorderInfo(27, borders);
		}
		#endregion
	}
	#endregion
}
