/*
 * Renders PDF pages through a DirectX rendering context and keeps a separate GDI context for
 * image-selection bitmaps. A bitmap request becomes a single user-space tile and goes through the
 * same retrying render path as viewer rendering. Font invalidation and cache clearing are applied
 * to both contexts, so neither keeps stale font or image data. Annotation changes are passed to
 * the page cache after the base class handles them.
 */
namespace DevExpress.Pdf.Drawing {
	using System.Drawing;
	using System.Runtime.InteropServices;
	using DevExpress.Pdf.Drawing.Printing;
	using DevExpress.Pdf.Interop;
	using DevExpress.Pdf.Native;
	
	public class PdfDirectXDocumentRenderer : PdfDocumentRenderer {
		/// <summary>
		/// GDI-side font and image storage with a fixed image cache of 30 × 1024 × 1024 bytes (30
		/// MiB). It serves selection bitmaps and is cleared and disposed together with the DirectX
		/// context.
		/// </summary>
		readonly PdfGDIRenderingContext gdiContext;
		PdfDirectXRenderingContext context;
		/// <summary>
		/// Set while a render is in progress. A nested RenderPageContent call made during that time
		/// returns at once without drawing.
		/// </summary>
		bool isRenderStarting;

		public override long ImageCacheSize {
			get { return context.ImageCacheSize; }
			set { context.ImageCacheSize = value; }
		}

		public PdfDirectXDocumentRenderer(long imageCacheSizeInBytes, bool supportsCaching) {
			context = new PdfDirectXRenderingContext(imageCacheSizeInBytes, supportsCaching);
			gdiContext = new PdfGDIRenderingContext(30 * 1024 * 1024);
		}

		public override void Dispose() {
			base.Dispose();
			context.Dispose();
			gdiContext.Dispose();
		}

		public override void InvalidateFont(PdfFont font) {
			context.InvalidateFont(font);
			gdiContext.FontStorage.Delete(font);
		}

		public override Bitmap CreateSelectionBitmap(PdfDocumentState documentState, PdfImageSelection imageSelection, float imageResolution) {
			PdfDocument document = documentState.Document;
			return PdfImageSelectionCommandInterpreter.GetSelectionBitmap(gdiContext, document.Pages[imageSelection.Highlights[0].PageIndex], imageSelection, documentState.RotationAngle, imageResolution);
		}

		public override void ClearCaches() {
			base.ClearCaches();
			gdiContext.FontStorage.Clear();
			gdiContext.ImageDataStorage.Clear();
			context.ClearCache();
		}

		protected override void RenderInteractiveLayer(PdfPagePrintingInfo info, Graphics graphics, PdfRgbaColor actualHighlightColor, IPdfViewerController viewerController) { }

		protected override void RenderToBitmap(PdfPagePrintingInfo info, Bitmap destinationBitmap) {
			float scale = info.Scale;
			PointF offset = info.Offset;
			// Visible area in page units: the bitmap size divided by scale, starting at the
			// offset. For an 800×600 bitmap at scale 2 with offset (10, 20), this is (10,
			// 20)–(410, 320).
			PdfRectangle rectangle = new PdfRectangle(offset.X, offset.Y, offset.X + destinationBitmap.Width / scale, offset.Y + destinationBitmap.Height / scale);
			PdfPage page = info.Page;
			PdfRectangle cropBox = page.CropBox;
			// Moves the crop box's lower-left corner to the origin and then applies the page
			// rotation transform. Inverting this maps the visible area back into user space for
			// the tile.
			PdfTransformationMatrix userToDeviceMatrix = PdfTransformationMatrix.Multiply(new PdfTransformationMatrix(1, 0, 0, 1, -cropBox.Left, -cropBox.Bottom), PdfRenderingUtils.CreatePageTransformationMatrix(page, info.RotationAngle));
			PdfTransformationMatrix deviceToUserMatrix = PdfTransformationMatrix.Invert(userToDeviceMatrix);
			PdfPageTile tile = new PdfPageTile(scale, deviceToUserMatrix.TransformBoundingBox(rectangle), info.AnnotationStates);
			PdfPageTileInfo tileInfo = new PdfPageTileInfo(tile, destinationBitmap);
			// No viewer controller and no highlight color are passed, so the bitmap receives page
			// content only.
			RenderPageContent(new PdfPageRenderingInfo(page, scale, info.RotationAngle, info.RenderMode, new PdfPageTileInfoList { tileInfo }, null), null);
		}

		protected override void RenderPageContent(PdfPageRenderingInfo rendereringInfo, IPdfViewerController controller) {
			if (isRenderStarting)
				return;
			isRenderStarting = true;
			try {
				// Makes up to three attempts, and any COMException leads to another one. For the
				// three listed error codes the DirectX context is reinitialized first. On the
				// third failure the exception is rethrown, and the finally block clears the
				// re-entry flag.
				for (int i = 0; i < 3; i++)
					try {
						context.Render(rendereringInfo, controller);
						return;
					} catch (COMException ex) {
						int code = ex.ErrorCode;
						switch (code) {
							case -2003238900:
							case -2005270523:
							case -2005270521:
								context.Reinitialize();
								break;
						}
						if (i == 2)
							throw;
					}
			} finally {
				isRenderStarting = false;
			}
		}

		public override INativeDocumentPrinter CreateNativePrinter(DocumentPrinter printer, string documentName, bool showPrintStatusDialog) {
			// With legacy printing, pages are built through this renderer and printed by the GDI
			// printer. Otherwise the DirectX printer shares this renderer's context.
			if (printer.PrinterSettings.EnableLegacyPrinting)
				return new PdfGDINativePrinter(printer, new PdfDirectXPrintDocumentPageFactory(this), documentName, showPrintStatusDialog);
			return new PdfDirectXNativePrinter(context, printer, documentName, showPrintStatusDialog);
		}

		/// <summary>
		/// Each of these three hooks runs the base handling first. It then adds, removes or
		/// invalidates the annotation in PageCache so that cached pages reflect the change.
		/// </summary>
		protected override void AnnotationAdded(PdfAnnotationState annotationState) {
			base.AnnotationAdded(annotationState);
			PageCache.AddAnnotation(annotationState);
		}

		protected override void AnnotationRemoved(PdfAnnotationState annotationState) {
			base.AnnotationRemoved(annotationState);
			PageCache.RemoveAnnotation(annotationState);
		}

		protected override void AnnotatonChanged(PdfAnnotationState annotationState) {
			base.AnnotatonChanged(annotationState);
			PageCache.InvalidateAnnotation(annotationState);
		}
	}
}
