/*
 * Holds the font storage and size-limited image data cache shared by GDI rendering. Disposing it
 * disposes the fonts and empties the image cache.
 */
namespace DevExpress.Pdf.Drawing {
	using System;
	using DevExpress.Pdf.Native;

	public class PdfGDIRenderingContext : IDisposable {
		public PdfImageDataCache ImageDataStorage { get; }
		public PdfFontStorage FontStorage { get; }

		public PdfGDIRenderingContext(long imageCacheSizeInBytes) {
			FontStorage = new PdfFontStorage();
			ImageDataStorage = new PdfImageDataCache(imageCacheSizeInBytes);
		}

		public void Dispose() {
			FontStorage.Dispose();
			ImageDataStorage.Clear();
		}
	}
}
