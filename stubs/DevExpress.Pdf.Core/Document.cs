// Stand-in for DevExpress.Pdf.Core (outside code that can't be had): the PDF document model as far as DevExpress.Pdf.Drawing reads it -
// documents, pages, fonts, images, forms, shadings and annotations. Plain data holders: no PDF is parsed here.
using System;
using System.Collections.Generic;

namespace DevExpress.Pdf {
	public class PdfDocument {
		public IList<PdfPage> Pages { get; } = new List<PdfPage>();
		public PdfDocumentCatalog DocumentCatalog { get; } = new PdfDocumentCatalog();
		/// <summary>
		/// Binds the document to the objects just written (the saved file becomes its source).
		/// </summary>
		public void UpdateObjects(Native.PdfObjectCollection objects) {
			DocumentCatalog.Objects = objects;
		}
		public void UpdatePermissionFlags(Native.PdfObjectCollection objects) {
		}
	}
	public class PdfDocumentCatalog {
		public Native.PdfObjectCollection Objects { get; internal set; } = new Native.PdfObjectCollection(null);
	}
	public class PdfPage {
		public PdfRectangle CropBox { get; }
		/// <summary>
		/// The page's own /Rotate entry, in degrees (0, 90, 180, 270).
		/// </summary>
		public int Rotate { get; }
		public PdfPage(PdfRectangle cropBox, int rotate = 0) {
			CropBox = cropBox;
			Rotate = rotate;
		}
		/// <summary>
		/// Width and height of the crop box as shown after the page rotation plus rotationAngle.
		/// </summary>
		public PdfPoint GetSize(int rotationAngle) {
			int angle = ((Rotate + rotationAngle) % 360 + 360) % 360;
			return angle == 90 || angle == 270 ? new PdfPoint(CropBox.Height, CropBox.Width) : new PdfPoint(CropBox.Width, CropBox.Height);
		}
	}
	public class PdfSaveOptions {
		public object Signature { get; set; }
	}
	public class PdfFontProgramFacade {
		/// <summary>
		/// Maps character codes to glyph indices in place. False when the program cannot map them.
		/// </summary>
		public virtual bool UpdateCodePoints(short[] str, bool isNotSubstituted) {
			return false;
		}
	}
	public class PdfTrueTypeFontProgramFacade : PdfFontProgramFacade {
		public byte[] FontFileData { get; }
		public PdfTrueTypeFontProgramFacade(byte[] fontFileData) {
			FontFileData = fontFileData;
		}
	}
	public class PdfType1FontProgramFacade : PdfFontProgramFacade {
	}
	public class PdfFont {
		public string BaseFont { get; }
		public int Weight { get; }
		public bool IsItalic { get; }
		public PdfFontProgramFacade FontProgramFacade { get; }
		public PdfFont(string baseFont, PdfFontProgramFacade fontProgramFacade = null, int weight = 400, bool isItalic = false) {
			BaseFont = baseFont;
			FontProgramFacade = fontProgramFacade ?? new PdfFontProgramFacade();
			Weight = weight;
			IsItalic = isItalic;
		}
	}
	/// <summary>
	/// A parsed content stream (a Type 3 glyph procedure, a form's content, ...).
	/// </summary>
	public class PdfCommandList : List<object> {
	}
	public class PdfImage {
		public int Width { get; }
		public int Height { get; }
		public bool Interpolate { get; }
		public bool IsMask { get; }
		public PdfImage(int width, int height, bool interpolate = false, bool isMask = false) {
			Width = width;
			Height = height;
			Interpolate = interpolate;
			IsMask = isMask;
		}
	}
	public class PdfForm {
	}
	public class PdfRGBColor {
		public double R { get; }
		public double G { get; }
		public double B { get; }
		public PdfRGBColor(double r, double g, double b) {
			R = r;
			G = g;
			B = b;
		}
	}
	public class PdfRgbaColor {
		public double R { get; }
		public double G { get; }
		public double B { get; }
		public double A { get; }
		public PdfRgbaColor(double r, double g, double b, double a) {
			R = r; G = g; B = b; A = a;
		}
	}
	public class PdfColor {
		public double[] Components { get; }
		public PdfColor(params double[] components) {
			Components = components;
		}
	}
	public enum PdfRenderMode { View, Print }
	public enum PdfTextMarkupAnnotationType { Highlight, Underline, Squiggly, StrikeOut }
	[Flags]
	public enum PdfInteractiveFormFieldFlags {
		None = 0, ReadOnly = 0x1, Required = 0x2, NoExport = 0x4, Multiline = 0x1000, Password = 0x2000, NoToggleToOff = 0x4000,
		Radio = 0x8000, Pushbutton = 0x10000, Combo = 0x20000, Edit = 0x40000
	}
	public abstract class PdfInteractiveFormField {
		public PdfInteractiveFormFieldFlags Flags { get; set; }
		public string Name { get; set; }
	}
	public class PdfTextFormField : PdfInteractiveFormField {
		public string Text { get; set; }
	}
	public class PdfButtonFormField : PdfInteractiveFormField {
	}
	public class PdfChoiceFormField : PdfInteractiveFormField {
		public IList<string> Options { get; } = new List<string>();
		public int TopIndex { get; private set; }
		/// <summary>
		/// Sets the first visible option; fontSearch finds the font that lays out the field's appearance.
		/// </summary>
		public void SetTopIndex(int topIndex, Native.PdfFontSearch fontSearch) {
			TopIndex = topIndex;
		}
	}
	public class PdfTextMarkupAnnotation {
		public string Name { get; set; }
	}
	public class PdfImageSelection {
		public IList<PdfPageHighlight> Highlights { get; } = new List<PdfPageHighlight>();
	}
	public class PdfPageHighlight {
		public int PageIndex { get; set; }
		public PdfRectangle Rectangle { get; set; }
	}
	public class PdfRenderingOutOfMemoryException : OutOfMemoryException {
	}
}
