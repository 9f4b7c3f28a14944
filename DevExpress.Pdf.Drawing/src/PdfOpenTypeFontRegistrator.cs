/*
 * Registers an OpenType PDF font from in-memory data built from the font itself. For substitution,
 * it describes a system font using the parameters that the GDI substitution helper derives from
 * the font.
 */
using DevExpress.Pdf.ContentGeneration;
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
    public class PdfOpenTypeFontRegistrator : PdfInMemoryFontRegistrator {
        public PdfOpenTypeFontRegistrator(PdfFont font)
            : base(font, PdfOpenTypeFontCreator.Create(font)) {
        }

        public override PdfFontRegistrationData CreateSubstituteFontData() {
            PdfFont font = Font;
            PdfFontParameters parameters = PdfGDIFontSubstitutionHelper.GetSubstituteFontParameters(font);
            // False and null are always passed as the last two arguments; only the name, weight,
            // italic flag and pitch/family come from the helper.
            return new PdfFontRegistrationData(parameters.Name, parameters.Weight, parameters.IsItalic, parameters.PitchAndFamily, false, null);
        }
    }
}
