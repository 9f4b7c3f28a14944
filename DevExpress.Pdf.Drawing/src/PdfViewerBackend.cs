/*
 * Connects a viewer controller to the document renderer. It keeps the viewer's rotation angle and
 * applies it to each document state, and passes page rendering and page-cache calls on to the
 * renderer. It builds printers from the current document state and routes the renderer's page
 * invalidations to the controller.
 */
namespace DevExpress.Pdf.Drawing {
	using System.Drawing;
	using DevExpress.Pdf.Drawing.Printing;
	using DevExpress.Pdf.Native;

	public class PdfViewerBackend : PdfProcessingBackend {
		readonly IPdfViewerController viewerController;
		int rotationAngle;

		public int RotationAngle {
			get { return rotationAngle; }
			set {
				// Stored locally so it can be applied to a document state that is set later. It is
				// also applied at once when a document state already exists.
				rotationAngle = value;
				if (DocumentState != null)
					DocumentState.RotationAngle = value;
			}
		}
		protected override bool SupportsCaching { get { return true; } }

		public PdfViewerBackend(IPdfViewerController viewerController)
			: base(viewerController) {
			this.viewerController = viewerController;
		}

		protected override void OnSetDocumentState(PdfDocumentState documentState) {
			base.OnSetDocumentState(documentState);
			documentState.RotationAngle = rotationAngle;
		}

		protected override void ClearCaches() {
			base.ClearCaches();
			// Clearing the backend's caches also empties the renderer's page cache.
			ClearPageCache();
		}

		public void BeginRenderPages() {
			Renderer.BeginDrawing();
		}
		public void EndRenderPages() {
			Renderer.EndRenderPages();
		}
		public void ClearPageCache() {
			Renderer.ClearPageCache();
		}

		public void RenderPage(int pageIndex, Graphics graphics, PointF location, float scale, Color selectionColor, float dpiScale) {
			Renderer.RenderPage(DocumentState, pageIndex, graphics, location, scale, viewerController, selectionColor, dpiScale);
		}
		public void Print(PdfPrinterSettings printerSettings, int currentPageNumber, bool showPrintStatus) {
			Print(printerSettings, actualSettings => new PdfDocumentPrinter(Renderer, DocumentState, actualSettings, currentPageNumber, viewerController.DocumentFilePath, showPrintStatus));
		}

		public override void Print(PdfPrinterSettings printerSettings) {
			Print(printerSettings, actualSettings => new PdfDocumentPrinter(Renderer, DocumentState, actualSettings, viewerController));
		}

		protected override void UpdateRenderer() {
			base.UpdateRenderer();
			// Subscribes on each renderer update so that invalidated annotations reach the viewer
			// controller.
			Renderer.InvalidatePage += (s, e) => viewerController.InvalidateAnnotation(e);
		}
	}
}
