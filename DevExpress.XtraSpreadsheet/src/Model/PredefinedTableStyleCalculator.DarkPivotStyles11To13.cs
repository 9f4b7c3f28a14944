/*
 * Sets the font, fill and border entries of three pivot table styles. Each method writes its
 * entries, keyed by small integer indices, through the AssignRunFontInfo, AssignFillInfo and
 * AssignBorderInfo helpers of this partial class. The three methods make the same calls in the
 * same order. The only difference is the theme color index used for the accent shades: 6 in the
 * first method, 7 in the second and 8 in the third. Theme indices 0 and 1 and the medium outer
 * frame are the same in all three. Nothing is returned, so the result is whatever the helpers
 * record for each index.
 */
using System.Collections.Generic;
using DevExpress.Export.Xl;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Office.Drawing;
using DevExpress.Office.Layout;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.Office.Services;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PredefinedTableStyleCalculator
	public partial class PredefinedTableStyleCalculator {
		//  PivotStyleDark11
		protected internal virtual void CalculatePivotStyleDark11Properties() {
			// Font entries go to indices 0, 1, 2, 16, 23 and 24. Index 0 alone passes false as the
			// last argument. Indices 1 and 2 alone use theme index 0; the rest use theme index 1.
			// The theme-0 text on 1 and 2 sits on the theme-1 fill those same indices get below.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Every fill is solid and passes one ColorModelInfo value twice, so both color
			// arguments of an entry always match. Index 24 gets a font but no fill. Index 0 uses
			// accent 6 with a second argument of about 0.8, the same color that borders 21, 22 and
			// 23 use later in this method.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442));//pivotStyleDark11fill1
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141), ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141));//pivotStyleDark11fill2
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141), ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141));//pivotStyleDark11fill2
			// Indices 16 and 23 share accent 6 with about 0.6 as the second argument. Border index
			// 6 uses that same color, so for example a cell drawn with entries 16 and 6 has its
			// fill and its thin lines in one shade.
			AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.59999389629810485), ColorModelInfo.Create(new ThemeColorIndex(6), 0.59999389629810485)); //pivotStyleDark11fill3
			AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.59999389629810485), ColorModelInfo.Create(new ThemeColorIndex(6), 0.59999389629810485));//pivotStyleDark11fill3

			// Border index 0 is a closed frame: all four sides are Medium and use theme index 1
			// with about 0.5. The same side values come back split across indices 26 and 27 at the
			// end of the method.
			Dictionary<BorderIndex, BorderElementInfo> border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			AssignBorderInfo(0, border);

			// A new dictionary is built before each AssignBorderInfo call. Reusing the old one
			// would make Add throw ArgumentException on a side already present, for example Top on
			// index 21 and again on index 22. Without clearing, it would also carry the previous
			// element's sides into the next one.
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.59999389629810485)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.59999389629810485)));
			// Index 6 has only thin horizontal lines in accent 6 at about 0.6. Indices 7 and 8
			// below have only thin vertical lines in accent 6 at about 0.4, and they are identical
			// to each other.
			AssignBorderInfo(6, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.39997558519241921)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.39997558519241921)));
			AssignBorderInfo(7, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.39997558519241921)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.39997558519241921)));
			AssignBorderInfo(8, border);

			// Indices 21 and 22 get a medium top line and index 23 a medium bottom line, all in
			// the accent 6 shade of fill index 0. Index 23 thus ends up with a font, a fill and a
			// border entry.
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442)));
			AssignBorderInfo(21, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442)));
			AssignBorderInfo(22, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6), 0.79998168889431442)));
			AssignBorderInfo(23, border);
			// Indices 26 and 27 mirror each other. Index 26 has Left, Top and Bottom but no Right,
			// and index 27 has Top, Bottom and Right but no Left. Together they give the same
			// medium theme-1 frame as index 0, open on the inner sides.
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			AssignBorderInfo(26, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			AssignBorderInfo(27, border);
		}
		/// <summary>
		/// Repeats the layout of the Dark11 method call for call, with theme index 7 in place of 6
		/// at every accent position. Because the three methods are kept in step by hand, a change
		/// to indices, line styles or the theme-1 values must be made in each of them.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark12Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Accent 7 with about 0.8 fills index 0 here. The same color is reused below for the
			// medium lines of border indices 21, 22 and 23.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442));//pivotStyleDark12fill1
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141), ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141));//pivotStyleDark12fill2
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141), ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141));//pivotStyleDark12fill2
			// Traced example: fill index 16 becomes solid theme 7 at about 0.6. Border index 6
			// below uses exactly this color for its thin top and bottom lines.
			AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.59999389629810485), ColorModelInfo.Create(new ThemeColorIndex(7), 0.59999389629810485)); //pivotStyleDark12fill3
			AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.59999389629810485), ColorModelInfo.Create(new ThemeColorIndex(7), 0.59999389629810485));//pivotStyleDark12fill3

			// Index 0's frame uses theme index 1, not the accent, so it is the same as in the
			// Dark11 and Dark13 methods.
			Dictionary<BorderIndex, BorderElementInfo> border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			AssignBorderInfo(0, border);

			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.59999389629810485)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.59999389629810485)));
			AssignBorderInfo(6, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			// Indices 7 and 8 each get only left and right thin lines in accent 7 at about 0.4.
			// The two dictionaries are built separately but hold equal values.
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.39997558519241921)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.39997558519241921)));
			AssignBorderInfo(7, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.39997558519241921)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.39997558519241921)));
			AssignBorderInfo(8, border);

			// Only index 23 takes its medium line on the bottom; 21 and 22 take theirs on top.
			// Each is in the accent 7 shade also used by fill index 0.
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442)));
			AssignBorderInfo(21, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442)));
			AssignBorderInfo(22, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7), 0.79998168889431442)));
			AssignBorderInfo(23, border);
			// As in the first method, 26 omits Right and 27 omits Left. All their sides use theme
			// index 1 at about 0.5, matching border index 0.
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			AssignBorderInfo(26, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			AssignBorderInfo(27, border);
		}
		/// <summary>
		/// Same structure again with theme index 8 as the accent. Fonts, fill indices 1 and 2, and
		/// border indices 0, 26 and 27 depend only on theme indices 0 and 1, so they are unchanged
		/// from the other two methods.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark13Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Fill index 0 uses accent 8 at about 0.8. Fills 16 and 23 use accent 8 at about 0.6.
			// Fills 1 and 2 stay on theme index 1 at about 0.25.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442), ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442));//pivotStyleDark13fill1
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141), ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141));//pivotStyleDark13fill2
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141), ColorModelInfo.Create(new ThemeColorIndex(1), 0.24997711111789141));//pivotStyleDark13fill2
			AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.59999389629810485), ColorModelInfo.Create(new ThemeColorIndex(8), 0.59999389629810485)); //pivotStyleDark13fill3
			AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.59999389629810485), ColorModelInfo.Create(new ThemeColorIndex(8), 0.59999389629810485));//pivotStyleDark13fill3

			// Four medium sides in theme index 1 at about 0.5, the same frame values as in the
			// other two styles.
			Dictionary<BorderIndex, BorderElementInfo> border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			AssignBorderInfo(0, border);

			// Border index 6 uses accent 8 at about 0.6 for top and bottom, matching fills 16 and
			// 23. Indices 7 and 8 use about 0.4 for left and right only.
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.59999389629810485)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.59999389629810485)));
			AssignBorderInfo(6, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.39997558519241921)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.39997558519241921)));
			AssignBorderInfo(7, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.39997558519241921)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.39997558519241921)));
			AssignBorderInfo(8, border);

			// Medium accent lines at about 0.8: top for indices 21 and 22, bottom for index 23.
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442)));
			AssignBorderInfo(21, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442)));
			AssignBorderInfo(22, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442)));
			AssignBorderInfo(23, border);
			// The last two entries split the theme-1 frame into a left-open and a right-open part.
			// Index 26 lacks Right and index 27 lacks Left.
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			AssignBorderInfo(26, border);
			border = new Dictionary<BorderIndex, BorderElementInfo>();
			border.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			border.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526223)));
			AssignBorderInfo(27, border);
		}
		//  End PivotStyleDark11, 12, 13
	}
	#endregion
}
