/*
 * Holds the resolved font of one layout cell. Underline, scheme style, script and the bold,
 * italic, strike-through and conditional-format-color flags are packed into one integer, kept
 * beside the name, size and color. Initialize sets every attribute from a run font. The two
 * CellFormatUpdate overloads and DifferentialFormatUpdate then overwrite only selected attributes.
 * Finish supplies a theme typeface for a scheme style, and the default name and size where none
 * was set; CreateFontInfo turns the result into a cached drawing font, and GetTextColor picks the
 * color text is drawn with.
 */
using System;
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using static DevExpress.XtraSpreadsheet.Model.DataValidation;
namespace DevExpress.XtraSpreadsheet.TileLayout
{
    public class LayoutCellFont
    {
        /// <summary>
        /// Bit positions where the scheme style and script fields start inside packedValues; each
        /// equals the lowest set bit of its mask.
        /// </summary>
        const int OffsetSchemeStyle = 6;
        const int OffsetScript = 11;

        /// <summary>
        /// Layout of packedValues: bits 0-5 underline, bits 6-7 scheme style, bit 8 bold, bit 9
        /// italic, bit 10 strike-through, bits 11-12 script, bit 13 conditional-format color flag.
        /// The masks do not overlap, so each setter can clear its own bits without disturbing the
        /// others.
        /// </summary>
        const int MaskUnderline = 0x3F;
        const int MaskSchemeStyle = 0xC0;
        const int MaskBold = 0x100;
        const int MaskItalic = 0x200;
        const int MaskStrikeThrough = 0x400;
        const int MaskScript = 0x1800;
        const int MaskApplyCFFontColor = 0x2000;
        Color color;
        /// <summary>
        /// Zero only when every packed field is zero or false, which IsDefault relies on.
        /// </summary>
        int packedValues;
        string name;
        double size;

        public XlUnderlineType Underline
        {
            get { return (XlUnderlineType)(this.packedValues & MaskUnderline);  }
            set
            {
                // The old bits are cleared first so they are not ORed with the new value; bits of
                // the new value outside the mask are dropped, so 0x41 would be stored as 0x01.
                this.packedValues &= ~MaskUnderline;
                this.packedValues |= ((int)value) & MaskUnderline;
            }
        }
        public XlFontSchemeStyles SchemeStyle
        {
            get { return (XlFontSchemeStyles)((this.packedValues & MaskSchemeStyle) >> OffsetSchemeStyle); }
            set
            {
                this.packedValues &= ~MaskSchemeStyle;
                // The value is shifted into bits 6-7 before masking: 2 becomes 2 << 6 = 0x80, and
                // any value above 3 loses its high bits.
                this.packedValues |= (((int)value) << OffsetSchemeStyle) & MaskSchemeStyle;
            }
        }
        public XlScriptType Script
        {
            get { return (XlScriptType)((this.packedValues & MaskScript) >> OffsetScript); }
            set
            {
                this.packedValues &= ~MaskScript;
                // Shifted into bits 11-12: a value of 1 becomes 0x800, and only values 0 to 3
                // survive the mask.
                this.packedValues |= (((int)value) << OffsetScript) & MaskScript;
            }
        }
        public bool Bold { get { return GetBooleanValue(MaskBold); } set { SetBooleanValue(MaskBold, value); } }
        public bool Italic { get { return GetBooleanValue(MaskItalic); } set { SetBooleanValue(MaskItalic, value); } }
        public bool StrikeThrough { get { return GetBooleanValue(MaskStrikeThrough); } set { SetBooleanValue(MaskStrikeThrough, value); } }
        public string Name { get { return name; } set { name = value; }  }
        public double Size { get { return size; } set { size = value; }  }
        public Color Color { get { return color; } set { color = value; }  }
        public bool ApplyCFFontColor { get { return GetBooleanValue(MaskApplyCFFontColor); } set { SetBooleanValue(MaskApplyCFFontColor, value); } }
        public int PackedValues { get { return packedValues; } }
        bool GetBooleanValue(int mask)
        {
            return ((packedValues & mask) != 0);
        }
        void SetBooleanValue(int mask, bool value)
        {
            if (value)
                this.packedValues |= mask;
            else
                this.packedValues &= ~mask;
        }

