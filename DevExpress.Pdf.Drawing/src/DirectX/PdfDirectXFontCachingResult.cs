/*
 * Pairs a DirectWrite font face with an IsSubstituted flag. It only stores the two values given to
 * its constructor and never releases the face.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DevExpress.DirectX;
using DevExpress.Pdf.Drawing;

namespace DevExpress.Pdf.Drawing.DirectX {
	#region type declarations
	public struct PdfDirectXFontCachingResult {
		readonly bool isSubstituted;
		readonly DWriteFontFace fontFace;
		public bool IsSubstituted {
			get { return isSubstituted; }
		}
		public DWriteFontFace FontFace { get { return fontFace; } }
		public PdfDirectXFontCachingResult(DWriteFontFace face, bool isSubstituted) {
			fontFace = face;
			this.isSubstituted = isSubstituted;
		}
	}
	#endregion
}
