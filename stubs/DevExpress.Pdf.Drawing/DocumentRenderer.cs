// Stand-in for DevExpress.Pdf.Drawing (outside code that can't be had): the document renderer and processing backend
// DevExpress.Pdf.Drawing's GDI+/Direct2D renderers and viewer backend derive from, and the content interpreter and annotation painters
// they drive. Plain stand-ins: the tiled viewer pass (RenderPage) is not rebuilt, the interpreter draws no page content,
// the painters draw no annotations and no selection bitmap is made.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Pdf.Drawing.Printing;
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
	public abstract class PdfDocumentRenderer : IDisposable {
		readonly PdfPageTextureCache<Bitmap> pageCache = new PdfPageTextureCache<Bitmap>();
		protected PdfPageTextureCache<Bitmap> PageCache { get { return pageCache; } }
		public abstract long ImageCacheSize { get; set; }
		public event EventHandler<PdfInvalidatePageEventArgs> InvalidatePage;

		public virtual void Dispose() {
			pageCache.Dispose();
		}
		public abstract void InvalidateFont(PdfFont font);
		public abstract Bitmap CreateSelectionBitmap(PdfDocumentState documentState, PdfImageSelection imageSelection, float imageResolution);
		public virtual void ClearCaches() {
			pageCache.Clear();
		}
		public abstract INativeDocumentPrinter CreateNativePrinter(DocumentPrinter printer, string documentName, bool showPrintStatusDialog);
		public void BeginDrawing() {
			pageCache.BeginDrawing();
		}
		public void EndRenderPages() {
			pageCache.EndDrawing();
		}
		public void ClearPageCache() {
			pageCache.Clear();
		}
		/// <summary>
		/// Plain stand-in: the viewer's tiled page pass was not shipped, so nothing is drawn here.
		/// </summary>
		public void RenderPage(PdfDocumentState documentState, int pageIndex, Graphics graphics, PointF location, float scale, IPdfViewerController viewerController,
			Color selectionColor, float dpiScale) {
		}
		protected abstract void RenderInteractiveLayer(PdfPagePrintingInfo info, Graphics graphics, PdfRgbaColor actualHighlightColor, IPdfViewerController viewerController);
		protected abstract void RenderToBitmap(PdfPagePrintingInfo info, Bitmap destinationBitmap);
		protected abstract void RenderPageContent(PdfPageRenderingInfo rendereringInfo, IPdfViewerController controller);
		protected virtual void AnnotationAdded(PdfAnnotationState annotationState) {
		}
		protected virtual void AnnotationRemoved(PdfAnnotationState annotationState) {
		}
		protected virtual void AnnotatonChanged(PdfAnnotationState annotationState) {
		}
	}
	/// <summary>
	/// Holds the document state and its renderer for one viewer or printer. The renderer is a GDI+ one.
	/// </summary>
	public abstract class PdfProcessingBackend {
		const long imageCacheSize = 300 * 1024 * 1024;
		readonly IPdfViewerController controller;
		public PdfDocumentState DocumentState { get; private set; }
		public PdfDocumentRenderer Renderer { get; private set; }
		protected virtual bool SupportsCaching { get { return false; } }
		protected PdfProcessingBackend(IPdfViewerController controller) {
			this.controller = controller;
		}
		public void SetDocumentState(PdfDocumentState documentState) {
			if(Renderer == null)
				UpdateRenderer();
			DocumentState = documentState;
			if(documentState != null)
				OnSetDocumentState(documentState);
			ClearCaches();
		}
		protected virtual void OnSetDocumentState(PdfDocumentState documentState) {
		}
		protected virtual void ClearCaches() {
			if(Renderer != null)
				Renderer.ClearCaches();
		}
		protected virtual void UpdateRenderer() {
			if(Renderer != null)
				Renderer.Dispose();
			Renderer = new PdfGDIDocumentRenderer(imageCacheSize);
		}
		public virtual void Print(PdfPrinterSettings printerSettings) {
			Print(printerSettings, actualSettings => new PdfDocumentPrinter(Renderer, DocumentState, actualSettings, controller));
		}
		protected void Print(PdfPrinterSettings printerSettings, Func<PdfPrinterSettings, PdfDocumentPrinter> createPrinter) {
			createPrinter(printerSettings).Print();
		}
	}
	public class PdfViewerCommandInterpreter : IDisposable {
		public PdfViewerCommandInterpreter(PdfGDIRenderingContext context, PdfPage page, int rotationAngle, Graphics graphics, float scale, PointF offset) {
		}
		/// <summary>
		/// Plain stand-in: the content-stream interpreter was not shipped, so no page content is drawn.
		/// </summary>
		public void DrawContent() {
		}
		public void Dispose() {
		}
	}
	public abstract class PdfAnnotationPainter {
		protected PdfRenderMode RenderMode { get; }
		protected PdfAnnotationPainter(PdfRenderMode renderMode) {
			RenderMode = renderMode;
		}
		protected abstract void DrawBitmap(PdfTransformationMatrix matrix, PdfEditorSettings settings, IPdfViewerController controller, PdfRectangle annotationRect);
		protected abstract void DrawForm(PdfTransformationMatrix matrix, PdfForm form);
	}
	public class PdfGDIAnnotationPainter : PdfAnnotationPainter {
		public PdfGDIAnnotationPainter(PdfViewerCommandInterpreter interpreter, PdfRenderMode renderMode, IEnumerable<PdfAnnotationState> annotationStates) : base(renderMode) {
		}
		/// <summary>
		/// Plain stand-in: annotation appearances are forms for the interpreter, which was not shipped.
		/// </summary>
		public void DrawAnnotations() {
		}
		public void DrawViewerAnnotations(PdfRgbaColor highlightColor, IPdfViewerController viewerController) {
		}
		protected override void DrawBitmap(PdfTransformationMatrix matrix, PdfEditorSettings settings, IPdfViewerController controller, PdfRectangle annotationRect) {
		}
		protected override void DrawForm(PdfTransformationMatrix matrix, PdfForm form) {
		}
	}
	public static class PdfImageSelectionCommandInterpreter {
		/// <summary>
		/// Plain stand-in: the interpreter was not shipped, so there is no selection bitmap (null).
		/// </summary>
		public static Bitmap GetSelectionBitmap(PdfGDIRenderingContext context, PdfPage page, PdfImageSelection imageSelection, int rotationAngle, float imageResolution) {
			return null;
		}
	}
}

