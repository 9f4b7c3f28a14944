/*
 * Sets up the predefined Medium 13 to 19 table styles. Each method calls AssignRunFontInfo,
 * AssignFillInfo and AssignBorderInfo, passing integer slot numbers, ColorModelInfo values built
 * from ThemeColorIndex and, for borders, dictionaries keyed by BorderIndex. No method branches,
 * loops or reads back what it assigned, so each one is a fixed recipe. The methods form two
 * families: Medium 13 and 14 differ only in the fill theme index (8 or 9), and Medium 16 to 19
 * differ only in the fill theme index (4 to 7). Medium 15 matches 16 to 19 except for its fill
 * theme index and a fuller border grid on slot 0. Every method is protected internal virtual, so a
 * subclass can override one style's recipe.
 */
using System.Collections.Generic;
using DevExpress.Export.Xl;
using DevExpress.Office.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PredefinedTableStyleCalculator
	public partial class PredefinedTableStyleCalculator {
		#region CalculateTableStyleMedium13Properties
		/// <summary>
		/// Assigns font colours to five slots (0, 4, 3, 1, 2), fills to seven slots (0, 7, 5, 4, 3,
		/// 1, 2) and borders to three slots (0, 1, 2). Every fill uses theme index 8; the slots
		/// differ only in the double passed as the second argument to ColorModelInfo.Create.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium13Properties() {
			// Slot 0 is the only font slot given theme index 1 and false; the other four font
			// slots share theme index 0 and true.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			// Every AssignFillInfo call here passes the same ColorModelInfo expression twice, so
			// both colour arguments always match. Slot 0 alone uses the 0.799981688894314
			// modifier.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314));
			// Slots 7 and 5 get identical arguments (theme 8 with 0.599993896298105), so editing
			// only one of these two lines makes those slots diverge.
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105));
			// Slots 4, 3, 1 and 2 use the one-argument Create overload, so they carry theme 8 with
			// no modifier.
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8)), ColorModelInfo.Create(new ThemeColorIndex(8)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8)), ColorModelInfo.Create(new ThemeColorIndex(8)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8)), ColorModelInfo.Create(new ThemeColorIndex(8)));
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8)), ColorModelInfo.Create(new ThemeColorIndex(8)));				
			// Slot 0 gets only Horizontal and Vertical thin lines in theme 0, with no Top, Bottom,
			// Left or Right entry.
			Dictionary<BorderIndex, BorderElementInfo> borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
            borderElements.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(0, borderElements);
			// A new dictionary is built for each slot rather than reusing the previous one.
			// Reusing it would carry slot 0's Horizontal and Vertical entries into slot 1 and
			// would also change the instance already handed over for slot 0.
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			// Slot 1 gets a single thick Bottom edge; slot 2 (below) gets a single thick Top edge,
			// both in theme 0.
			AssignBorderInfo(1, borderElements);
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(2, borderElements);
		}
		#endregion
		#region CalculateTableStyleMedium14Properties
		/// <summary>
		/// Medium 14 repeats Medium 13 call for call with the same fonts and borders. The only
		/// change is that every fill uses theme index 9 instead of 8. For example, slot 0 gets
		/// theme 9 with 0.799981688894314.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium14Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			// Same modifiers as Medium 13: 0.799981688894314 for slot 0, 0.599993896298105 for
			// slots 7 and 5, and none for slots 4, 3, 1 and 2.
			AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314));
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(9), 0.599993896298105));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.599993896298105), ColorModelInfo.Create(new ThemeColorIndex(9), 0.599993896298105));
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9)), ColorModelInfo.Create(new ThemeColorIndex(9)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9)), ColorModelInfo.Create(new ThemeColorIndex(9)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9)), ColorModelInfo.Create(new ThemeColorIndex(9)));
			AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9)), ColorModelInfo.Create(new ThemeColorIndex(9)));			
			// Border layout is identical to Medium 13: thin inner lines for slot 0, a thick Bottom
			// for slot 1 and a thick Top for slot 2, all in theme 0.
			Dictionary<BorderIndex, BorderElementInfo> borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
            borderElements.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(0, borderElements);
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(1, borderElements);
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thick, ColorModelInfo.Create(new ThemeColorIndex(0))));
			AssignBorderInfo(2, borderElements);
		}
		#endregion
		#region CalculateTableStyleMedium15Properties
		/// <summary>
		/// Medium 15 uses a different layout from 13 and 14. It assigns no font or fill to slot 2
		/// and no fill to slot 0. Fills come from theme 0 with a negative modifier for slots 7 and
		/// 5, and from plain theme 1 for slots 4, 3 and 1. All borders use theme 1.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium15Properties() {
			// The font assignments keep the 13/14 pattern (slot 0 gets theme 1 and false; the rest
			// get theme 0 and true) but leave out slot 2.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			// Slots 7 and 5 share theme 0 with -0.149998474074526. This is the only negative
			// modifier in the file, and Medium 16 to 19 repeat it unchanged.
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			// Slots 4, 3 and 1 share plain theme 1. This theme index is the one value that Medium
			// 16 to 19 replace, with 4, 5, 6 and 7 respectively.
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1)), ColorModelInfo.Create(new ThemeColorIndex(1)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1)), ColorModelInfo.Create(new ThemeColorIndex(1)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1)), ColorModelInfo.Create(new ThemeColorIndex(1)));
			// Slot 0 gets six border entries, all theme 1: Medium for Top and Bottom, and Thin for
			// Left, Right, Horizontal and Vertical. Each BorderIndex key appears once, because
			// Dictionary.Add throws ArgumentException on a repeated key.
			Dictionary<BorderIndex, BorderElementInfo> borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            borderElements.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
            borderElements.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            borderElements.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(0, borderElements);
			// Slot 1 gets a Medium Bottom edge, and slot 2 (below) a Double Top edge, the only
			// Double style in the file. Medium 16 to 19 copy both.
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(1, borderElements);
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(2, borderElements);
		}
		#endregion
		#region CalculateTableStyleMedium16Properties
		/// <summary>
		/// Medium 16 follows Medium 15 except that slots 4, 3 and 1 are filled with theme 4 instead
		/// of 1. In addition, slot 0's border keeps only the Medium Top and Bottom edges, without
		/// Left, Right or inner lines.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium16Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			// Slots 7 and 5 reuse theme 0 with -0.149998474074526, exactly as in Medium 15.
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			// Theme 4 here is the value that steps to 5, 6 and 7 in Medium 17, 18 and 19.
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4)), ColorModelInfo.Create(new ThemeColorIndex(4)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4)), ColorModelInfo.Create(new ThemeColorIndex(4)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4)), ColorModelInfo.Create(new ThemeColorIndex(4)));							
			// Unlike Medium 15, slot 0 has just two entries, Top and Bottom, both Medium in theme
			// 1, so no vertical or inner lines are set.
			Dictionary<BorderIndex, BorderElementInfo> borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(0, borderElements);
			// Slot 1 (Medium Bottom) and slot 2 (Double Top) each get their own dictionary,
			// matching Medium 15.
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(1, borderElements);
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(2, borderElements);
		}
		#endregion
		#region CalculateTableStyleMedium17Properties
		/// <summary>
		/// Medium 17 repeats Medium 16 argument for argument except that slots 4, 3 and 1 are
		/// filled with theme 5.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium17Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			// Theme 5 replaces theme 4 from Medium 16; every other argument in this method is the
			// same.
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5)), ColorModelInfo.Create(new ThemeColorIndex(5)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5)), ColorModelInfo.Create(new ThemeColorIndex(5)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5)), ColorModelInfo.Create(new ThemeColorIndex(5)));
			// Same slot 0, 1 and 2 borders as Medium 16, all in theme 1.
			Dictionary<BorderIndex, BorderElementInfo> borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(0, borderElements);
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(1, borderElements);
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(2, borderElements);
		}
		#endregion
		#region CalculateTableStyleMedium18Properties
		/// <summary>
		/// Medium 18 repeats Medium 16 argument for argument except that slots 4, 3 and 1 are
		/// filled with theme 6.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium18Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			// Theme 6 replaces the theme 4 used in Medium 16; slots 7 and 5 keep theme 0 with the
			// negative modifier.
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6)), ColorModelInfo.Create(new ThemeColorIndex(6)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6)), ColorModelInfo.Create(new ThemeColorIndex(6)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6)), ColorModelInfo.Create(new ThemeColorIndex(6)));			
			// Slot 0 again gets only Medium Top and Bottom in theme 1.
			Dictionary<BorderIndex, BorderElementInfo> borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(0, borderElements);
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(1, borderElements);
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(2, borderElements);
		}
		#endregion
		#region CalculateTableStyleMedium19Properties
		/// <summary>
		/// Medium 19 repeats Medium 16 argument for argument except that slots 4, 3 and 1 are
		/// filled with theme 7. It completes the 4, 5, 6, 7 sequence across Medium 16 to 19.
		/// </summary>
		protected internal virtual void CalculateTableStyleMedium19Properties() {
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
			AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new ThemeColorIndex(0), -0.149998474074526));
			// Theme 7 here is the only argument that differs from Medium 18.
			AssignFillInfo(4, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7)), ColorModelInfo.Create(new ThemeColorIndex(7)));
			AssignFillInfo(3, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7)), ColorModelInfo.Create(new ThemeColorIndex(7)));
			AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7)), ColorModelInfo.Create(new ThemeColorIndex(7)));			
			// Borders match Medium 16 to 18: Medium Top and Bottom for slot 0, Medium Bottom for
			// slot 1 and Double Top for slot 2, all theme 1.
			Dictionary<BorderIndex, BorderElementInfo> borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(0, borderElements);
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(1, borderElements);
			// The last fresh dictionary holds only the Double Top entry passed for slot 2.
			borderElements = new Dictionary<BorderIndex, BorderElementInfo>();
            borderElements.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(1))));
			AssignBorderInfo(2, borderElements);
		}		
		#endregion
	}
	#endregion
}
