/*
 * Turns a cell's indent level into a width in layout units by picking one of three shared
 * converters from the indent type. Each converter multiplies the level by three space widths of
 * the cell's font. The pivot and icon variants then add a fixed pixel allowance converted to
 * layout units, which is independent of the level. The converters keep no state, so one static
 * instance of each serves every call.
 */
namespace DevExpress.XtraSpreadsheet.Layout {
    using DevExpress.Office.Drawing;
    using DevExpress.Office.Layout;
    using DevExpress.Utils;
    using DevExpress.XtraSpreadsheet.Model;
    using DevExpress.Spreadsheet;
    using DevExpress.Office.Model;

    public static class CellIndentValueBuilder {
        static CellIndentValueConverter baseConverter = new CellIndentValueConverter();
        static PivotCellIndentValueConverter pivotConverter = new PivotCellIndentValueConverter();
        static ConditionalFormattingIconIndentValueConverter cfConverter = new ConditionalFormattingIconIndentValueConverter();

        /// <summary>
        /// Example: with the default type, baseIndent 2 and a SpaceWidth of 4 give 2 * 3 * 4 = 24.
        /// </summary>
        public static int CreateIndent(DocumentLayoutUnitConverter layoutUnitConverter, FontInfo info, int baseIndent, DisplayTextIndentType indentType) {
            CellIndentValueConverter converter = GetConverter(indentType);
            int value = converter.Convert(layoutUnitConverter, info, baseIndent);
            return value;
        }
        /// <summary>
        /// Any indent type other than Pivot or Icon falls back to the plain converter.
        /// </summary>
        static CellIndentValueConverter GetConverter(DisplayTextIndentType indentType) {
            switch (indentType) {
                case DisplayTextIndentType.Pivot: return pivotConverter;
                case DisplayTextIndentType.Icon: return cfConverter;
                default: return baseConverter;
            }
        }
    }
    public class CellIndentValueConverter {
        /// <summary>
        /// layoutUnitConverter is not used here, so the result is in the units of info.SpaceWidth.
        /// A level of zero gives zero.
        /// </summary>
        public virtual int Convert(DocumentLayoutUnitConverter layoutUnitConverter, FontInfo info, int baseIndent) {
            int spaceWidth = info.SpaceWidth;
            return baseIndent * 3 * spaceWidth;
        }
    }
    public class PivotCellIndentValueConverter : CellIndentValueConverter {
        internal const int ExpandCollapseButtonPixelsSize = 9;
        internal const int ExpandCollapseButtonPixelsPadding = 5;

        public override int Convert(DocumentLayoutUnitConverter layoutUnitConverter, FontInfo info, int baseIndent) {
            int pivotSpaceWidth = 3 * info.SpaceWidth;
            int value = baseIndent * pivotSpaceWidth;
            value += GetAdditionalIndent(layoutUnitConverter);
            return value;
        }
        /// <summary>
        /// The 9 + 5 = 14 pixels are first corrected for high DPI and then converted to layout
        /// units, so this amount does not depend on the font or the level.
        /// </summary>
        protected int GetAdditionalIndent(DocumentLayoutUnitConverter layoutUnitConverter) {
            int expandButtonHasTextHeight = HighDpiUnitCalculator.GetCorrectedSize(ExpandCollapseButtonPixelsSize + ExpandCollapseButtonPixelsPadding);
            return layoutUnitConverter.PixelsToLayoutUnits(expandButtonHasTextHeight);
        }
    }
    public class ConditionalFormattingIconIndentValueConverter : CellIndentValueConverter {
        internal const int IconWidth = 16;

        /// <summary>
        /// Public and static so callers can get the icon allowance without a converter. The 16
        /// pixels are treated as 96-DPI pixels and scaled by the model's horizontal DPI.
        /// </summary>
        public static int GetAdditionalIndent(DocumentLayoutUnitConverter layoutUnitConverter) {
            return layoutUnitConverter.Pixels96DPIToLayoutUnits(IconWidth, DocumentModelBase<Spreadsheet.DocumentFormat>.DpiX);
        }

        /// <summary>
        /// Same formula as the pivot converter but with the icon allowance, so level 0 still yields
        /// the full icon width.
        /// </summary>
        public override int Convert(DocumentLayoutUnitConverter layoutUnitConverter, FontInfo info, int baseIndent) {
            int pivotSpaceWidth = 3 * info.SpaceWidth;
            int value = baseIndent * pivotSpaceWidth;
            value += GetAdditionalIndent(layoutUnitConverter);
            return value;
        }
    }
}
