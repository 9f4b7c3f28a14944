/*
 * Adapts a PdfShadingPainter to IShadingColorConverter by forwarding color components to the
 * painter's ConvertColor.
 */
using System.Drawing;

namespace DevExpress.Pdf.Drawing {
    public class PdfShadingColorConverter : IShadingColorConverter {
        readonly PdfShadingPainter shadingPainter;

        public PdfShadingColorConverter(PdfShadingPainter shadingPainter) {
            this.shadingPainter = shadingPainter;
        }
        Color IShadingColorConverter.Convert(double[] colorComponents) {
            return shadingPainter.ConvertColor(colorComponents);
        }
    }
}
