/*
 * Returns a copy of a glyph image with a solid color bar painted over a fixed rectangle, in either
 * a small or a large glyph size. The base image is cloned, so it stays unchanged, and the caller
 * owns the returned copy.
 */
using System.Drawing;

namespace DevExpress.Pdf.Drawing {
    public static class PdfTextHighlightColorRectanglePainter {
        static readonly Rectangle smallGlyphColorRectangle = new Rectangle(1, 13, 14, 3);
        static readonly Rectangle largeGlyphColorRectangle = new Rectangle(1, 26, 30, 5);

        static Image DrawColorRectangle(Image baseImage, Color fillColor, Rectangle rectangle) {
            Image image = (Image)baseImage.Clone();
            using(Graphics graphics = Graphics.FromImage(image))
                using(SolidBrush brush = new SolidBrush(fillColor))
                    graphics.FillRectangle(brush, rectangle);
            return image;
        }

        public static Image DrawSmallImageColorRectangle(Image baseImage, Color fillColor) {
            return DrawColorRectangle(baseImage, fillColor, smallGlyphColorRectangle);
        }
        public static Image DrawLargeImageColorRectangle(Image baseImage, Color fillColor) {
            return DrawColorRectangle(baseImage, fillColor, largeGlyphColorRectangle);
        }
    }
}
