// Stand-in for DevExpress.Pdf.Core (outside code that can't be had): the small pieces of the engine's other namespaces
// that DevExpress.Pdf.Drawing names - localized core strings, OpenType font building, the gdi32 interop and the viewer's view-model contracts.
using System;
using System.Runtime.InteropServices;
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Localization {
	public enum PdfCoreStringId {
		ExceptionContentOfProcessedDocumentCanNotBeSaved,
		ExceptionStreamMustBeSeekableAndReadable,
		ExceptionStreamMustBeWritable
	}
	public static class PdfCoreLocalizer {
		public static string GetString(PdfCoreStringId id) {
			switch(id) {
				case PdfCoreStringId.ExceptionContentOfProcessedDocumentCanNotBeSaved:
					return "The document cannot be saved to the stream it is loaded from.";
				case PdfCoreStringId.ExceptionStreamMustBeSeekableAndReadable:
					return "The stream must be seekable and readable.";
				default:
					return "The stream must be seekable and writable.";
			}
		}
	}
}

namespace DevExpress.Pdf.ContentGeneration {
	/// <summary>
	/// Plain stand-in for the OpenType (CFF) font builder (not shipped): answers with no font data, so the
	/// registrator falls back to its substitute font.
	/// </summary>
	public static class PdfOpenTypeFontCreator {
		public static byte[] Create(PdfFont font) {
			return null;
		}
	}
}

namespace DevExpress.Pdf.Interop {
	/// <summary>
	/// AddFontResourceEx flags (wingdi.h).
	/// </summary>
	[Flags]
	public enum FontCharacteristics : uint { FR_PRIVATE = 0x10, FR_NOT_ENUM = 0x20 }
	/// <summary>
	/// BitBlt raster operations (wingdi.h).
	/// </summary>
	public enum RasterOperationCode : uint { SRCCOPY = 0x00CC0020 }
	/// <summary>
	/// The gdi32 calls DevExpress.Pdf.Drawing makes. gdi32 exists only on Windows; Mono maps it to libgdiplus, which has BitBlt (for
	/// Graphics.GetHdc surfaces) but not the font-resource calls, so those throw EntryPointNotFoundException there.
	/// </summary>
	public static class Gdi32Interop {
		[DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
		public static extern int AddFontResourceEx(string name, FontCharacteristics fl, IntPtr res);
		[DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
		public static extern bool RemoveFontResourceEx(string name, FontCharacteristics fl, IntPtr res);
		[DllImport("gdi32.dll")]
		public static extern bool BitBlt(IntPtr hdc, int x, int y, int cx, int cy, IntPtr hdcSrc, int x1, int y1, RasterOperationCode rop);
	}
}

namespace DevExpress.Pdf.ViewModel {
	public interface IPdfAnnotationPropertiesFormViewModel {
		System.Drawing.Color Color { get; set; }
		int Opacity { get; set; }
		PdfTextMarkupAnnotationType MarkupType { get; set; }
		string Author { get; set; }
		string Subject { get; set; }
		string Comment { get; set; }
		string Name { get; }
		DateTimeOffset? ModificationDate { get; }
		DateTimeOffset? CreationDate { get; }
		void RollbackChanges();
	}
	public interface IPdfViewerValueEditingCallBack {
		void PostEditor(object value);
		string ValidateEditor(object value);
		void HideEditor();
	}
}