        public void Initialize(RunFontInfo fontInfo, DocumentModel documentModel)
        {
            Bold = fontInfo.Bold;
            Italic = fontInfo.Italic;
            StrikeThrough = fontInfo.StrikeThrough;
            Underline = fontInfo.Underline;
            Size = fontInfo.Size;
            Script = fontInfo.Script;
            SchemeStyle = fontInfo.SchemeStyle;
            Name = fontInfo.Name;
            Color = DisplayColorBuilder.CalculateColor(documentModel, fontInfo.ColorIndex, Color.Empty);
        }
        /// <summary>
        /// Only attributes whose apply flag is set are copied from sourceFont. All others keep
        /// whatever Initialize or an earlier update stored, so several formats can be layered in
        /// turn.
        /// </summary>
        public void DifferentialFormatUpdate(RunFontInfo sourceFont, DifferentialFormatFirstFlags sourceFlags, DocumentModel documentModel, bool isCF)
        {
            if (sourceFlags.ApplyFontBold)
            {
                Bold = sourceFont.Bold;
            }
            if (sourceFlags.ApplyFontItalic)
            {
                Italic = sourceFont.Italic;
            }
            if (sourceFlags.ApplyFontStrikeThrough)
            {
                StrikeThrough = sourceFont.StrikeThrough;
            }
            if (sourceFlags.ApplyFontUnderline)
            {
                Underline = sourceFont.Underline;
            }
            if (sourceFlags.ApplyFontSize)
            {
                Size = sourceFont.Size;
            }
            if (sourceFlags.ApplyFontScript)
            {
                Script = sourceFont.Script;
            }
            if (sourceFlags.ApplyFontColor)
            {
                Color = DisplayColorBuilder.CalculateColor(documentModel, sourceFont.ColorIndex, Color.Empty);
                // The conditional-format flag changes only together with the color. A later format
                // that applies a color with isCF false clears it, while one that applies no color
                // leaves it as it was. GetTextColor reads the flag.
                ApplyCFFontColor = isCF;
            }
            if (sourceFlags.ApplyFontSchemeStyle)
            {
                SchemeStyle = sourceFont.SchemeStyle;
            }
            if (sourceFlags.ApplyFontName)
            {
                Name = sourceFont.Name;
            }
        }
        /// <summary>
        /// Each attribute is copied only when sourceFont differs from defaultFont; equality with
        /// the default counts as not set, so an earlier value survives. A non-bold source over a
        /// non-bold default leaves Bold untouched, even if it is currently true.
        /// </summary>
        public void CellFormatUpdate(RunFontInfo sourceFont, RunFontInfo defaultFont, DocumentModel documentModel)
        {
            if (sourceFont.Bold != defaultFont.Bold)
            {
                Bold = sourceFont.Bold;
            }
            if (sourceFont.Italic != defaultFont.Italic)
            {
                Italic = sourceFont.Italic;
            }
            if (sourceFont.StrikeThrough != defaultFont.StrikeThrough)
            {
                StrikeThrough = sourceFont.StrikeThrough;
            }
            if (sourceFont.Underline != defaultFont.Underline)
            {
                Underline = sourceFont.Underline;
            }
            if (sourceFont.Size != defaultFont.Size)
            {
                Size = sourceFont.Size;
            }
            if (sourceFont.Script != defaultFont.Script)
            {
                Script = sourceFont.Script;
            }
            if (sourceFont.ColorIndex != defaultFont.ColorIndex)
            {
                Color = DisplayColorBuilder.CalculateColor(documentModel, sourceFont.ColorIndex, Color.Empty);
            }
            if (sourceFont.SchemeStyle != defaultFont.SchemeStyle)
            {
                SchemeStyle = sourceFont.SchemeStyle;
            }
            // String != compares contents, so an equal name held in a different string instance is
            // not copied.
            if (sourceFont.Name != defaultFont.Name)
            {
                Name = sourceFont.Name;
            }
        }
        /// <summary>
        /// An attribute is copied when sourceFont differs from defaultFont or from styleFont, and
        /// is skipped only when it matches both. With a non-bold default, a bold style and a
        /// non-bold source, Bold is set to false, overriding the style.
        /// </summary>
        public void CellFormatUpdate(RunFontInfo sourceFont, RunFontInfo defaultFont, RunFontInfo styleFont, DocumentModel documentModel)
        {
            bool bold = sourceFont.Bold;
            if (bold != defaultFont.Bold || bold != styleFont.Bold)
            {
                Bold = bold;
            }
            bool italic = sourceFont.Italic;
            if (italic != defaultFont.Italic || italic != styleFont.Italic)
            {
                Italic = italic;
            }
            bool strikeThrough = sourceFont.StrikeThrough;
            if (strikeThrough != defaultFont.StrikeThrough || strikeThrough != styleFont.StrikeThrough)
            {
                StrikeThrough = strikeThrough;
            }
            XlUnderlineType underline = sourceFont.Underline;
            if (underline != defaultFont.Underline || underline != styleFont.Underline)
            {
                Underline = underline;
            }
            double size = sourceFont.Size;
            if (size != defaultFont.Size || size != styleFont.Size)
            {
                Size = size;
            }
            XlScriptType script = sourceFont.Script;
            if (script != defaultFont.Script || script != styleFont.Script)
            {
                Script = script;
            }
            int color = sourceFont.ColorIndex;
            if (color != defaultFont.ColorIndex || color != styleFont.ColorIndex)
            {
                Color = DisplayColorBuilder.CalculateColor(documentModel, color, Color.Empty);
            }
            XlFontSchemeStyles styleScheme = sourceFont.SchemeStyle;
            if (styleScheme != defaultFont.SchemeStyle || styleScheme != styleFont.SchemeStyle)
            {
                SchemeStyle = styleScheme;
            }
            string name = sourceFont.Name;
            if (name != defaultFont.Name || name != styleFont.Name)
            {
                Name = name;
            }
        }
        /// <summary>
        /// A non-None scheme style replaces any stored name with the theme typeface for the
        /// document culture. After that, an empty name or a size of zero or less falls back to the
        /// default run font's value.
        /// </summary>
        public void Finish(DocumentModel documentModel)
        {
            RunFontInfo defaultRunFont = RunFontInfo.CreateDefault();
            XlFontSchemeStyles schemeStyle = SchemeStyle;
            if (schemeStyle != XlFontSchemeStyles.None)
                this.name = documentModel.OfficeTheme.FontScheme.GetTypeface(schemeStyle, documentModel.Culture);
            if (string.IsNullOrEmpty(this.name))
                this.name = defaultRunFont.Name;
            if (this.size <= 0)
                this.size = defaultRunFont.Size;
        }
        public DevExpress.Office.Drawing.FontInfo CreateFontInfo(DocumentModel documentModel, int textRotation)
        {
            // When nothing differs from the default and the text is unrotated, the default cell
            // format's font is returned with no cache lookup. Color is not passed to the index
            // lookup.
            if (IsDefault(documentModel.Cache.FontInfoCache.DefaultItem, textRotation))
                return documentModel.StyleSheet.DefaultCellFormat.FontInfo.GetFontInfo(documentModel);
            else
            {
                int fontInfoIndex = RunFontInfo.GetFontInfoIndex(documentModel, this.name, this.size, this.Bold, this.Italic, this.Script, this.StrikeThrough, this.Underline, textRotation);
                return documentModel.FontCache[fontInfoIndex];
            }
        }
        /// <summary>
        /// Empty name and zero size count as default, matching the values Finish would replace with
        /// the default font's. Any set packed bit, a visible color or a nonzero rotation makes the
        /// font non-default.
        /// </summary>
        bool IsDefault(RunFontInfo defaultInfo, int textRotation)
        {
            if (packedValues != 0 || !DXColor.IsTransparentOrEmpty(color))
                return false;
            if (!string.IsNullOrEmpty(this.name) && String.Compare(this.name, defaultInfo.Name) != 0)
                return false;
            if (this.size != 0 && this.size != defaultInfo.Size)
                return false;
            return textRotation == 0;
        }

        /// <summary>
        /// A number-format color replaces the font color unless a conditional format set the font
        /// color. A transparent or empty number-format color is ignored. With no color at all, the
        /// skin fore color is used.
        /// </summary>
        public Color GetTextColor(IDocumentModelSkinColorProvider skinColorProvider, Color numberFormatColor)
        {
            if (!ApplyCFFontColor && !DXColor.IsTransparentOrEmpty(numberFormatColor))
            {
                return numberFormatColor;
            }
            return DXColor.IsTransparentOrEmpty(color) ? skinColorProvider.SkinForeColor : color;
        }

        /// <summary>
        /// Copies the four fields directly; the string is immutable and Color is a value type, so
        /// the clone shares nothing that can change.
        /// </summary>
        public LayoutCellFont Clone()
        {
            LayoutCellFont result = new LayoutCellFont();
            result.color = this.color;
            result.packedValues = this.packedValues;
            result.name = this.name;
            result.size = this.size;
            return result;
        }
    }
}
