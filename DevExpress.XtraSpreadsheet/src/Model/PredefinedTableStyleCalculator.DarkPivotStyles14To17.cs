/*
 * Records font, fill and border settings for numbered elements of four predefined styles, one
 * method per style, as part of PredefinedTableStyleCalculator. Each method works only through
 * three members of that class: AssignRunFontInfo takes an element number, a color and a flag;
 * AssignFillInfo takes an element number, a pattern and two colors; AssignBorderInfo takes an
 * element number and a map from BorderIndex to a line style and color. Every color is built from a
 * ThemeColorIndex, some with a signed fractional number added, so the same calls resolve against
 * whatever theme the workbook carries. The methods keep no local state between them and share the
 * calculator only through these three calls.
 */
using System.Collections.Generic;

using DevExpress.XtraSpreadsheet.Utils;

using DevExpress.Export.Xl;

namespace DevExpress.XtraSpreadsheet.Model {
	public partial class PredefinedTableStyleCalculator {
		/// <summary>
		/// Builds the first style of the file, and its element set differs from the other three
		/// methods: fills go to 16 and 23 rather than 13 and 23, borders use Medium as well as
		/// Thin, and elements 0, 26 and 27 all get borders with one shared Medium style and color.
		/// The method is protected internal virtual, so a subclass can replace this style's whole
		/// set of assignments.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark14Properties() {
			// Element 0 gets false as the last argument, and so does element 0 in each of the
			// other three methods; every other AssignRunFontInfo call in the file passes true.
			// Here element 0 uses theme index 1, while elements 1 and 2 use theme index 0.
			AssignRunFontInfo(0, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(16, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			// Every fill in the file is Solid and passes the same color twice, so the two color
			// arguments never differ in these styles; element 0 uses theme index 9 with
			// 0.799981688894314.
			AssignFillInfo(0, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.799981688894314), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.799981688894314));
			// Elements 1 and 2 receive identical fills and identical fonts, as they do in the
			// other three methods, where their fills use plain theme index 1 instead of this
			// adjusted one.
			AssignFillInfo(1, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893));
			AssignFillInfo(2, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893));
			// Elements 16 and 23 share theme index 9 with 0.599993896298105, the same color given
			// below to the Thin top and bottom borders of element 6.
			AssignFillInfo(16, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.599993896298105), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.599993896298105));
			AssignFillInfo(23, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.599993896298105), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.599993896298105));
			// Each map holds only the sides being set for one element; Dictionary.Add throws
			// ArgumentException if the same BorderIndex is added twice, so each side can appear at
			// most once per map.
			Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262)));
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262)));
			// Element 0 gets all four sides; elements 26 and 27 further down reuse exactly this
			// style and color, 26 without Right and 27 without Left.
			AssignBorderInfo(0, borderInfo);
			// A new dictionary replaces the old one instead of clearing it, so the map already
			// passed to AssignBorderInfo is never modified after the call and no side from one
			// element carries over into the next.
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.599993896298105)));
			AssignBorderInfo(6, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.399975585192419)));
			AssignBorderInfo(7, borderInfo);
			// Element 8 receives the same Left and Right borders as element 7, built as a separate
			// map rather than by passing the same instance twice.
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.399975585192419)));
			AssignBorderInfo(8, borderInfo);
			// Elements 21 and 22 get one identical Top border, and element 23 a Bottom border of
			// the same style and color; all three use theme index 9 with 0.799981688894314,
			// matching element 0's fill.
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.799981688894314)));
			AssignBorderInfo(21, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.799981688894314)));
			AssignBorderInfo(22, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.799981688894314)));
			AssignBorderInfo(23, borderInfo);
			// Element 26 repeats element 0's Left, Top and Bottom sides; element 27 below repeats
			// Top, Bottom and Right.
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262)));
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262)));
			AssignBorderInfo(26, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262)));
			AssignBorderInfo(27, borderInfo);
		}
		/// <summary>
		/// Builds the second style, relying mostly on theme index 0 with negative numbers for
		/// element 0 and the borders, and on theme index 1 for the fills. Compared with the first
		/// method it adds a font at 26, moves the fill from 16 to 13, sets borders at 5, 7, 13, 20
		/// and 23, and uses only Thin lines.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark15Properties() {
			// This is the only font call in the file whose color carries a negative number,
			// -0.149998474074526; the remaining fonts here use plain theme index 0.
			AssignRunFontInfo(0, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.149998474074526), false);
			AssignRunFontInfo(1, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(16, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(23, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(24, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(26, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			// The element 0 fill uses theme index 0 with -0.449995422223579, a different number
			// from the one on element 0's font.
			AssignFillInfo(0, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.449995422223579), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.449995422223579));
			AssignFillInfo(1, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)));
			AssignFillInfo(2, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)));
			// Elements 13 and 23 share theme index 1 with 0.499984740745262, while elements 1 and
			// 2 use plain theme index 1 through the overload without a number.
			AssignFillInfo(13, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262));
			AssignFillInfo(23, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.499984740745262));
			// Borders at 5, 13 and 20 share theme index 0 with -0.349986266670736, while element 7
			// below uses -0.249977111117893; element 13 is the only element in this method that
			// gets all four sides.
			Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.349986266670736)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.349986266670736)));
			AssignBorderInfo(5, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.249977111117893)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.249977111117893)));
			AssignBorderInfo(7, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.349986266670736)));
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.349986266670736)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.349986266670736)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.349986266670736)));
			AssignBorderInfo(13, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0), -0.349986266670736)));
			AssignBorderInfo(20, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Element 23 is the only place in this method that uses theme index 4 or a positive
			// number on a border, and it also receives a font and a fill, so it is set by all
			// three kinds of call.
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.799981688894314)));
			AssignBorderInfo(23, borderInfo);
		}
		/// <summary>
		/// Uses the same element numbers, call kinds and sides as the second method, except that no
		/// border is set at 23. Colors differ: element 0 and the fills of 13 and 23 use theme index
		/// 4, and all four border maps share one color, theme index 4 with 0.399975585192419,
		/// whereas the second method gives element 7 a color of its own. Each method spells out its
		/// own calls, so a change in one is not reflected in the others.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark16Properties() {
			// Element 0's font uses theme index 4 with 0.799981688894314 and the flag false; the
			// other fonts use plain theme index 0 with true.
			AssignRunFontInfo(0, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.799981688894314), false);
			AssignRunFontInfo(1, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(16, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(23, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(24, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(26, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			// The element 0 fill uses plain theme index 4, and the fills of 13 and 23 below use
			// the same index with -0.249977111117893.
			AssignFillInfo(0, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4)));
			AssignFillInfo(1, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)));
			AssignFillInfo(2, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)));
			AssignFillInfo(13, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893));
			AssignFillInfo(23, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893));
			// All four maps in this method use the same Thin style and color, so they differ only
			// in which sides they hold: Top and Bottom at 5, Left and Right at 7, all four at 13,
			// and Bottom only at 20.
			Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			AssignBorderInfo(5, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			AssignBorderInfo(7, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			AssignBorderInfo(13, borderInfo);
			// Element 20 gets only a Bottom side, the last border set in this method.
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			AssignBorderInfo(20, borderInfo);
		}
		/// <summary>
		/// Repeats the third method call for call, with the same element numbers, flags, patterns,
		/// sides, line styles and numbers; the only difference is that theme index 5 appears
		/// wherever that method uses theme index 4. Theme indices 0 and 1 for fonts and for the
		/// fills of 1 and 2 stay the same.
		/// </summary>
		protected internal virtual void CalculatePivotStyleDark17Properties() {
			// Element 0's font uses theme index 5 with 0.799981688894314, which matches the third
			// method's element 0 font except for the index.
			AssignRunFontInfo(0, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), 0.799981688894314), false);
			AssignRunFontInfo(1, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(16, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(23, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(24, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(26, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			// Element 0 uses plain theme index 5; elements 13 and 23 below use the same index with
			// -0.249977111117893, so the fill pattern repeats the third method's.
			AssignFillInfo(0, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5)));
			AssignFillInfo(1, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)));
			AssignFillInfo(2, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)));
			AssignFillInfo(13, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893));
			AssignFillInfo(23, XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893));
			// All borders here share theme index 5 with 0.399975585192419 and the Thin style;
			// element 5 gets Top and Bottom, element 7 gets Left and Right.
			Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			AssignBorderInfo(5, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			AssignBorderInfo(7, borderInfo);
			// Element 13 is the only element in this method with all four sides set.
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			AssignBorderInfo(13, borderInfo);
			// Element 20 gets only a Bottom side and, as in the third method, element 23 gets a
			// fill and font here but no border.
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			AssignBorderInfo(20, borderInfo);
		}
	}
}