namespace DevExpress.Pdf.Drawing.Printing {
	public class PdfPrinterSettings {
		public bool EnableLegacyPrinting { get; set; }
	}
	public interface INativeDocumentPrinter {
		void Print();
	}
	public abstract class DocumentPrinter {
		public PdfPrinterSettings PrinterSettings { get; }
		protected DocumentPrinter(PdfPrinterSettings printerSettings) {
			PrinterSettings = printerSettings;
		}
	}
	public class PdfDocumentPrinter : DocumentPrinter {
		readonly PdfDocumentRenderer renderer;
		readonly string documentName;
		readonly bool showPrintStatus;
		public PdfDocumentPrinter(PdfDocumentRenderer renderer, PdfDocumentState documentState, PdfPrinterSettings printerSettings, int currentPageNumber, string documentName,
				bool showPrintStatus) : base(printerSettings) {
			this.renderer = renderer;
			this.documentName = documentName;
			this.showPrintStatus = showPrintStatus;
		}
		public PdfDocumentPrinter(PdfDocumentRenderer renderer, PdfDocumentState documentState, PdfPrinterSettings printerSettings, IPdfViewerController viewerController)
			: this(renderer, documentState, printerSettings, 1, viewerController.DocumentFilePath, false) {
		}
		public void Print() {
			renderer.CreateNativePrinter(this, documentName, showPrintStatus).Print();
		}
	}
	public abstract class PdfPrintDocumentPageFactory {
	}
	public class PdfGDIPrintDocumentPageFactory : PdfPrintDocumentPageFactory {
		public PdfGDIPrintDocumentPageFactory(PdfGDIDocumentRenderer renderer) {
		}
	}
	public class PdfDirectXPrintDocumentPageFactory : PdfPrintDocumentPageFactory {
		public PdfDirectXPrintDocumentPageFactory(PdfDirectXDocumentRenderer renderer) {
		}
	}
	/// <summary>
	/// Plain stand-in: the print spooling pipeline was not shipped, so Print sends nothing to a printer.
	/// </summary>
	public class PdfGDINativePrinter : INativeDocumentPrinter {
		public PdfGDINativePrinter(DocumentPrinter printer, PdfPrintDocumentPageFactory pageFactory, string documentName, bool showPrintStatusDialog) {
		}
		public void Print() {
		}
	}
	public class PdfDirectXNativePrinter : INativeDocumentPrinter {
		public PdfDirectXNativePrinter(PdfDirectXRenderingContext context, DocumentPrinter printer, string documentName, bool showPrintStatusDialog) {
		}
		public void Print() {
		}
	}
}
