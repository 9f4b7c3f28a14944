/*
 * Supplies the fixed formatting of eight predefined table styles, two light and six medium, with
 * one virtual method per style. Each method passes literal values to the class's
 * AssignRunFontInfo, AssignFillInfo and AssignBorderInfo helpers, keyed by TableStyleElement.
 * Those values are a font color and a boolean flag per element, solid fills for the stripes and
 * sometimes the header row, and per-side border lines gathered in a fresh Dictionary for each
 * element. Every color is a theme color index built with ColorModelInfo.Create, some with a second
 * numeric argument. The methods share no locals, and everything they set goes through those three
 * helpers.
 */
using System.Collections.Generic;
using DevExpress.Export.Xl;
namespace DevExpress.XtraSpreadsheet.Model {
	public partial class PredefinedTableStyleCalculator {
		#region CalculateTableStyleLight20Properties
		/// <summary>
		/// Light20 sets fonts on five elements, solid fills on the second column stripe and the
		/// first row stripe, then borders on three elements. Every fill and border color uses theme
		/// index 8, and every font uses index 1. Unlike the medium styles, its header row gets no
		/// fill, only a bottom border. Because the method is virtual, a subclass can override it to
		/// change this one style without touching the others.
		/// </summary>
		protected internal virtual void CalculateTableStyleLight20Properties() {
			// The whole-table font is the only one passed false for the flag. The four per-element
			// calls that follow pass true with the same index-1 color, so those elements differ
			// from the body only in the flag.
			AssignRunFontInfo(TableStyleElement.WholeTable, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), false);
			// LastTotalCell and FirstTotalCell are set separately from TotalRow even though their
			// values are identical, so the two corner elements receive explicit values rather than
			// none.
			AssignRunFontInfo(TableStyleElement.LastTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.FirstTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.HeaderRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.TotalRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			// Both color arguments get the identical ColorModelInfo, index 8 with second argument
			// 0.799981688894314, so the solid pattern resolves to one color whichever argument the
			// helper reads. The first-row stripe below repeats the exact values, giving column and
			// row banding the same color value.
			AssignFillInfo(TableStyleElement.SecondColumnStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.799981688894314));
			AssignFillInfo(TableStyleElement.FirstRowStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.799981688894314));
			// Border maps are keyed by BorderIndex, and Dictionary.Add throws ArgumentException on
			// a repeated key, so each side may be added only once per map. A new map is built for
			// each element instead of reusing one.
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosWholeTable = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosWholeTable.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8))));
			borderElementInfosWholeTable.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8))));
			borderElementInfosWholeTable.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8))));
			borderElementInfosWholeTable.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8))));
			borderElementInfosWholeTable.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8))));
			// Light20 and Light21 add this Vertical entry, giving six Thin sides. The medium
			// methods stop at Horizontal and pass only five entries.
			borderElementInfosWholeTable.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8))));
			AssignBorderInfo(TableStyleElement.WholeTable, borderElementInfosWholeTable);
			// The header row gets only a bottom edge, in Medium weight, one step heavier than the
			// Thin whole-table lines and in the same index 8.
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosHeaderRow = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosHeaderRow.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8))));
			AssignBorderInfo(TableStyleElement.HeaderRow, borderElementInfosHeaderRow);
			// The total row is marked by a Double top line, and no other edge of TotalRow is set
			// in this method.
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosTotalRow = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosTotalRow.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8))));
			// Light20 ends with three border calls, one map each, for WholeTable, HeaderRow and
			// TotalRow; no stripe element gets a border.
			AssignBorderInfo(TableStyleElement.TotalRow, borderElementInfosTotalRow);
		}
		#endregion
		#region CalculateTableStyleLight21Properties
		/// <summary>
		/// Light21 is Light20 with theme index 9 in place of 8 on every fill and border. Fonts stay
		/// at index 1, and the flags, patterns, second arguments and line styles are unchanged.
		/// Traced through: the stripe fill is Create(9, 0.799981688894314), the whole table has six
		/// Thin index-9 sides, the header bottom is Medium index 9 and the total-row top is Double
		/// index 9.
		/// </summary>
		protected internal virtual void CalculateTableStyleLight21Properties() {
			AssignRunFontInfo(TableStyleElement.WholeTable, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), false);
			AssignRunFontInfo(TableStyleElement.LastTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.FirstTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.HeaderRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.TotalRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			// Editing one stripe without the other would make column and row banding differ, so
			// both calls pass the same index-9 color twice.
			AssignFillInfo(TableStyleElement.SecondColumnStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9), 0.799981688894314));
			AssignFillInfo(TableStyleElement.FirstRowStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9), 0.799981688894314));
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosWholeTable = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosWholeTable.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9))));
			borderElementInfosWholeTable.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9))));
			borderElementInfosWholeTable.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9))));
			borderElementInfosWholeTable.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9))));
			borderElementInfosWholeTable.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9))));
			borderElementInfosWholeTable.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9))));
			AssignBorderInfo(TableStyleElement.WholeTable, borderElementInfosWholeTable);
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosHeaderRow = new Dictionary<BorderIndex, BorderElementInfo>();
			// As in Light20, the bottom edge is the only header border, and the header text stays
			// at index 1 with the flag set.
			borderElementInfosHeaderRow.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9))));
			AssignBorderInfo(TableStyleElement.HeaderRow, borderElementInfosHeaderRow);
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosTotalRow = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosTotalRow.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(9))));
			AssignBorderInfo(TableStyleElement.TotalRow, borderElementInfosTotalRow);
		}
		#endregion
		#region CalculateTableStyleMedium1Properties
		/// <summary>
		/// Medium1 differs from the other medium methods. Its fills and borders use indices 0 and 1
		/// rather than one shared index, its stripe color carries a negative second argument, and
		/// its whole-table borders have no second argument at all. Like the other medium methods,
		/// it sets a header fill but no header border.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium1Properties() {
			AssignRunFontInfo(TableStyleElement.WholeTable, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), false);
			AssignRunFontInfo(TableStyleElement.LastTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.FirstTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			// The header text color switches to index 0 here and in Medium2 through Medium6, while
			// the body, total row and total cells keep index 1. This is the only font color that
			// differs from the light styles.
			AssignRunFontInfo(TableStyleElement.HeaderRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(TableStyleElement.TotalRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			// -0.149998474074526 is the only negative second argument in this set; every other
			// stripe passes 0.799981688894314. Index 0 here matches the header font color, not the
			// header fill color.
			AssignFillInfo(TableStyleElement.SecondColumnStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0), -0.149998474074526), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0), -0.149998474074526));
			AssignFillInfo(TableStyleElement.FirstRowStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0), -0.149998474074526), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0), -0.149998474074526));
			// The header fill uses index 1, the same index as the body text and every Medium1
			// border, with no second argument. The header text was set to index 0 above.
			AssignFillInfo(TableStyleElement.HeaderRow, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)));
			// Five Thin sides at index 1 with no second argument are added; BorderIndex.Vertical
			// is not.
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosWholeTable = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosWholeTable.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1))));
			borderElementInfosWholeTable.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1))));
			borderElementInfosWholeTable.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1))));
			borderElementInfosWholeTable.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1))));
			borderElementInfosWholeTable.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1))));
			AssignBorderInfo(TableStyleElement.WholeTable, borderElementInfosWholeTable);
			// The total-row top line is Double at index 1, and its color value matches the
			// whole-table borders exactly, since neither has a second argument.
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosTotalRow = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosTotalRow.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1))));
			AssignBorderInfo(TableStyleElement.TotalRow, borderElementInfosTotalRow);
		}
		#endregion
		#region CalculateTableStyleMedium2Properties
		/// <summary>
		/// Medium2 through Medium6 share one template that varies only by theme index N. The
		/// stripes use Create(N, 0.799981688894314) for both arguments, the header fill is
		/// Create(N), the five Thin whole-table sides are Create(N, 0.399975585192419) and the
		/// Double total-row top is Create(N). Here N is 4, and the later methods use 5, 6, 7 and 8
		/// in order.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium2Properties() {
			AssignRunFontInfo(TableStyleElement.WholeTable, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), false);
			AssignRunFontInfo(TableStyleElement.LastTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.FirstTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			// Fonts match Medium1 exactly: the header is at index 0 with the flag, and the rest
			// are at index 1.
			AssignRunFontInfo(TableStyleElement.HeaderRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(TableStyleElement.TotalRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			// Of the stripe elements, only SecondColumnStripe and FirstRowStripe are assigned in
			// any method here; both get Create(4, 0.799981688894314) twice.
			AssignFillInfo(TableStyleElement.SecondColumnStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.799981688894314));
			AssignFillInfo(TableStyleElement.FirstRowStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.799981688894314));
			// The header fill drops the second argument the stripes carry, so header and stripes
			// share index 4 yet receive different ColorModelInfo values.
			AssignFillInfo(TableStyleElement.HeaderRow, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4)), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4)));
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosWholeTable = new Dictionary<BorderIndex, BorderElementInfo>();
			// The whole-table sides pass 0.399975585192419, a second argument different from the
			// stripes' 0.799981688894314 and from the header fill, which has none.
			borderElementInfosWholeTable.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.399975585192419)));
			AssignBorderInfo(TableStyleElement.WholeTable, borderElementInfosWholeTable);
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosTotalRow = new Dictionary<BorderIndex, BorderElementInfo>();
			// The total-row Double line omits the second argument, so its color value equals the
			// header fill's Create(4), not the whole-table borders' Create(4, 0.399975585192419).
			borderElementInfosTotalRow.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4))));
			AssignBorderInfo(TableStyleElement.TotalRow, borderElementInfosTotalRow);
		}
		#endregion
		#region CalculateTableStyleMedium3Properties
		/// <summary>
		/// Medium3 is the Medium2 template with N = 5. The stripes are Create(5,
		/// 0.799981688894314), the header fill is Create(5), the borders are Create(5,
		/// 0.399975585192419) and the total-row top is Create(5).
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium3Properties() {
			AssignRunFontInfo(TableStyleElement.WholeTable, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), false);
			AssignRunFontInfo(TableStyleElement.LastTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.FirstTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.HeaderRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(TableStyleElement.TotalRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			// As in every template method, the two stripe calls must stay in step, and both pass
			// index 5 here.
			AssignFillInfo(TableStyleElement.SecondColumnStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.799981688894314));
			AssignFillInfo(TableStyleElement.FirstRowStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.799981688894314));
			AssignFillInfo(TableStyleElement.HeaderRow, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5)), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5)));
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosWholeTable = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosWholeTable.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			// Vertical is absent here too, so this map holds five entries.
			borderElementInfosWholeTable.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.399975585192419)));
			AssignBorderInfo(TableStyleElement.WholeTable, borderElementInfosWholeTable);
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosTotalRow = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosTotalRow.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5))));
			AssignBorderInfo(TableStyleElement.TotalRow, borderElementInfosTotalRow);
		}
		#endregion
		#region CalculateTableStyleMedium4Properties
		/// <summary>
		/// Medium4 follows the same template with N = 6. Only the index in twelve color values
		/// differs from Medium3: four for the stripes, two for the header fill, five for the
		/// borders and one for the total row.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium4Properties() {
			AssignRunFontInfo(TableStyleElement.WholeTable, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), false);
			AssignRunFontInfo(TableStyleElement.LastTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.FirstTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.HeaderRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(TableStyleElement.TotalRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignFillInfo(TableStyleElement.SecondColumnStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.799981688894314));
			AssignFillInfo(TableStyleElement.FirstRowStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.799981688894314));
			// The header fill Create(6) has the same color value as the total-row top line at the
			// end of this method.
			AssignFillInfo(TableStyleElement.HeaderRow, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6)), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6)));
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosWholeTable = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosWholeTable.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.399975585192419)));
			AssignBorderInfo(TableStyleElement.WholeTable, borderElementInfosWholeTable);
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosTotalRow = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosTotalRow.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6))));
			AssignBorderInfo(TableStyleElement.TotalRow, borderElementInfosTotalRow);
		}
		#endregion
		#region CalculateTableStyleMedium5Properties
		/// <summary>
		/// Medium5 is the same template with N = 7. A change to the shared pattern, such as a line
		/// style, must be made in each of Medium2 to Medium6 separately, because each method spells
		/// out its own values.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium5Properties() {
			AssignRunFontInfo(TableStyleElement.WholeTable, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), false);
			AssignRunFontInfo(TableStyleElement.LastTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.FirstTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.HeaderRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(TableStyleElement.TotalRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			// The stripe second argument 0.799981688894314 is identical across Light20, Light21
			// and Medium2 to Medium6; only the index changes, here to 7.
			AssignFillInfo(TableStyleElement.SecondColumnStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.799981688894314));
			AssignFillInfo(TableStyleElement.FirstRowStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.799981688894314));
			AssignFillInfo(TableStyleElement.HeaderRow, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7)), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7)));
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosWholeTable = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosWholeTable.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.399975585192419)));
			// The Horizontal entry, like the other four, uses Create(7, 0.399975585192419). A
			// Vertical entry would be a sixth Add with its own key.
			borderElementInfosWholeTable.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.399975585192419)));
			AssignBorderInfo(TableStyleElement.WholeTable, borderElementInfosWholeTable);
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosTotalRow = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosTotalRow.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7))));
			AssignBorderInfo(TableStyleElement.TotalRow, borderElementInfosTotalRow);
		}
		#endregion
		#region CalculateTableStyleMedium6Properties
		/// <summary>
		/// Medium6 uses N = 8, the same index Light20 uses for its fills and borders. Its stripes,
		/// Create(8, 0.799981688894314), match Light20's exactly. Its borders are five Create(8,
		/// 0.399975585192419) sides, against Light20's six Create(8) sides, and it adds a header
		/// fill that Light20 lacks.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium6Properties() {
			AssignRunFontInfo(TableStyleElement.WholeTable, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), false);
			AssignRunFontInfo(TableStyleElement.LastTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.FirstTotalCell, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignRunFontInfo(TableStyleElement.HeaderRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0)), true);
			AssignRunFontInfo(TableStyleElement.TotalRow, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
			AssignFillInfo(TableStyleElement.SecondColumnStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.799981688894314));
			AssignFillInfo(TableStyleElement.FirstRowStripe, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.799981688894314), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.799981688894314));
			// The header fill Create(8) equals the color value of Light20's borders and of the
			// total-row top line below.
			AssignFillInfo(TableStyleElement.HeaderRow, XlPatternType.Solid, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8)), DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8)));
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosWholeTable = new Dictionary<BorderIndex, BorderElementInfo>();
			borderElementInfosWholeTable.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			borderElementInfosWholeTable.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			AssignBorderInfo(TableStyleElement.WholeTable, borderElementInfosWholeTable);
			Dictionary<BorderIndex, BorderElementInfo> borderElementInfosTotalRow = new Dictionary<BorderIndex, BorderElementInfo>();
			// Each of the eight methods ends by setting this Double total-row top. Its color
			// always matches the style's index with no second argument.
			borderElementInfosTotalRow.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, DevExpress.Office.Model.ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(8))));
			AssignBorderInfo(TableStyleElement.TotalRow, borderElementInfosTotalRow);
		}
		#endregion
	}
}
