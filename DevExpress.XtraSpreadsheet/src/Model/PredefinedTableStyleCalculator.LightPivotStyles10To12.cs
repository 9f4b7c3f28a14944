/*
 * Sets the element formats of three predefined pivot styles, one method per style, by passing
 * element indices, theme colors, pattern types and border line styles to the class's
 * AssignRunFontInfo, AssignFillInfo and AssignBorderInfo helpers. The three methods are identical
 * except for the theme color index used in their colored entries: 5 in the Light10 method, 6 in
 * Light11 and 7 in Light12. Entries built from theme colors 0 and 1 are the same in all three.
 * Each border set is built in a new Dictionary keyed by BorderIndex and handed to AssignBorderInfo
 * with its element index. The methods are protected internal virtual, so a derived class can
 * replace the values of any one style.
 */
#region Using Directives

using System.Collections.Generic;
using DevExpress.Export.Xl;

using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Model;
using StyleIndexAndPriority = DevExpress.XtraSpreadsheet.Model.ExternalItemIndexWithPriority<DevExpress.XtraSpreadsheet.Import.OpenXml.IStyleIndexInfo>;
using IStyleIndexInfoComparer = DevExpress.XtraSpreadsheet.Model.ExternalItemIndexWithPriorityComparer<DevExpress.XtraSpreadsheet.Import.OpenXml.IStyleIndexInfo>;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public partial class PredefinedTableStyleCalculator {
		#region Style Models
		/// <summary>
		/// Fills the Light10 style: seven font calls, two fill calls and ten border calls, every
		/// colored entry built on theme color index 5. Because the other two methods copy this
		/// layout with only that index changed, an edit to an element index, line style or tint
		/// here usually has to be repeated in CalculatePivotStyleLight11Properties and
		/// CalculatePivotStyleLight12Properties to keep the three styles matching.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight10Properties() {
			// Element index 0 is the only font call that passes false as the last argument, and
			// the only one whose color comes from theme color 5 with a second argument
			// (-0.249977111117893) to ColorModelInfo.Create. The other six font calls use theme
			// color 1 with no second argument.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(5), -0.249977111117893), false);
			// Element indices 1, 2, 16, 17, 23 and 24 receive the same font color and the same
			// true flag. Of these, 16 and 23 also get fill and border entries further down.
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);

			// Indices 16 and 23 get a solid fill whose two color arguments are the same theme
			// color 5 value with second argument 0.799981688894314. The same value is also used
			// for the Horizontal border of index 0 and the Top borders of indices 21 and 22.
			AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314));
			AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314));

			// Dictionary.Add throws ArgumentException if a key is added twice, so each BorderIndex
			// can appear at most once per dictionary. To change a side, edit its existing Add call
			// rather than adding a second one.
			Dictionary<BorderIndex, BorderElementInfo> wholeTableBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			// Only the Horizontal entry is given for index 0; no Left, Top, Bottom or Right entry
			// is added to this dictionary.
			wholeTableBorder.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314)));
			AssignBorderInfo(0, wholeTableBorder);

			// Index 1 is the only border set in this method with five entries. Its four outer
			// sides are Medium in theme color 5, while its Horizontal entry is Thin in theme color
			// 0.
			Dictionary<BorderIndex, BorderElementInfo> firstRowStripeBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			firstRowStripeBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5))));
			firstRowStripeBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5))));
			firstRowStripeBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5))));
			firstRowStripeBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5))));
			firstRowStripeBorder.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(1, firstRowStripeBorder);

			// Index 2 gets the same four Medium outer sides as index 1 but has no Horizontal
			// entry.
			Dictionary<BorderIndex, BorderElementInfo> lastRowBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			lastRowBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5))));
			lastRowBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5))));
			lastRowBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5))));
			lastRowBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(5))));
			AssignBorderInfo(2, lastRowBorder);

			// Index 3 has a single Thin Right entry in theme color 5 with no second argument.
			Dictionary<BorderIndex, BorderElementInfo> firstColBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			firstColBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			AssignBorderInfo(3, firstColBorder);

			// All four sides use the 0.599993896298105 variant of theme color 5, the same value as
			// the Top and Bottom entries of index 16. The border indices passed in this method are
			// 0, 1, 2, 3, 5, 7, 16, 21, 22 and 23; none of the others gets a border call here.
			Dictionary<BorderIndex, BorderElementInfo> firstSubtotalColBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			firstSubtotalColBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			firstSubtotalColBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			firstSubtotalColBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			firstSubtotalColBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			AssignBorderInfo(5, firstSubtotalColBorder);

			// Index 7 has four Thin sides in theme color 5 with no second argument. Compared with
			// index 2, the only difference is the line style, Thin instead of Medium.
			Dictionary<BorderIndex, BorderElementInfo> headerRowBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			headerRowBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			headerRowBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			headerRowBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			headerRowBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			AssignBorderInfo(7, headerRowBorder);

			// Index 16 also receives a font and a solid fill above. Its border covers only Top and
			// Bottom, so it gets no Left or Right entry from this set.
			Dictionary<BorderIndex, BorderElementInfo> totalRowTopStripeBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowTopStripeBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			totalRowTopStripeBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			AssignBorderInfo(16, totalRowTopStripeBorder);

			// Indices 21 and 22 get identical one-entry sets, a Thin Top in the 0.799981688894314
			// variant of theme color 5. They are built as two separate dictionaries, so neither
			// AssignBorderInfo call receives the instance passed to the other.
			Dictionary<BorderIndex, BorderElementInfo> totalRowMainAreaBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowMainAreaBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314)));
			AssignBorderInfo(21, totalRowMainAreaBorder);

			Dictionary<BorderIndex, BorderElementInfo> totalRowStripeBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowStripeBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314))); 
			AssignBorderInfo(22, totalRowStripeBorder);

			// Index 23 ends the method with a single Thin Bottom entry in theme color 0. Together
			// with its font and fill calls, index 23 receives all three kinds of assignment, as
			// index 16 does.
			Dictionary<BorderIndex, BorderElementInfo> totalRowBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0)))); 
			AssignBorderInfo(23, totalRowBorder);
		}

		/// <summary>
		/// Fills the Light11 style. Each call matches the Light10 method in element index, argument
		/// order, line style and second color argument, with theme color index 6 in place of 5.
		/// Entries that use theme colors 0 and 1 are unchanged.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight11Properties() {
			// As in Light10, index 0 is the only font call with false as its last argument and the
			// only font color with a second argument, here applied to theme color 6.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(6), -0.249977111117893), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);

			// Solid fills for indices 16 and 23 use theme color 6 with second argument
			// 0.799981688894314 for both color arguments, the same value as the Horizontal border
			// of index 0 and the Top borders of indices 21 and 22.
			AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314));
			AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314));

			Dictionary<BorderIndex, BorderElementInfo> wholeTableBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			wholeTableBorder.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314)));
			AssignBorderInfo(0, wholeTableBorder);

			// The five-entry set for index 1 pairs four Medium outer sides in theme color 6 with a
			// Thin Horizontal entry in theme color 0, as in the other two styles.
			Dictionary<BorderIndex, BorderElementInfo> firstRowStripeBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			firstRowStripeBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6))));
			firstRowStripeBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6))));
			firstRowStripeBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6))));
			firstRowStripeBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6))));
			firstRowStripeBorder.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(1, firstRowStripeBorder);

			// Index 2 repeats the four Medium outer sides of index 1 without the Horizontal entry.
			Dictionary<BorderIndex, BorderElementInfo> lastRowBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			lastRowBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6))));
			lastRowBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6))));
			lastRowBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6))));
			lastRowBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(6))));
			AssignBorderInfo(2, lastRowBorder);

			Dictionary<BorderIndex, BorderElementInfo> firstColBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			firstColBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			AssignBorderInfo(3, firstColBorder);

			// All four Thin sides of index 5 use the 0.599993896298105 variant of theme color 6,
			// matching the Top and Bottom entries of index 16.
			Dictionary<BorderIndex, BorderElementInfo> firstSubtotalColBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			firstSubtotalColBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			firstSubtotalColBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			firstSubtotalColBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			firstSubtotalColBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			AssignBorderInfo(5, firstSubtotalColBorder);

			// Index 7 has four Thin sides in theme color 6 with no second argument.
			Dictionary<BorderIndex, BorderElementInfo> headerRowBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			headerRowBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			headerRowBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			headerRowBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			headerRowBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			AssignBorderInfo(7, headerRowBorder);

			// Index 16 gets Top and Bottom entries only.
			Dictionary<BorderIndex, BorderElementInfo> totalRowTopStripeBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowTopStripeBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			totalRowTopStripeBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			AssignBorderInfo(16, totalRowTopStripeBorder);

			// Indices 21 and 22 receive equal single Top entries, each built in its own
			// dictionary.
			Dictionary<BorderIndex, BorderElementInfo> totalRowMainAreaBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowMainAreaBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314)));
			AssignBorderInfo(21, totalRowMainAreaBorder);

			Dictionary<BorderIndex, BorderElementInfo> totalRowStripeBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowStripeBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314))); 
			AssignBorderInfo(22, totalRowStripeBorder);

			// The Bottom entry of index 23 stays on theme color 0 in every style, so it is not
			// changed along with the theme color 6 entries.
			Dictionary<BorderIndex, BorderElementInfo> totalRowBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0)))); 
			AssignBorderInfo(23, totalRowBorder);
		}

		/// <summary>
		/// Fills the Light12 style. Its calls match the Light10 and Light11 methods one for one,
		/// with theme color index 7 as the colored theme. Adding an entry to only one of the three
		/// methods would make that style differ from the other two.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight12Properties() {
			// Index 0 again takes the one false font flag and the -0.249977111117893 second
			// argument, applied to theme color 7.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(7), -0.249977111117893), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);

			// Indices 16 and 23 are filled solid with the 0.799981688894314 variant of theme color
			// 7 in both color arguments.
			AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314));
			AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314));

			// The Horizontal border of index 0 shares the fill color value of indices 16 and 23.
			Dictionary<BorderIndex, BorderElementInfo> wholeTableBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			wholeTableBorder.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314)));
			AssignBorderInfo(0, wholeTableBorder);

			// Index 1 has four Medium outer sides in theme color 7 plus a Thin Horizontal entry in
			// theme color 0.
			Dictionary<BorderIndex, BorderElementInfo> firstRowStripeBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			firstRowStripeBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7))));
			firstRowStripeBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7))));
			firstRowStripeBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7))));
			firstRowStripeBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7))));
			firstRowStripeBorder.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(1, firstRowStripeBorder);

			Dictionary<BorderIndex, BorderElementInfo> lastRowBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			lastRowBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7))));
			lastRowBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7))));
			lastRowBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7))));
			lastRowBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7))));
			AssignBorderInfo(2, lastRowBorder);

			// Index 3 has a single Thin Right entry in theme color 7 with no second argument.
			Dictionary<BorderIndex, BorderElementInfo> firstColBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			firstColBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			AssignBorderInfo(3, firstColBorder);

			// All four sides of index 5 use the 0.599993896298105 variant of theme color 7, the
			// value also used for index 16.
			Dictionary<BorderIndex, BorderElementInfo> firstSubtotalColBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			firstSubtotalColBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			firstSubtotalColBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			firstSubtotalColBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			firstSubtotalColBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			AssignBorderInfo(5, firstSubtotalColBorder);

			Dictionary<BorderIndex, BorderElementInfo> headerRowBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			headerRowBorder.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			headerRowBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			headerRowBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			headerRowBorder.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			AssignBorderInfo(7, headerRowBorder);

			// Index 16 gets only Top and Bottom entries. Fill, font and border are all set for
			// this index in this method.
			Dictionary<BorderIndex, BorderElementInfo> totalRowTopStripeBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowTopStripeBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			totalRowTopStripeBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			AssignBorderInfo(16, totalRowTopStripeBorder);

			// Indices 21 and 22 end up with equal Top-only sets, built as separate dictionaries.
			Dictionary<BorderIndex, BorderElementInfo> totalRowMainAreaBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowMainAreaBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314)));
			AssignBorderInfo(21, totalRowMainAreaBorder);

			Dictionary<BorderIndex, BorderElementInfo> totalRowStripeBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowStripeBorder.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314))); 
			AssignBorderInfo(22, totalRowStripeBorder);

			// The final call gives index 23 a Thin Bottom entry in theme color 0, identical to the
			// last call of the other two methods.
			Dictionary<BorderIndex, BorderElementInfo> totalRowBorder = new Dictionary<BorderIndex, BorderElementInfo>();
			totalRowBorder.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0)))); 
			AssignBorderInfo(23, totalRowBorder);
		}

		#endregion
	}
}
