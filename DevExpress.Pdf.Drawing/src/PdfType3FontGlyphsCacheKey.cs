/*
 * Identifies a cached Type 3 glyph by font, glyph procedure, fill color and the matrix's scale and
 * rotation terms. E and F are left out, so the same glyph drawn at different positions shares one
 * entry.
 */
namespace DevExpress.Pdf.Drawing {
	public class PdfType3FontGlyphsCacheKey {
		readonly PdfFont font;
		readonly PdfCommandList charProc;
		readonly int nonStrokingColor;
		readonly int a;
		readonly int b;
		readonly int c;
		readonly int d;
		public PdfType3FontGlyphsCacheKey(PdfFont font, PdfCommandList charProc, int nonStrokingColor, PdfTransformationMatrix matrix) {
			this.font = font;
			this.charProc = charProc;
			this.nonStrokingColor = nonStrokingColor;
			// Each term is scaled by 1000 and truncated, so 0.5 and 0.5004 both store 500 and
			// compare equal.
			this.a = (int)(matrix.A * 1000);
			this.b = (int)(matrix.B * 1000);
			this.c = (int)(matrix.C * 1000);
			this.d = (int)(matrix.D * 1000);
		}
		public override bool Equals(object obj) {
			if(this == obj)
				return true;
			PdfType3FontGlyphsCacheKey key = obj as PdfType3FontGlyphsCacheKey;
			return key != null && Equals(font, key.font) && Equals(charProc, key.charProc) && nonStrokingColor == key.nonStrokingColor &&
				a == key.a && b == key.b && c == key.c && d == key.d;
		}
		public override int GetHashCode() {
			// Unlike Equals, this dereferences font and charProc, so both must be non-null when
			// the key is used in a dictionary.
			return font.GetHashCode() ^ charProc.GetHashCode() ^ nonStrokingColor ^ a ^ b ^ c ^ d;
		}
	}
}
