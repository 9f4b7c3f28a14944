/*
 * Sets the formatting of seven predefined light table styles (Light13 to Light19) by passing
 * theme-color-based values to the calculator's shared AssignRunFontInfo, AssignFillInfo and
 * AssignBorderInfo helpers, each keyed by a numeric element index. Each method is self-contained:
 * it makes five font assignments (elements 0 to 4), one or two solid fills, and a series of border
 * maps, and keeps no state of its own. Light13 and Light14 share one layout and differ only in
 * theme color index (8 versus 9). Light15 to Light19 share a second layout, where Light16 to
 * Light19 differ only in accent index (4 to 7). The methods are protected internal virtual, so a
 * derived calculator can replace any single style.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using DevExpress.Export.Xl;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Localization;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public partial class PredefinedTableStyleCalculator {
		#region CalculateTableStyleLight13Properties
		/// <summary>
		/// Builds Light13 from one theme color, index 8, used for the fill on element 1 and for
		/// every border; font colors come from theme indices 0 and 1.
		/// </summary>
		protected internal virtual void CalculateTableStyleLight13Properties() {
			// Element 0 is the only one of the five font calls whose third argument is false;
			// elements 4, 3, 1 and 2 all pass true.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Element 1 takes theme index 0 for its font color while the other four elements take
			// index 1; element 1 is also the element that receives the solid fill below.
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);

			// The same color is passed for both colors of the solid pattern, so the result does
			// not depend on which of the two the fill is drawn from.
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8)), ColorModelInfo.Create(new ThemeColorIndex(8)));

			// The map for element 0 holds the four outer edges, all thin and in theme index 8.
			// Dictionary.Add throws on a duplicate key, so each edge may appear only once per map.
			Dictionary<BorderIndex, BorderElementInfo> dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			dictionary.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			AssignBorderInfo(0, dictionary);

			// A new instance is created instead of clearing and reusing the old one, so the map
			// already handed to AssignBorderInfo is never changed afterward, whether or not that
			// method keeps the reference.
			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			// Elements 7 and 8 receive identical maps holding only a thin left edge.
			AssignBorderInfo(7, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			AssignBorderInfo(8, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			// Elements 5 and 6 receive identical maps holding only a thin top edge.
			AssignBorderInfo(5, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			AssignBorderInfo(6, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 2 gets the method's only non-thin line, a double top edge in the same theme
			// color.
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(8))));
			AssignBorderInfo(2, dictionary);
		}
		#endregion
		#region CalculateTableStyleLight14Properties
		/// <summary>
		/// Same layout as Light13, with theme index 9 in place of 8 for the fill and for every
		/// border; the five font calls are identical. A change to the shared layout must be made in
		/// both methods to keep them in step.
		/// </summary>
		protected internal virtual void CalculateTableStyleLight14Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);

			// The solid fill on element 1 uses index 9 for both pattern colors, matching the
			// border color used throughout this method.
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9)), ColorModelInfo.Create(new ThemeColorIndex(9)));

			// The four outer edges of element 0 are thin, in theme index 9, mirroring the Light13
			// map.
			Dictionary<BorderIndex, BorderElementInfo> dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
			dictionary.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
			AssignBorderInfo(0, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
			AssignBorderInfo(7, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
			AssignBorderInfo(8, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
			AssignBorderInfo(5, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
			AssignBorderInfo(6, dictionary);

			// The double top edge on element 2 is again the only non-thin border in this style.
			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(9))));
			AssignBorderInfo(2, dictionary);
		}
		#endregion
		#region CalculateTableStyleLight15Properties
		/// <summary>
		/// Starts the second layout: all five font colors use theme index 1, elements 7 and 5 get a
		/// tinted solid fill, and borders are set on elements 0, 1 and 2 only. Unlike Light13 and
		/// Light14, element 1 gets no fill here, and its font color is index 1 rather than 0.
		/// </summary>
		protected internal virtual void CalculateTableStyleLight15Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);

			// The fill color is theme index 0 with a second, negative argument to
			// ColorModelInfo.Create, while Light16 to Light19 pass a positive value with their
			// accent index. Both pattern colors are identical, and element 5 on the next line gets
			// exactly the same fill as element 7.
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			Dictionary<BorderIndex, BorderElementInfo> dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
			dictionary.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
			// This map has six entries: besides the four outer edges it adds Horizontal and
			// Vertical keys, which the Light13 and Light14 element 0 maps leave out. All six are
			// thin lines in theme index 1.
			dictionary.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
			dictionary.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(0, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 1 is set apart by a Medium bottom edge, the one line weight between thin and
			// double in this method.
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(1, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 2 gets a double top edge, as in Light13 and Light14.
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(2, dictionary);

		}
		#endregion
		#region CalculateTableStyleLight16Properties
		/// <summary>
		/// Same structure as Light15, but the single color source is accent theme index 4. The
		/// fills on elements 7 and 5 pass index 4 with the positive second argument, and every
		/// border passes index 4 with no second argument. Light17, Light18 and Light19 repeat this
		/// method exactly with indices 5, 6 and 7.
		/// </summary>
		protected internal virtual void CalculateTableStyleLight16Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);

			// Fill and borders share theme index 4, but only the fill passes the extra
			// 0.799981688894314 argument, so the fill color and the border color are built from
			// the same index with different arguments.
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(4), 0.799981688894314));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(4), 0.799981688894314));
			// Six thin edges in index 4 on element 0, with the same keys as the Light15 map.
			Dictionary<BorderIndex, BorderElementInfo> dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
			dictionary.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
			dictionary.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
			dictionary.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
			AssignBorderInfo(0, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			// Medium bottom edge on element 1 in index 4, matching the Light15 pattern.
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(4))));
			AssignBorderInfo(1, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			// Double top edge on element 2 in index 4.
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(4))));
			AssignBorderInfo(2, dictionary);

		}
		#endregion
		#region CalculateTableStyleLight17Properties
		/// <summary>
		/// Light16's layout with accent theme index 5 in every fill and border call; font colors
		/// stay at theme index 1.
		/// </summary>
		protected internal virtual void CalculateTableStyleLight17Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);

			// Elements 7 and 5 both get index 5 with the same 0.799981688894314 argument used in
			// Light16, so only the theme index changes between these styles.
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314));
			// The element 0 map again has six thin entries, each in index 5.
			Dictionary<BorderIndex, BorderElementInfo> dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			dictionary.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			dictionary.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			dictionary.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			AssignBorderInfo(0, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 1's Medium bottom edge and element 2's double top edge below also use index
			// 5.
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5))));
			AssignBorderInfo(1, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(5))));
			AssignBorderInfo(2, dictionary);

		}
		#endregion
		#region CalculateTableStyleLight18Properties
		/// <summary>
		/// Light16's layout with accent theme index 6 in every fill and border call; font calls are
		/// unchanged.
		/// </summary>
		protected internal virtual void CalculateTableStyleLight18Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);

			// The fill on elements 7 and 5 pairs index 6 with the same 0.799981688894314 argument
			// shared by Light16 to Light19.
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314));
			// Six thin edges in index 6 on element 0, the same keys as the other styles in this
			// layout.
			Dictionary<BorderIndex, BorderElementInfo> dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			dictionary.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			dictionary.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			dictionary.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			AssignBorderInfo(0, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			// Medium bottom on element 1 and, below, double top on element 2, both in index 6.
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6))));
			AssignBorderInfo(1, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(6))));
			AssignBorderInfo(2, dictionary);

		}
		#endregion
		#region CalculateTableStyleLight19Properties
		/// <summary>
		/// Last style of the layout, using accent theme index 7 in every fill and border call; the
		/// five font calls match Light15 to Light18.
		/// </summary>
		protected internal virtual void CalculateTableStyleLight19Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);

			// Elements 7 and 5 get identical fills built from index 7 and the shared
			// 0.799981688894314 argument.
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314));
			// Six thin edges in index 7 on element 0, including Horizontal and Vertical.
			Dictionary<BorderIndex, BorderElementInfo> dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			dictionary.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			dictionary.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			dictionary.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			dictionary.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			AssignBorderInfo(0, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 1 gets a Medium bottom edge in index 7.
			dictionary.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7))));
			AssignBorderInfo(1, dictionary);

			dictionary = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 2 gets a double top edge in index 7, the last assignment for this style.
			dictionary.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(7))));
			AssignBorderInfo(2, dictionary);
		}
		#endregion
	}
}
