/*
 * Fills in predefined table styles by passing fixed font, fill and border values to the
 * calculator's Assign helpers, with one virtual method per named style. Each method works in the
 * same order: AssignRunFontInfo for five element indices, then solid fills whose two color
 * arguments are equal, then border maps built in a fresh Dictionary and handed to
 * AssignBorderInfo. The methods share no fields of their own and touch the instance only through
 * the three Assign methods. Two families appear. Medium27 and Medium28 differ only in theme color
 * index 8 versus 9. Dark2, Dark3 and Dark4 differ only in index 4, 5 or 6, while Dark1 builds its
 * fills from index 1 with positive second arguments.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PredefinedTableStyleCalculator
	public partial class PredefinedTableStyleCalculator {
		/// <summary>
		/// Applies the Medium27 values: five font calls, three fills and two border maps. Because
		/// the method is virtual, an override replaces this whole set at once. No statement here
		/// reads anything back, so each line's effect depends only on its literal arguments.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium27Properties() {
			#region TableStyleMedium27
			// Element 0 receives false while elements 4, 3, 1 and 2 below receive true. All five
			// share ThemeColorIndex(1) in this method.
			this.AssignRunFontInfo(0, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), false);
			// The index order 4, 3, 1, 2 recurs in every method here. No element index is passed
			// twice to AssignRunFontInfo within one method.
			this.AssignRunFontInfo(4, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(3, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(1, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(2, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			// Each fill passes the same ColorModelInfo value twice, so both color arguments of the
			// solid pattern match. Element 0 uses 0.799981688894314 as the second Create argument,
			// while elements 7 and 5 below use 0.599993896298105.
			this.AssignFillInfo(0, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.799981688894314), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.799981688894314));
			// Elements 7 and 5 get identical fills. Changing one line without the other makes them
			// diverge.
			this.AssignFillInfo(7, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.599993896298105), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.599993896298105));
			this.AssignFillInfo(5, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.599993896298105), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.599993896298105));
			// Collects one BorderElementInfo per side for element 0. Dictionary.Add throws
			// ArgumentException if a BorderIndex key is added twice, so each side may appear only
			// once.
			Dictionary<Model.BorderIndex, Model.BorderElementInfo> borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			// All six entries use a thin line and ThemeColorIndex(8) with 0.399975585192419. They
			// cover Left, Right, Top, Bottom, Horizontal and Vertical.
			borders.Add(Model.BorderIndex.Left, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			borders.Add(Model.BorderIndex.Right, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			borders.Add(Model.BorderIndex.Top, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			borders.Add(Model.BorderIndex.Bottom, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			borders.Add(Model.BorderIndex.Horizontal, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			borders.Add(Model.BorderIndex.Vertical, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8), 0.399975585192419)));
			// Element 0 is the only element in the Medium methods that gets entries for all six
			// BorderIndex keys.
			this.AssignBorderInfo(0, borders);
			// A new Dictionary is created instead of reusing the first one. The next call
			// therefore receives only the Top entry, and adding Top again cannot collide with the
			// earlier Top key.
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			// Unlike the thin borders, this medium Top line calls Create with the theme index
			// alone and no second argument.
			borders.Add(Model.BorderIndex.Top, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(8))));
			// Element 2 receives just the Top side.
			this.AssignBorderInfo(2, borders);
			#endregion
		}
		/// <summary>
		/// Repeats Medium27 with every ThemeColorIndex(8) replaced by ThemeColorIndex(9). Font
		/// colors stay ThemeColorIndex(1), and every numeric second argument is unchanged. A layout
		/// change in one of the two methods has to be copied into the other to keep them parallel.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium28Properties() {
			#region TableStyleMedium28
			// The font calls are identical to Medium27's; only the fills and borders carry index
			// 9.
			this.AssignRunFontInfo(0, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), false);
			this.AssignRunFontInfo(4, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(3, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(1, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			this.AssignRunFontInfo(2, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), true);
			// Worked example: the element 0 fill is ThemeColorIndex(9) with 0.799981688894314,
			// against ThemeColorIndex(8) with the same number in Medium27.
			this.AssignFillInfo(0, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.799981688894314), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.799981688894314));
			// Elements 7 and 5 again share one value, 0.599993896298105 on ThemeColorIndex(9).
			this.AssignFillInfo(7, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.599993896298105), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.599993896298105));
			this.AssignFillInfo(5, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.599993896298105), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.599993896298105));
			// Builds six thin sides for element 0, each from ThemeColorIndex(9) with
			// 0.399975585192419.
			Dictionary<Model.BorderIndex, Model.BorderElementInfo> borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Left, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.399975585192419)));
			borders.Add(Model.BorderIndex.Right, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.399975585192419)));
			borders.Add(Model.BorderIndex.Top, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.399975585192419)));
			borders.Add(Model.BorderIndex.Bottom, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.399975585192419)));
			borders.Add(Model.BorderIndex.Horizontal, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.399975585192419)));
			borders.Add(Model.BorderIndex.Vertical, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Thin, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9), 0.399975585192419)));
			this.AssignBorderInfo(0, borders);
			// A fresh map again, so element 2 is handed only its Top entry.
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			// A medium line in plain ThemeColorIndex(9), matching the Medium27 layout at the new
			// index.
			borders.Add(Model.BorderIndex.Top, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(9))));
			this.AssignBorderInfo(2, borders);
			#endregion
		}
		/// <summary>
		/// Applies Dark1. Font colors switch to ThemeColorIndex(0), and fills cover seven element
		/// indices, all on ThemeColorIndex(1). Four single-side medium borders replace the six-side
		/// thin map of the Medium methods.
		/// </summary>
		protected internal virtual void CalculateTableStyleDark1Properties() {
			#region TableStyleDark1
			// Element 0 again gets false and elements 4, 3, 1 and 2 get true, now with
			// ThemeColorIndex(0) in every call.
			this.AssignRunFontInfo(0, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), false);
			this.AssignRunFontInfo(4, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(3, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(1, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(2, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			// The element 0 fill uses 0.449995422223579. Every Create call in this method that
			// takes a second argument passes a positive value, whereas Dark2 to Dark4 pass
			// negative ones.
			this.AssignFillInfo(0, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.449995422223579), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.449995422223579));
			// Elements 7, 5, 4 and 3 share 0.249977111117893, so all four receive identical fills.
			this.AssignFillInfo(7, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893));
			this.AssignFillInfo(5, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893));
			this.AssignFillInfo(4, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893));
			this.AssignFillInfo(3, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.249977111117893));
			// Element 1 takes ThemeColorIndex(1) with no second argument. Dark2, Dark3 and Dark4
			// make the same call for element 1.
			this.AssignFillInfo(1, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)));
			// Element 2 uses 0.149998474074526, the smallest second argument in this method, so
			// its fill differs from every other fill here.
			this.AssignFillInfo(2, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.149998474074526), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1), 0.149998474074526));
			// Each border map in this method holds exactly one entry, a medium line in
			// ThemeColorIndex(0).
			Dictionary<Model.BorderIndex, Model.BorderElementInfo> borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Left, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			// Element 4 gets only Left.
			this.AssignBorderInfo(4, borders);
			// Each element needs its own map. Reusing one dictionary without clearing it would
			// carry earlier sides into later elements' calls.
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Right, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			// Element 3 gets only Right, the opposite side from element 4's Left.
			this.AssignBorderInfo(3, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Bottom, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			// Element 1 gets only Bottom.
			this.AssignBorderInfo(1, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Top, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			// Element 2 gets only Top. The mapping 4 Left, 3 Right, 1 Bottom, 2 Top is the same in
			// all four Dark methods.
			this.AssignBorderInfo(2, borders);
			#endregion
		}
		/// <summary>
		/// Applies Dark2. It differs from Dark3 and Dark4 only in using ThemeColorIndex(4) where
		/// they use 5 and 6. Its font and border calls match Dark1 exactly.
		/// </summary>
		protected internal virtual void CalculateTableStyleDark2Properties() {
			#region TableStyleDark2
			this.AssignRunFontInfo(0, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), false);
			this.AssignRunFontInfo(4, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(3, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(1, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(2, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			// The element 0 fill uses ThemeColorIndex(4) with no second argument, whereas Dark1
			// built element 0 from ThemeColorIndex(1) with 0.449995422223579.
			this.AssignFillInfo(0, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4)));
			// Elements 7, 5, 4 and 3 share -0.249977111117893. Apart from the theme index, the
			// sign is the only difference from Dark1's 0.249977111117893 for these elements.
			this.AssignFillInfo(7, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893));
			this.AssignFillInfo(5, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893));
			this.AssignFillInfo(4, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893));
			this.AssignFillInfo(3, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.249977111117893));
			// Element 1 uses ThemeColorIndex(1) rather than 4. Changing the theme index of the
			// surrounding fills should leave this line as it is, or Dark2 stops matching Dark3 and
			// Dark4.
			this.AssignFillInfo(1, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)));
			// Element 2 uses -0.499984740745262, the most negative second argument in this method.
			this.AssignFillInfo(2, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.499984740745262), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(4), -0.499984740745262));
			// From here on, the border code is identical to Dark1's.
			Dictionary<Model.BorderIndex, Model.BorderElementInfo> borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Left, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			this.AssignBorderInfo(4, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Right, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			this.AssignBorderInfo(3, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Bottom, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			// Element 1 gets Bottom, as in every Dark method.
			this.AssignBorderInfo(1, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Top, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			this.AssignBorderInfo(2, borders);
			#endregion
		}
		/// <summary>
		/// Applies Dark3, a copy of Dark2 with ThemeColorIndex(5) in place of 4 for fills 0, 7, 5,
		/// 4, 3 and 2.
		/// </summary>
		protected internal virtual void CalculateTableStyleDark3Properties() {
			#region TableStyleDark3
			// The font calls, like the borders below, are unchanged from Dark2.
			this.AssignRunFontInfo(0, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), false);
			this.AssignRunFontInfo(4, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(3, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(1, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(2, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignFillInfo(0, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5)));
			// Worked example: element 7 here is ThemeColorIndex(5) with -0.249977111117893, where
			// Dark2 had ThemeColorIndex(4) with the same number. Elements 5, 4 and 3 repeat this
			// value.
			this.AssignFillInfo(7, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893));
			this.AssignFillInfo(5, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893));
			this.AssignFillInfo(4, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893));
			this.AssignFillInfo(3, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.249977111117893));
			// Element 1 stays on ThemeColorIndex(1) with no second argument in this method too.
			this.AssignFillInfo(1, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)));
			// Element 2 is ThemeColorIndex(5) with -0.499984740745262, twice the magnitude used
			// for elements 7, 5, 4 and 3 to within rounding.
			this.AssignFillInfo(2, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.499984740745262), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(5), -0.499984740745262));
			// Four single-entry maps follow, each allocated fresh before its AssignBorderInfo
			// call.
			Dictionary<Model.BorderIndex, Model.BorderElementInfo> borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Left, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			this.AssignBorderInfo(4, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Right, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			this.AssignBorderInfo(3, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Bottom, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			this.AssignBorderInfo(1, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Top, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			this.AssignBorderInfo(2, borders);
			#endregion
		}
		/// <summary>
		/// Applies Dark4, the third method built on the Dark2 pattern, using ThemeColorIndex(6).
		/// </summary>
		protected internal virtual void CalculateTableStyleDark4Properties() {
			#region TableStyleDark4
			// Element 0 alone gets false, as in every method here.
			this.AssignRunFontInfo(0, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), false);
			this.AssignRunFontInfo(4, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(3, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(1, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			this.AssignRunFontInfo(2, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0)), true);
			// The element 0 fill is ThemeColorIndex(6) with no second argument.
			this.AssignFillInfo(0, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6)));
			// Elements 7, 5, 4 and 3 share -0.249977111117893 on ThemeColorIndex(6).
			this.AssignFillInfo(7, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6), -0.249977111117893));
			this.AssignFillInfo(5, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6), -0.249977111117893));
			this.AssignFillInfo(4, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6), -0.249977111117893));
			this.AssignFillInfo(3, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6), -0.249977111117893), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6), -0.249977111117893));
			// Element 1 remains ThemeColorIndex(1), the same as in Dark1, Dark2 and Dark3.
			this.AssignFillInfo(1, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(1)));
			// Element 2 is ThemeColorIndex(6) with -0.499984740745262.
			this.AssignFillInfo(2, DevExpress.Export.Xl.XlPatternType.Solid, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6), -0.499984740745262), Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(6), -0.499984740745262));
			// The border block repeats the Dark pattern: one medium side per element, all in
			// ThemeColorIndex(0).
			Dictionary<Model.BorderIndex, Model.BorderElementInfo> borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Left, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			this.AssignBorderInfo(4, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Right, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			this.AssignBorderInfo(3, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Bottom, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			this.AssignBorderInfo(1, borders);
			borders = new Dictionary<Model.BorderIndex, Model.BorderElementInfo>();
			borders.Add(Model.BorderIndex.Top, Model.BorderElementInfo.Create(DevExpress.Export.Xl.XlBorderLineStyle.Medium, Office.Model.ColorModelInfo.Create(new Office.Model.ThemeColorIndex(0))));
			// Element 2's Top closes the sequence. No font, fill or border call in this method
			// repeats an element index.
			this.AssignBorderInfo(2, borders);
			#endregion
		}
	}
	#endregion
}
