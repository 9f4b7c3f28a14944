/*
 * Measures text width for number formatting, using either a cell's font or a given font info,
 * through the same INumberFormatStringMeasurer interface. Both classes measure the string with a
 * font measurer, apply the font's text rotation to the measured size, and return the width of the
 * result. MaxDigitWidth is read straight from the font info.
 */
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using System.Drawing;

namespace DevExpress.XtraSpreadsheet.Layout.Engine {
    public class CellFormatStringMeasurer : INumberFormatStringMeasurer {
        readonly ICell cell;
        FontInfo fontInfo;

        public CellFormatStringMeasurer(ICell cell) {
            Guard.ArgumentNotNull(cell, "cell");
            this.cell = cell;
        }

        /// <summary>
        /// Resolves the cell's actual font on first use, caches it in the field and reuses it on
        /// later calls.
        /// </summary>
        FontInfo FontInfo {
            get {
                if(fontInfo == null)
                    fontInfo = ((IActualFormat)cell).ActualFont.GetFontInfo();
                return fontInfo;
            }
        }
        public float MaxDigitWidth { get { return FontInfo.MaxDigitWidth; } }

        public int MeasureStringWidth(string text) {
            Size size = cell.Worksheet.Workbook.FontCache.Measurer.MeasureString(text, FontInfo);
            // Reads the field rather than the property, which relies on the FontInfo call in the
            // previous line having already filled the cache.
            return RotatedTextUtils.ApplyRotationRelativeHorizon(size, fontInfo.TextRotation).Width;
        }
    }
    public class FontInfoStringMeasurer : INumberFormatStringMeasurer {
        readonly FontInfoMeasurer measurer;
        readonly FontInfo fontInfo;

        public FontInfoStringMeasurer(FontInfoMeasurer measurer, FontInfo fontInfo) {
            Guard.ArgumentNotNull(measurer, "measurer");
            Guard.ArgumentNotNull(fontInfo, "fontInfo");
            this.measurer = measurer;
            this.fontInfo = fontInfo;
        }
        
        FontInfo FontInfo { get { return fontInfo; } }
        public float MaxDigitWidth { get { return FontInfo.MaxDigitWidth; } }

        public int MeasureStringWidth(string text) {
            Size size = measurer.MeasureString(text, FontInfo);
            return RotatedTextUtils.ApplyRotationRelativeHorizon(size, FontInfo.TextRotation).Width;
        }
    }
}
