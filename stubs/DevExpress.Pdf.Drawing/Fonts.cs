// Stand-in for DevExpress.Pdf.Drawing (outside code that can't be had): the font storage of a GDI rendering context and
// the registrator base classes DevExpress.Pdf.Drawing's TrueType/OpenType/Type 1 registrators derive from. The in-memory registrator hands
// the font data to GDI+ (PrivateFontCollection.AddMemoryFont) - the portable counterpart of gdi32's AddFontMemResourceEx.
using System;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
	/// <summary>
	/// Fonts registered for drawing, and the temp folder their files go to (made on first use, removed on Dispose).
	/// Plain stand-in: registrations stay with their registrators, so Delete and Clear have nothing to drop here.
	/// </summary>
	public class PdfFontStorage : IDisposable {
		string fontFolderName;
		public string FontFolderName {
			get {
				if(fontFolderName == null)
					fontFolderName = PdfTempFolder.Create();
				return fontFolderName;
			}
		}
		public void Delete(PdfFont font) {
		}
		public void Clear() {
		}
		public void Dispose() {
			if(fontFolderName != null) {
				try {
					Directory.Delete(fontFolderName, true);
				} catch {
				}
				fontFolderName = null;
			}
		}
	}
	public abstract class PdfFontRegistrator : IDisposable {
		readonly PdfFont font;
		public PdfFont Font { get { return font; } }
		protected PdfFontRegistrator(PdfFont font) {
			this.font = font;
		}
		/// <summary>
		/// The family name to draw with, or null when the font could not be registered.
		/// </summary>
		public string Register() {
			return PerformRegister();
		}
		protected abstract string PerformRegister();
		public abstract void Unregister();
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing) {
		}
	}
	public abstract class PdfInMemoryFontRegistrator : PdfFontRegistrator {
		readonly byte[] fontData;
		PrivateFontCollection fontCollection;
		protected PdfInMemoryFontRegistrator(PdfFont font, byte[] fontData) : base(font) {
			this.fontData = fontData;
		}
		/// <summary>
		/// The face to draw with when the font's own data cannot be registered.
		/// </summary>
		public abstract PdfFontRegistrationData CreateSubstituteFontData();
		/// <summary>
		/// Null when there is no font data or GDI+ refuses it.
		/// </summary>
		protected override string PerformRegister() {
			if(fontData == null || fontData.Length == 0)
				return null;
			PrivateFontCollection collection = new PrivateFontCollection();
			GCHandle handle = GCHandle.Alloc(fontData, GCHandleType.Pinned);
			try {
				collection.AddMemoryFont(handle.AddrOfPinnedObject(), fontData.Length);
			} catch(Exception) {
				collection.Dispose();
				return null;
			} finally {
				handle.Free();
			}
			if(collection.Families.Length == 0) {
				collection.Dispose();
				return null;
			}
			fontCollection = collection;
			return collection.Families[0].Name;
		}
		public override void Unregister() {
			if(fontCollection != null) {
				fontCollection.Dispose();
				fontCollection = null;
			}
		}
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			if(disposing)
				Unregister();
		}
	}
}
