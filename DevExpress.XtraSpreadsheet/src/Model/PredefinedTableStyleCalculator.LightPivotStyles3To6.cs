/*
 * Sets the formatting of four predefined light pivot table styles, one method per style, by
 * calling the class's AssignRunFontInfo, AssignFillInfo and AssignBorderInfo helpers with integer
 * slot numbers, theme colors and thin border lines. The four methods make the same calls on the
 * same slots in the same order. They differ only in one theme color index, which is 5, 6, 7 and 8
 * in turn, while theme indices 0 and 1 are the same in all four. Each method writes seven font
 * slots, three fill slots and seven border slots, and leaves every other slot untouched. Because
 * the methods are protected internal virtual, a derived class can replace any one style without
 * touching the others.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System.Collections.Generic;
	using DevExpress.Office.Internal;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Spreadsheet;
	using DevExpress.Office;
	using DevExpress.Export.Xl;
	using DevExpress.Office.Model;
	using DevExpress.Office.Localization;
	#region PredefinedTableStyleCalculator
	public partial class PredefinedTableStyleCalculator {
		/// <summary>
		/// Builds the style whose varying color is theme index 5. The first argument of every
		/// helper call is a slot number, and the slot numbers match across all four methods. If a
		/// slot is changed here without the same change in the three sibling methods, this style
		/// stops matching the others.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight3Properties() {
			// Slot 0 is the only font slot that passes false as the last argument; the six other
			// font slots pass true.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Slots 16 and 23 keep theme index 1, like slots 0 to 2. Slots 17 and 24 take this
			// style's color 5, and that pair is the only font setting that changes between the
			// four methods.
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(5)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(5)), true);
			// Slot 2 gets a solid fill whose two colors are both theme index 0, created without a
			// second argument to ColorModelInfo.Create.
			AssignFillInfo(2, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0)), ColorModelInfo.Create(new ThemeColorIndex(0)));
			// Slots 5 and 7 get a solid fill of color 5, with 0.799981688894314 as the second
			// argument for both colors. The horizontal border of slot 0 below reuses the same
			// index and value, so changing it in only one of these places makes the fill and that
			// line differ.
			AssignFillInfo(5, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314));
			AssignFillInfo(7, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314));
			// A new dictionary is created before each AssignBorderInfo call. Dictionary.Add throws
			// ArgumentException when a key is already present, so reusing one map would fail at
			// the second Top entry. It would also carry the previous slot's edges into the next
			// slot.
			Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slot 0 gets only a horizontal inner line, and no outer edge is set for it in this
			// method.
			borderInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.799981688894314)));
			AssignBorderInfo(0, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slots 1 and 2 each get thin top and bottom lines in color 5 with no second argument.
			// This separates them from slots 5 and 7, whose lines use 0.599993896298105.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			AssignBorderInfo(1, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			AssignBorderInfo(2, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slot 5 gets its top and bottom lines at 0.599993896298105, while its fill above uses
			// 0.799981688894314. The slot therefore has two different values of the same theme
			// color.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			AssignBorderInfo(5, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slot 7 is the only slot given all six edges: the four outer sides plus the vertical
			// and horizontal inner lines. Each edge is a thin line of color 5 at
			// 0.599993896298105, and each key is added once, so no Add throws.
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Vertical, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5), 0.599993896298105)));
			AssignBorderInfo(7, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slots 26 and 27 get the same top and bottom lines as slots 1 and 2. These methods
			// give them no font or fill, so only their lines are set here.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			AssignBorderInfo(26, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
			AssignBorderInfo(27, borderInfo);
		}
		/// <summary>
		/// Makes the same calls as the index 5 style, with theme index 6 in place of 5 wherever it
		/// appears. For example, slot 17's font color becomes ThemeColorIndex(6), while slot 16
		/// stays at index 1.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight4Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Slot 17 and slot 24 below must both carry 6 for the two style-colored font slots to
			// stay alike.
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(6)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(6)), true);
			// Slot 2 keeps theme index 0 for both fill colors, as in every method here, so it does
			// not follow the style color.
			AssignFillInfo(2, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0)), ColorModelInfo.Create(new ThemeColorIndex(0)));
			// Only the index moves to 6 for the slot 5 and slot 7 fills; the second argument stays
			// 0.799981688894314 for both colors.
			AssignFillInfo(5, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314));
			AssignFillInfo(7, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314));
			Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// This slot 0 line keeps the same index and value as the fills just above.
			borderInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.799981688894314)));
			AssignBorderInfo(0, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slot 1 and slot 2 each get two entries, Top and Bottom, in plain color 6.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			AssignBorderInfo(1, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			AssignBorderInfo(2, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slot 5 has two edges at 0.599993896298105, compared with the six edges slot 7
			// receives next.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			AssignBorderInfo(5, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// The six Add calls use six distinct BorderIndex keys, so none of them throws. Adding
			// any key a second time before AssignBorderInfo would throw.
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Vertical, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6), 0.599993896298105)));
			AssignBorderInfo(7, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slots 26 and 27 each get a dictionary of their own, even though the contents are
			// identical.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			AssignBorderInfo(26, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
			AssignBorderInfo(27, borderInfo);
		}
		/// <summary>
		/// Uses theme index 7 in place of 5. Theme indices 0 and 1, the boolean arguments, the
		/// Solid pattern, the Thin line style and both numeric second arguments do not change.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight5Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Slots 17 and 24 are the only font slots that follow the style color. If the 7 is
			// changed here but not at slot 24, the two slots no longer match.
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(7)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(7)), true);
			AssignFillInfo(2, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0)), ColorModelInfo.Create(new ThemeColorIndex(0)));
			// Slot 5 and slot 7 fills pass the same ColorModelInfo arguments twice, once for each
			// of the two colors AssignFillInfo takes.
			AssignFillInfo(5, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314));
			AssignFillInfo(7, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314));
			Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// The horizontal line of slot 0 uses 0.799981688894314, the fill value, rather than
			// the 0.599993896298105 used for lines elsewhere.
			borderInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314)));
			AssignBorderInfo(0, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// These lines omit the second argument, so they use theme index 7 itself rather than a
			// variant with a value.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			AssignBorderInfo(1, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			AssignBorderInfo(2, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// The slot 5 lines use the same index and value as every edge of slot 7 below.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			AssignBorderInfo(5, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// The order of these six Add calls does not change which edges the dictionary holds;
			// each key maps to one line.
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Vertical, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105)));
			AssignBorderInfo(7, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slots 26 and 27 repeat slot 1's top and bottom pair in theme index 7.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			AssignBorderInfo(26, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
			AssignBorderInfo(27, borderInfo);
		}
		/// <summary>
		/// Last of the four methods, using theme index 8. No value other than this index differs
		/// between the methods, so a new style of this kind needs only a copy of this body with the
		/// 8s changed.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight6Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Slot 17 and slot 24 use index 8; the other five font slots keep index 1.
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(8)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(8)), true);
			// The slot 2 fill is identical in all four methods, so a change here would need to be
			// repeated in each of them.
			AssignFillInfo(2, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0)), ColorModelInfo.Create(new ThemeColorIndex(0)));
			// The slot 5 and slot 7 fills use index 8 with 0.799981688894314 for both colors,
			// matching the slot 0 horizontal line below.
			AssignFillInfo(5, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314));
			AssignFillInfo(7, DevExpress.Export.Xl.XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314));
			Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// This single-entry dictionary is the whole border set for slot 0 in this method.
			borderInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314)));
			AssignBorderInfo(0, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// The slot 1 lines are thin and use plain theme index 8, the same as slot 2 next.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			AssignBorderInfo(1, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			AssignBorderInfo(2, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// The slot 5 top and bottom lines use index 8 at 0.599993896298105.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105)));
			AssignBorderInfo(5, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slot 7 receives the four outer edges and both inner edges, all at index 8 with
			// 0.599993896298105.
			borderInfo.Add(BorderIndex.Left, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Right, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Vertical, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105)));
			borderInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105)));
			AssignBorderInfo(7, borderInfo);
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			// Slot 26 gets Top and Bottom only, the same as slot 27 below.
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			AssignBorderInfo(26, borderInfo);
			// A fresh map is needed again here, because adding Top to the slot 26 dictionary a
			// second time would throw ArgumentException.
			borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
			borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
			AssignBorderInfo(27, borderInfo);
		}
	}
	#endregion
}
