/*
 * Registers a TrueType PDF font from the embedded program's font file data, or from null when no
 * program is given. It builds substitute-font data through the GDI substitution helper, with two
 * adjustments of its own.
 */
using System;
using DevExpress.Pdf.ContentGeneration;
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
    public class PdfTrueTypeFontRegistrator : PdfInMemoryFontRegistrator {
        const string lucidaConsoleFontName = "Lucida Console";
        const string normalizedSymbolFontName = "symbol";

        public PdfTrueTypeFontRegistrator(PdfFont font, PdfTrueTypeFontProgramFacade program)
            : base(font, program == null ? null : program.FontFileData) {
        }

        public override PdfFontRegistrationData CreateSubstituteFontData() {
            PdfFont font = Font;
            // The callback returns false only for the family name "symbol"; every other family
            // name passes it.
            PdfFontParameters parameters = PdfGDIFontSubstitutionHelper.GetSubstituteFontParameters(font, (string familyName) => familyName != normalizedSymbolFontName);
            FontPitchAndFamily pitchAndFamily = parameters.PitchAndFamily;
            string name = parameters.Name;
            // Lucida Console is forced to fixed pitch: the variable-pitch flag is cleared and the
            // fixed-pitch flag set, whatever the helper reported.
            if (name == lucidaConsoleFontName) {
                pitchAndFamily &= ~(FontPitchAndFamily.VariablePitch);
                pitchAndFamily |= FontPitchAndFamily.FixedPitch;
            }
            return new PdfFontRegistrationData(name, parameters.Weight, parameters.IsItalic, pitchAndFamily, false, null);
        }
    }
}
