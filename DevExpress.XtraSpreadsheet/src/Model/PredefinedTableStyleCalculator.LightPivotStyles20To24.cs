/*
 * Fills in five predefined pivot table styles, Light20 through Light24, as part of the partial
 * PredefinedTableStyleCalculator class. Each method issues a fixed run of AssignRunFontInfo,
 * AssignFillInfo and AssignBorderInfo calls, keyed by a small integer element index, and takes no
 * input. No color is a fixed RGB value: each is built by ColorModelInfo.Create from a
 * ThemeColorIndex, with or without a second double argument, so the final look depends on the
 * workbook theme. None of these methods calls another. They form pairs, Light20/Light21 and
 * Light23/Light24, where the two members of a pair differ only in the theme index used for the
 * accent color.
 */
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.Export.Xl;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Office.Internal;
using DevExpress.Office.Utils;
using DevExpress.Office.Drawing;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PredefinedTableStyleCalculator
	public partial class PredefinedTableStyleCalculator {
		/// <summary>
		/// Light20 passes true as the third AssignRunFontInfo argument on all six font entries. It
		/// puts theme-8 fills on indices 1, 2, 26 and 27, theme-0 fills on 5, 7 and 13, and thin
		/// borders on seven indices. No index repeats within one kind of Assign call. Because the
		/// method is protected internal virtual, a derived calculator can replace this one style
		/// without touching the others.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight20Properties() {
			// Indices 1, 2, 16, 17, 23 and 24 all receive theme color 1 with no second value and
			// the true flag; any index outside this list gets no font entry from this method.
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Every AssignFillInfo call here pairs XlPatternType.Solid with two identical color
			// arguments. The theme-8 color with 0.79998168889431442 goes to the 1, 2, 26, 27
			// group, while 5, 7 and 13 use theme 0 with the negative value -0.14999847407452621.
			AssignFillInfo(1, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442d));
			AssignFillInfo(2, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442d));
			AssignFillInfo(5, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d));
			AssignFillInfo(7, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d));
			AssignFillInfo(13, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d));
			AssignFillInfo(26, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442d));
			AssignFillInfo(27, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(8), 0.79998168889431442d));
			// Each border dictionary lists only the sides that receive a line. Index 1 gets just a
			// Bottom edge and index 2 just a Top edge, both thin in theme 8 with
			// 0.39997558519241921.
			AssignBorderInfo(1, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.39997558519241921d)) },
			});
			AssignBorderInfo(2, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.39997558519241921d)) },
			});
			// Index 7 is the only entry in this method with Left and Right lines, and it takes a
			// theme-0 color rather than the accent, matching the theme-0 fill set on the same
			// index above.
			AssignBorderInfo(7, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141d)) },
				{ BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141d)) },
			});
			// Unlike the other accent borders in this method, index 16 calls ColorModelInfo.Create
			// with the theme index alone, so its Top and Bottom lines carry no second value.
			AssignBorderInfo(16, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))) },
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))) },
			});
			// Indices 23, 26 and 27 repeat the Bottom-only border of index 1; 26 and 27 also
			// received the accent fill above, while 23 received only a font entry.
			AssignBorderInfo(23, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.39997558519241921d)) },
			});
			AssignBorderInfo(26, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.39997558519241921d)) },
			});
			AssignBorderInfo(27, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.39997558519241921d)) },
			});
		}
		/// <summary>
		/// Light21 repeats Light20 call for call, with the same indices, flags and numeric values.
		/// The sole change is ThemeColorIndex(9) wherever Light20 uses 8, while the theme-0 fills
		/// and the index-7 side borders stay identical. Editing one method of this pair without the
		/// other breaks that symmetry.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight21Properties() {
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Accent fills for indices 1, 2, 26 and 27 use theme 9 here; the theme-0 fills on 5, 7
			// and 13 below are unchanged from Light20.
			AssignFillInfo(1, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(9), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(9), 0.79998168889431442d));
			AssignFillInfo(2, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(9), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(9), 0.79998168889431442d));
			AssignFillInfo(5, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d));
			AssignFillInfo(7, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d));
			AssignFillInfo(13, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d));
			AssignFillInfo(26, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(9), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(9), 0.79998168889431442d));
			AssignFillInfo(27, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(9), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(9), 0.79998168889431442d));
			// Borders match Light20 exactly, including index 16 with a bare theme-9 color and
			// index 7 with theme-0 Left and Right lines.
			AssignBorderInfo(1, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.39997558519241921d)) },
			});
			AssignBorderInfo(2, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.39997558519241921d)) },
			});
			AssignBorderInfo(7, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141d)) },
				{ BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.24997711111789141d)) },
			});
			AssignBorderInfo(16, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))) },
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))) },
			});
			AssignBorderInfo(23, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.39997558519241921d)) },
			});
			AssignBorderInfo(26, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.39997558519241921d)) },
			});
			AssignBorderInfo(27, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.39997558519241921d)) },
			});
		}
		/// <summary>
		/// Light22 draws only from themes 0 and 1, with no accent index, and covers a different
		/// element set from Light20/21. It sets font data on indices 0, 3, 13 and 26 among others,
		/// fills only indices 5 and 7, and borders 0, 1, 2, 5 and 13.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight22Properties() {
			// Index 0 is the only font entry in this method whose flag is false; the other seven
			// pass true, all with theme color 1 and no second value.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(13, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			AssignRunFontInfo(26, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
			// Only indices 5 and 7 receive fills, with the same theme-0 value that Light20 and
			// Light21 use. Index 13 gets side borders below but no fill here, unlike in those two
			// styles.
			AssignFillInfo(5, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d));
			AssignFillInfo(7, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d), ColorModelInfo.Create(new ThemeColorIndex(0), -0.14999847407452621d));
			// Index 0 receives five sides, Left, Top, Bottom, Right and Vertical, all thin with
			// theme 1 and 0.49998474074526301; no Horizontal key appears, so only those five
			// entries are passed.
			AssignBorderInfo(0, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
				{ BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
				{ BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
			});
			AssignBorderInfo(1, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
			});
			AssignBorderInfo(2, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
			});
			// Index 5 carries both a fill and Top and Bottom lines, which makes it the only index
			// in this method with a fill and horizontal borders together.
			AssignBorderInfo(5, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
			});
			// Index 13 uses theme 0 with -0.34998626667073579 for its Left and Right lines, a
			// value that appears nowhere else in these five methods.
			AssignBorderInfo(13, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.34998626667073579d)) },
				{ BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.34998626667073579d)) },
			});
		}
		/// <summary>
		/// Light23 keeps Light22's index layout for fonts (0, 1, 2, 3, 13, 16, 17, 26), fills (5,
		/// 7) and borders (0, 1, 2, 5), but drops the index-13 border and swaps the neutral colors
		/// for theme 4.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight23Properties() {
			// All eight font entries pass false and share theme 4 with -0.24997711111789141, so
			// unlike in Light22 no index here gets the true flag.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(4), -0.24997711111789141d), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(4), -0.24997711111789141d), false);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(4), -0.24997711111789141d), false);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(4), -0.24997711111789141d), false);
			AssignRunFontInfo(13, ColorModelInfo.Create(new ThemeColorIndex(4), -0.24997711111789141d), false);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(4), -0.24997711111789141d), false);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(4), -0.24997711111789141d), false);
			AssignRunFontInfo(26, ColorModelInfo.Create(new ThemeColorIndex(4), -0.24997711111789141d), false);
			// The fills use theme 4 with the positive 0.79998168889431442, the same number the
			// accent fills of Light20/21 use, on the two indices that Light22 fills with theme 0.
			AssignFillInfo(5, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442d));
			AssignFillInfo(7, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(4), 0.79998168889431442d));
			// Index 0 gets the same five-side layout as in Light22, but its lines use theme 4 with
			// no second value, and indices 1 and 2 below use that bare theme-4 color as well.
			AssignBorderInfo(0, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))) },
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))) },
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))) },
				{ BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))) },
				{ BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))) },
			});
			AssignBorderInfo(1, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))) },
			});
			AssignBorderInfo(2, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))) },
			});
			// Index 5 is the exception: its Top and Bottom lines keep Light22's theme-1 color with
			// 0.49998474074526301 rather than the accent, and the matching call in Light24 is
			// identical.
			AssignBorderInfo(5, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
			});
		}
		/// <summary>
		/// Light24 is Light23 with ThemeColorIndex(5) in place of 4 on every font, on both fills
		/// and on the index 0, 1 and 2 borders; indices, flags and numeric values are otherwise the
		/// same.
		/// </summary>
		protected internal virtual void CalculatePivotStyleLight24Properties() {
			// Eight font entries, all with the false flag and theme 5 with -0.24997711111789141,
			// on the same indices as in Light22 and Light23.
			AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(5), -0.24997711111789141d), false);
			AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(5), -0.24997711111789141d), false);
			AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(5), -0.24997711111789141d), false);
			AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(5), -0.24997711111789141d), false);
			AssignRunFontInfo(13, ColorModelInfo.Create(new ThemeColorIndex(5), -0.24997711111789141d), false);
			AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(5), -0.24997711111789141d), false);
			AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(5), -0.24997711111789141d), false);
			AssignRunFontInfo(26, ColorModelInfo.Create(new ThemeColorIndex(5), -0.24997711111789141d), false);
			// Fills on indices 5 and 7 repeat Light23's, with theme 5 and the same positive value.
			AssignFillInfo(5, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442d));
			AssignFillInfo(7, XlPatternType.Solid, 
				ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442d), ColorModelInfo.Create(new ThemeColorIndex(5), 0.79998168889431442d));
			// The five sides on index 0 and the single edges on indices 1 and 2 use the bare
			// theme-5 color with no second value.
			AssignBorderInfo(0, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))) },
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))) },
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))) },
				{ BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))) },
				{ BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))) },
			});
			AssignBorderInfo(1, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))) },
			});
			AssignBorderInfo(2, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))) },
			});
			// As in Light23, index 5 keeps theme 1 with 0.49998474074526301, so this border does
			// not follow the accent change between the pair.
			AssignBorderInfo(5, new Dictionary<BorderIndex, BorderElementInfo>() {
				{ BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
				{ BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1), 0.49998474074526301d)) },
			});
		}
	}
	#endregion
}
