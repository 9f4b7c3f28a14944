/*
 * Fills in the formatting of a family of predefined styles, one method per style, by passing font
 * colors, solid fills and sets of border sides to three Assign helpers of this class, each keyed
 * by an integer element index. Every color is built from a ThemeColorIndex, sometimes with a
 * second numeric argument, rather than from a literal color. The methods share no locals and do
 * not call each other, so any state they change lives behind the Assign helpers. Two layouts
 * recur: the first two methods differ only in their theme index, and the last five differ only in
 * the color used for fills and borders.
 */
using DevExpress.Export.Xl;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model
{
    public partial class PredefinedTableStyleCalculator
    {
        #region TableStyleLight
        /// <summary>
        /// Assigns font colors to elements 0 through 4, solid fills to elements 7 and 5, and
        /// borders to elements 0, 1 and 2, all drawn from theme index 8. Because the method is
        /// virtual, a subclass can replace this style's whole assignment.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight6Properties()
        {
            // Element 0 is the only font call here that passes false as the third argument;
            // elements 1 to 4 pass true with the same color. Every font color in this method pairs
            // theme index 8 with -0.249977111117893, and every fill color pairs it with
            // 0.799981688894314, so text and fill use one theme slot with different modifiers.
            AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(8), -0.249977111117893), true);
            // Foreground and background are the same value, so the solid fill shows that single
            // color whichever of the two is used.
            AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314));
            AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(8), 0.799981688894314));
            // Border sides are passed as a dictionary keyed by BorderIndex, and only the sides
            // added are supplied, so element 0 gets thin top and bottom lines and no left or right
            // entry. Dictionary.Add throws ArgumentException if the same side is added twice to
            // one instance.
            Dictionary<BorderIndex, BorderElementInfo> val = new Dictionary<BorderIndex, BorderElementInfo>();
            // Border colors call ColorModelInfo.Create with the theme index alone, without the
            // second number that the font and fill colors carry.
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
            val.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
            AssignBorderInfo(0, val);
            // A new dictionary is needed here: reusing the previous one would make the next Add
            // throw, because Bottom is already present, and would also hand element 1 the Top
            // entry meant for element 0.
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
            // Element 1 gets only a bottom line and element 2 only a top line, the two halves of
            // the pair given to element 0.
            AssignBorderInfo(1, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(8))));
            AssignBorderInfo(2, val);
        }

        /// <summary>
        /// Makes the same calls as CalculateTableStyleLight6Properties, with the same element
        /// indices, modifiers and line styles, but with theme index 9 in place of 8. Keeping the
        /// two methods parallel means editing both.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight7Properties()
        {
            // As in the previous method, element 0 passes false and elements 1 to 4 pass true, all
            // with theme 9 and the -0.249977111117893 modifier.
            AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(9), -0.249977111117893), true);
            // Elements 7 and 5 get identical solid fills of theme 9 with the 0.799981688894314
            // modifier.
            AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314));
            AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314), ColorModelInfo.Create(new ThemeColorIndex(9), 0.799981688894314));
            // The borders are thin theme 9 lines with no modifier: top and bottom for element 0,
            // bottom only for element 1 and top only for element 2.
            Dictionary<BorderIndex, BorderElementInfo> val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
            val.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
            AssignBorderInfo(0, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
            AssignBorderInfo(1, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(9))));
            AssignBorderInfo(2, val);
        }

        /// <summary>
        /// Opens a group of five methods that share one layout: fonts on elements 0 to 4, a single
        /// solid fill on element 1, a full thin box on element 0, single sides on elements 7, 8, 5
        /// and 6, and a double top line on element 2. Here fonts, fill and borders all use theme
        /// index 1, and no color has a second numeric argument.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight8Properties()
        {
            // Element 0 again passes false while elements 1 to 4 pass true.
            AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            // Element 1 is the one font colored with theme index 0 instead of 1. It is also the
            // element that receives the fill below, so its text and its fill come from different
            // theme slots: 0 over 1 in this method.
            AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            // Only element 1 receives a fill in this method and in the four methods that follow.
            AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(1)), ColorModelInfo.Create(new ThemeColorIndex(1)));
            // All four sides are added for element 0, so every edge gets a thin line.
            Dictionary<BorderIndex, BorderElementInfo> val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            val.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            val.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            AssignBorderInfo(0, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            // Elements 7 and 8 each receive only a left line, and elements 5 and 6 only a top
            // line. Each call gets its own dictionary even when the contents match, so no two
            // AssignBorderInfo calls share an instance.
            AssignBorderInfo(7, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            AssignBorderInfo(8, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            AssignBorderInfo(5, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(1))));
            AssignBorderInfo(6, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            // Element 2 is the only element given XlBorderLineStyle.Double; every other side in
            // the method is Thin.
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(1))));
            AssignBorderInfo(2, val);
        }

        /// <summary>
        /// Same layout as CalculateTableStyleLight8Properties, except that the fill and border
        /// colors use theme index 4, while font colors stay on indices 1 and 0. For example,
        /// element 1 gets theme 0 text on a solid theme 4 fill, and element 0 gets theme 1 text
        /// inside a thin theme 4 box.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight9Properties()
        {
            AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            // The fill color is the only place in this method, besides the borders, where theme
            // index 4 appears; changing this style's accent color means changing this line and
            // every border entry below.
            AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(4)), ColorModelInfo.Create(new ThemeColorIndex(4)));
            Dictionary<BorderIndex, BorderElementInfo> val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
            val.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
            val.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
            AssignBorderInfo(0, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
            // Left-only lines for elements 7 and 8 use the same theme 4 color as the box around
            // element 0.
            AssignBorderInfo(7, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
            AssignBorderInfo(8, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
            AssignBorderInfo(5, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(4))));
            AssignBorderInfo(6, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            // The double top line for element 2 uses theme index 4, the same color as the thin
            // lines.
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(4))));
            AssignBorderInfo(2, val);
        }

        /// <summary>
        /// Same layout as CalculateTableStyleLight9Properties, with theme index 5 for the fill and
        /// every border. Fonts remain theme 1, except element 1, which is theme 0.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight10Properties()
        {
            AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            // Element 1's fill is solid theme 5 on both colors, so its theme 0 text sits on that
            // color.
            AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(5)), ColorModelInfo.Create(new ThemeColorIndex(5)));
            Dictionary<BorderIndex, BorderElementInfo> val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
            val.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
            val.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
            AssignBorderInfo(0, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
            AssignBorderInfo(7, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
            AssignBorderInfo(8, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
            AssignBorderInfo(5, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(5))));
            AssignBorderInfo(6, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(5))));
            // The double top line for element 2 keeps the theme 5 color used for the thin sides.
            AssignBorderInfo(2, val);
        }

        /// <summary>
        /// Same layout as CalculateTableStyleLight9Properties, with theme index 6 for the fill and
        /// every border. Fonts are again theme 1, with theme 0 for element 1.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight11Properties()
        {
            AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            // Element 1 gets a solid theme 6 fill, and element 0 below gets a thin theme 6 line on
            // all four sides.
            AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(6)), ColorModelInfo.Create(new ThemeColorIndex(6)));
            Dictionary<BorderIndex, BorderElementInfo> val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
            val.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
            val.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
            AssignBorderInfo(0, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
            AssignBorderInfo(7, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
            AssignBorderInfo(8, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
            AssignBorderInfo(5, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(6))));
            AssignBorderInfo(6, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(6))));
            // The double top line for element 2 is theme 6, matching the thin borders.
            AssignBorderInfo(2, val);
        }

        /// <summary>
        /// Last method of the group, with the same layout as CalculateTableStyleLight9Properties
        /// and theme index 7 for the fill and every border. Fonts stay on theme 1, except element
        /// 1, which uses theme 0.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight12Properties()
        {
            AssignRunFontInfo(0, ColorModelInfo.Create(new ThemeColorIndex(1)), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new ThemeColorIndex(0)), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new ThemeColorIndex(1)), true);
            // Element 1 gets a solid theme 7 fill under its theme 0 text.
            AssignFillInfo(1, XlPatternType.Solid, ColorModelInfo.Create(new ThemeColorIndex(7)), ColorModelInfo.Create(new ThemeColorIndex(7)));
            Dictionary<BorderIndex, BorderElementInfo> val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
            val.Add(BorderIndex.Right, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
            val.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
            AssignBorderInfo(0, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
            AssignBorderInfo(7, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Left, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
            AssignBorderInfo(8, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
            AssignBorderInfo(5, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new ThemeColorIndex(7))));
            AssignBorderInfo(6, val);
            val = new Dictionary<BorderIndex, BorderElementInfo>();
            // Element 2 closes the method with a double top line in theme 7; every other side here
            // is a thin theme 7 line.
            val.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Double, ColorModelInfo.Create(new ThemeColorIndex(7))));
            AssignBorderInfo(2, val);
        }
        #endregion
    }
}
