/*
 * Fills a predefined table style calculator with the font, fill and border settings for four pivot
 * style variants, one method per variant, as one part of a partial class. Each method makes a
 * fixed series of calls to the shared helpers AssignRunFontInfo, AssignFillInfo and
 * AssignBorderInfo, keyed by an integer element index, so literal constants flow straight into
 * whatever those helpers keep on this instance. The methods for 12, 13 and 14 share one layout and
 * differ only in the theme color index they pass for fills and borders (7, 8 and 9). The method
 * for 15 uses a separate layout built from theme colors 0 and 1. None of them takes arguments or
 * returns a value.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using DevExpress.Export.Xl;
using DevExpress.Office.Export;
using DevExpress.Office.History;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Office.Drawing;
using DevExpress.Office.PInvoke;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Export;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Model {
    #region PredefinedTableStyleCalculator
    public partial class PredefinedTableStyleCalculator {
        #region CalculatePivotStyleMedium12Properties
        /// <summary>
        /// Builds variant 12, with theme color 7 for every fill and border and theme colors 0 and 1
        /// for text. The sequence is the template shared with variants 13 and 14: fonts for
        /// elements 0, 1, 2, 13, 16, 17, 23 and 24, then solid fills for 1, 16, 23, 26 and 27, then
        /// borders for 1, 2, 5, 7 and 13. The methods are virtual, so a derived calculator can
        /// replace a whole variant, and keeping the three copies in step means editing each one.
        /// </summary>
        protected internal virtual void CalculatePivotStyleMedium12Properties() {
            // Element 0 is the only font entry here with the flag false; every later element
            // passes true. Element 1 alone takes theme color 0, and every other font entry takes
            // theme color 1.
            this.AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
            this.AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
            this.AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(13, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            // Each fill passes one color as both its second and third color argument. Element 1
            // uses the plain theme color, while 16, 23, 26 and 27 pass an extra second value to
            // ColorModelInfo.Create.
            AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7)), ColorModelInfo.Create(new ThemeColorIndex(7)));
            // The two literals differ only by a trailing zero, so 0.5999938962981050 and
            // 0.599993896298105 parse to the same double and the two colors are equal.
            AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.5999938962981050), ColorModelInfo.Create(new ThemeColorIndex(7), 0.599993896298105));
            AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.7999816888943140), ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314));
            // Elements 23, 26 and 27 receive identical fills, so a change meant for all three has
            // to be made on each call.
            AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.7999816888943140), ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314));
            AssignFillInfo(27, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7), 0.7999816888943140), ColorModelInfo.Create(new ThemeColorIndex(7), 0.799981688894314));
            // Borders are described per element as a map from side to line style and color, and
            // AssignBorderInfo receives only the sides added to that map.
            Dictionary<BorderIndex, BorderElementInfo> elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7), -0.2499771111178930)));
            AssignBorderInfo(1, elementsInfo);
            // A new dictionary is created before each element, so sides from the previous element
            // do not carry over, and Dictionary.Add, which throws on a duplicate key, never meets
            // a side already present.
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), -0.2499771111178930)));
            // Element 2 pairs a thin top with a medium bottom, while element 1 has only a medium
            // top; both use the same negative value, -0.2499771111178930.
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7), -0.2499771111178930)));
            AssignBorderInfo(2, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.3999755851924190)));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.3999755851924190)));
            // Horizontal is a separate BorderIndex key, so element 5 ends up with three thin
            // entries in one color alongside Top and Bottom.
            elementsInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.3999755851924190)));
            AssignBorderInfo(5, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            // Element 7 sets Left and Right only; unlike element 5 it adds no inner entry.
            elementsInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.3999755851924190)));
            elementsInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7), 0.3999755851924190)));
            AssignBorderInfo(7, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            // Element 13 is the only element boxed on all four outer sides, all medium and in the
            // same color as the fill of element 16.
            elementsInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7), 0.5999938962981050)));
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7), 0.5999938962981050)));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7), 0.5999938962981050)));
            elementsInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(7), 0.5999938962981050)));
            AssignBorderInfo(13, elementsInfo);
        }
        #endregion
        #region CalculatePivotStyleMedium13Properties
        /// <summary>
        /// Same layout as variant 12 with theme color 8 in place of 7 on every fill and border.
        /// Font colors and flags, element indices, line styles and the extra values are unchanged.
        /// </summary>
        protected internal virtual void CalculatePivotStyleMedium13Properties() {
            this.AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
            this.AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
            this.AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(13, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            // The heading element keeps the plain theme color for its fill, as in the other two
            // copies of this layout.
            AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8)), ColorModelInfo.Create(new ThemeColorIndex(8)));
            AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.5999938962981050), ColorModelInfo.Create(new ThemeColorIndex(8), 0.599993896298105));
            AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.7999816888943140), ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314));
            AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.7999816888943140), ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314));
            AssignFillInfo(27, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.7999816888943140), ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314));
            // The border blocks repeat variant 12 exactly, apart from the theme index.
            Dictionary<BorderIndex, BorderElementInfo> elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(8), -0.2499771111178930)));
            AssignBorderInfo(1, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), -0.2499771111178930)));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(8), -0.2499771111178930)));
            AssignBorderInfo(2, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.3999755851924190)));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.3999755851924190)));
            elementsInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.3999755851924190)));
            AssignBorderInfo(5, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.3999755851924190)));
            elementsInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8), 0.3999755851924190)));
            AssignBorderInfo(7, elementsInfo);
            // Four medium sides for element 13, with the same color as the element 16 fill.
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(8), 0.5999938962981050)));
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(8), 0.5999938962981050)));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(8), 0.5999938962981050)));
            elementsInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(8), 0.5999938962981050)));
            AssignBorderInfo(13, elementsInfo);
        }
        #endregion
        #region CalculatePivotStyleMedium14Properties
        /// <summary>
        /// Third copy of the shared layout, with theme color 9 on every fill and border; text
        /// colors stay on theme colors 0 and 1.
        /// </summary>
        protected internal virtual void CalculatePivotStyleMedium14Properties() {
            this.AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
            this.AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
            this.AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(13, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9)), ColorModelInfo.Create(new ThemeColorIndex(9)));
            AssignFillInfo(16, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.5999938962981050), ColorModelInfo.Create(new ThemeColorIndex(9), 0.599993896298105));
            AssignFillInfo(23, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.7999816888943140), ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314));
            AssignFillInfo(26, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.7999816888943140), ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314));
            AssignFillInfo(27, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.7999816888943140), ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314));
            Dictionary<BorderIndex, BorderElementInfo> elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            // A fresh map again precedes each AssignBorderInfo call, for the same reason as in
            // variant 12.
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(9), -0.2499771111178930)));
            AssignBorderInfo(1, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), -0.2499771111178930)));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(9), -0.2499771111178930)));
            AssignBorderInfo(2, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.3999755851924190)));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.3999755851924190)));
            elementsInfo.Add(BorderIndex.Horizontal, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.3999755851924190)));
            AssignBorderInfo(5, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.3999755851924190)));
            elementsInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9), 0.3999755851924190)));
            AssignBorderInfo(7, elementsInfo);
            // Element 13 closes the method with its four medium outer sides.
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(9), 0.5999938962981050)));
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(9), 0.5999938962981050)));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(9), 0.5999938962981050)));
            elementsInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Medium, ColorModelInfo.Create(new ThemeColorIndex(9), 0.5999938962981050)));
            AssignBorderInfo(13, elementsInfo);
        }
        #endregion
        #region CalculatePivotStyleMedium15Properties
        /// <summary>
        /// Builds variant 15 from theme colors 0 and 1 only. Its element set differs from variants
        /// 12 to 14: fills cover 0, 1, 2, 5, 7 and 13, borders cover 0, 5, 7, 13, 16, 26 and 27,
        /// and element 25 gets a font entry.
        /// </summary>
        protected internal virtual void CalculatePivotStyleMedium15Properties() {
            // The flag is false for elements 0, 1, 2 and 13 and true for 16, 17, 23, 24 and 25.
            this.AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
            this.AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), false);
            // Elements 1 and 2 take theme color 0 as text while their fills below use theme color
            // 1, so text and background come from opposite theme entries.
            this.AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(0)), false);
            this.AssignRunFontInfo(13, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
            this.AssignRunFontInfo(16, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            // Elements 17 and 24 use theme color 1 with a positive extra value of
            // 0.4999847407452620, whereas 16, 23 and 25 use it plain.
            this.AssignRunFontInfo(17, ColorModelInfo.Create(new ThemeColorIndex(1), 0.4999847407452620), true);
            this.AssignRunFontInfo(23, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            this.AssignRunFontInfo(24, ColorModelInfo.Create(new ThemeColorIndex(1), 0.4999847407452620), true);
            this.AssignRunFontInfo(25, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            // The fills on theme color 0 step through more negative extra values as the element
            // changes: -0.0499893185216834 for 0, -0.1499984740745260 for 5 and 7, and
            // -0.2499771111178930 for 13.
            AssignFillInfo(0, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.0499893185216834), ColorModelInfo.Create(new ThemeColorIndex(0), -0.0499893185216834));
            AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1)), ColorModelInfo.Create(new ThemeColorIndex(1)));
            AssignFillInfo(2, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1)), ColorModelInfo.Create(new ThemeColorIndex(1)));
            AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.1499984740745260), ColorModelInfo.Create(new ThemeColorIndex(0), -0.1499984740745260));
            AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.1499984740745260), ColorModelInfo.Create(new ThemeColorIndex(0), -0.1499984740745260));
            AssignFillInfo(13, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(0), -0.2499771111178930), ColorModelInfo.Create(new ThemeColorIndex(0), -0.2499771111178930));
            // Element 0 gets Left, Right and the inner Vertical side, all thin, in the same color
            // as the fills of elements 5 and 7.
            Dictionary<BorderIndex, BorderElementInfo> elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.1499984740745260)));
            elementsInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.1499984740745260)));
            elementsInfo.Add(BorderIndex.Vertical, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.1499984740745260)));
            AssignBorderInfo(0, elementsInfo);
            // Elements 5 and 7 draw their borders with -0.2499771111178930 on theme color 0, which
            // matches element 13's fill rather than their own fill value of -0.1499984740745260.
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.2499771111178930)));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.2499771111178930)));
            AssignBorderInfo(5, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.2499771111178930)));
            elementsInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.2499771111178930)));
            AssignBorderInfo(7, elementsInfo);
            // Element 13 has Left, Top and Right but no Bottom, each with the most negative value
            // in this method, -0.3499862666707360.
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.3499862666707360)));
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.3499862666707360)));
            elementsInfo.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.3499862666707360)));
            AssignBorderInfo(13, elementsInfo);
            // Element 16 receives only a bottom border here, with no fill.
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(0), -0.2499771111178930)));
            AssignBorderInfo(16, elementsInfo);
            // Elements 26 and 27 get identical thin top and bottom lines in plain theme color 1,
            // and each builds its own dictionary rather than sharing one instance.
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            AssignBorderInfo(26, elementsInfo);
            elementsInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            elementsInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            elementsInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            AssignBorderInfo(27, elementsInfo);
        }
        #endregion
    }
    #endregion
}
