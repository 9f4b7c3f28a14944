/*
 * Renders PDF pages with GDI+ by interpreting page content into an off-screen buffer. The buffer
 * is then either drawn onto a target Graphics or copied region by region into tile bitmaps. Every
 * path builds a PdfViewerCommandInterpreter over one shared context that holds fonts and cached
 * image data. Content rendering adds annotations only in print mode; in view mode, RenderToBitmap
 * or RenderInteractiveLayer paints them afterwards. Failures to allocate or present the buffer
 * surface as PdfRenderingOutOfMemoryException.
 */
namespace DevExpress.Pdf.Drawing {
	using System;
	using System.Drawing;
	using System.Runtime.ConstrainedExecution;
	using System.Security;
	using DevExpress.Pdf.Drawing.Printing;
	using DevExpress.Pdf.Interop;
	using DevExpress.Pdf.Native;
	
	public class PdfGDIDocumentRenderer : PdfDocumentRenderer {
		readonly PdfGDIRenderingContext context;

		public override long ImageCacheSize {
			get { return context.ImageDataStorage.Capacity; }
			set { context.ImageDataStorage.Capacity = value; }
		}
		
		public PdfGDIDocumentRenderer(long cacheCapacity) {
			context = new PdfGDIRenderingContext(cacheCapacity);
		}

		public override void Dispose() {
			base.Dispose();
			context.Dispose();
		}

		public override void InvalidateFont(PdfFont font) {
			context.FontStorage.Delete(font);
		}

		/// <summary>
		/// Renders content into a buffer, fills the target rectangle on the given graphics with a
		/// fixed color, and then renders the buffer on top.
		/// </summary>
		public void RenderPageContentBuffered(PdfPageRenderingInfoBase info, PointF offset, Graphics graphics, Rectangle targetRectangle) {
			RenderPageContentBuffered(info, offset, targetRectangle, bufferedGraphics => {
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(13, 11, 12)))
					graphics.FillRectangle(brush, targetRectangle);
				bufferedGraphics.Render(graphics);
			});
		}
		/// <summary>
		/// Draws straight onto the given graphics with no buffer. The white fill is skipped when
		/// the target rectangle is empty.
		/// </summary>
		public void RenderPageContentDirect(PdfPageRenderingInfoBase info, PointF offset, Graphics graphics, Rectangle targetRectangle) {
			if (!targetRectangle.IsEmpty)
				graphics.FillRectangle(Brushes.White, targetRectangle);
			DrawContent(info, graphics, offset);
		}

		protected override void RenderPageContent(PdfPageRenderingInfo rendereringInfo, IPdfViewerController controller) {
			PdfPage page = rendereringInfo.Page;
			PdfRectangle pageRect = rendereringInfo.UnscaledRotatedDeviceBBox;
			float scale = rendereringInfo.Scale;
			// The pixel size is rounded up: a width of 612.3 at scale 1.5 gives 918.45, so 919
			// pixels. An area of one pixel or less in either direction renders nothing.
			Size imageSize = new Size((int)Math.Ceiling(pageRect.Width * scale), (int)Math.Ceiling(pageRect.Height * scale));
			if (imageSize.Width > 1 && imageSize.Height > 1) {
				double pageHeight = page.GetSize(rendereringInfo.RotationAngle).Y;
				// The offset moves the requested area's left edge and its top margin (page height
				// minus the area's top) to the buffer origin.
				double marginBottom = pageHeight - pageRect.Top;
				PointF offset = new PointF((float)-pageRect.Left, (float)-marginBottom);
				// The whole requested area is drawn into the buffer once. Each tile's bitmap then
				// receives its piece by a bit-block copy.
				RenderPageContentBuffered(rendereringInfo, offset, new Rectangle(new Point(), imageSize), bufferedGraphics => RenderToTiles(rendereringInfo, bufferedGraphics));
			}
		}

		public override Bitmap CreateSelectionBitmap(PdfDocumentState documentState, PdfImageSelection imageSelection, float imageResolution) {
			PdfDocument document = documentState.Document;
			// The page is taken from the first highlight, so the selection needs at least one
			// highlight.
			return PdfImageSelectionCommandInterpreter.GetSelectionBitmap(context, document.Pages[imageSelection.Highlights[0].PageIndex], imageSelection, documentState.RotationAngle, imageResolution);
		}

		public override void ClearCaches() {
			base.ClearCaches();
			context.FontStorage.Clear();
			context.ImageDataStorage.Clear();
		}

		protected override void RenderInteractiveLayer(PdfPagePrintingInfo info, Graphics graphics, PdfRgbaColor actualHighlightColor, IPdfViewerController viewerController) {
			using (PdfViewerCommandInterpreter interpreter = new PdfViewerCommandInterpreter(context, info.Page, info.RotationAngle, graphics, info.Scale, info.Offset))
				new PdfGDIAnnotationPainter(interpreter, PdfRenderMode.View, info.AnnotationStates).DrawViewerAnnotations(actualHighlightColor, viewerController);
		}
		
		public override INativeDocumentPrinter CreateNativePrinter(DocumentPrinter printer, string documentName, bool showPrintStatusDialog) {
			return new PdfGDINativePrinter(printer, new PdfGDIPrintDocumentPageFactory(this), documentName, showPrintStatusDialog);
		}

		protected override void RenderToBitmap(PdfPagePrintingInfo info, Bitmap destinationBitmap) {
			PdfPoint pageSize = info.Page.GetSize(info.RotationAngle);
			double height = destinationBitmap.Height / info.Scale;
			PointF offsetPoint = info.Offset;
			// The vertical offset counts down from the page top. With a page height of 792, a
			// 400-pixel bitmap at scale 2 (200 units) and offset Y 100, it is -(792 - 200 - 100) =
			// -492.
			PointF offset = new PointF(-offsetPoint.X, -(float)(pageSize.Y - height - offsetPoint.Y));
			using (Graphics graphics = Graphics.FromImage(destinationBitmap)) {
				RenderPageContentBuffered(info, offset, graphics, new Rectangle(Point.Empty, destinationBitmap.Size));
				// Content rendering adds annotations only in print mode, so view mode draws them
				// here, after the content.
				if (info.RenderMode == PdfRenderMode.View)
					using (PdfViewerCommandInterpreter interpreter = new PdfViewerCommandInterpreter(context, info.Page, info.RotationAngle, graphics, info.Scale, offset))
						new PdfGDIAnnotationPainter(interpreter, PdfRenderMode.View, info.AnnotationStates).DrawAnnotations();
			}
		}

		void RenderPageContentBuffered(PdfPageRenderingInfoBase info, PointF offset, Rectangle targetRectangle, Action<BufferedGraphics> graphicsAction) {
			// The buffer is allocated to match screen-compatible graphics. Any allocation failure
			// is reported as PdfRenderingOutOfMemoryException.
			using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero)) {
				BufferedGraphics bufferedGraphics;
				try {
					bufferedGraphics = BufferedGraphicsManager.Current.Allocate(graphics, targetRectangle);
				}
				catch {
					throw new PdfRenderingOutOfMemoryException();
				}
				using (bufferedGraphics) {
					Graphics bufferedGraphicsGraphics = bufferedGraphics.Graphics;
					// Resetting the transform and clearing to white makes each render start from a
					// blank page, whatever the buffer held before.
					bufferedGraphicsGraphics.ResetTransform();
					bufferedGraphicsGraphics.Clear(Color.White);
					DrawContent(info, bufferedGraphicsGraphics, offset);
					// Failures in the caller's action are also reported as out of memory.
					// Exceptions from DrawContent propagate unchanged.
					try {
						graphicsAction(bufferedGraphics);
					} catch {
						throw new PdfRenderingOutOfMemoryException();
					}
				}
			}
		}

		void DrawContent(PdfPageRenderingInfoBase info, Graphics graphics, PointF offset) {
			using (PdfViewerCommandInterpreter interpreter = new PdfViewerCommandInterpreter(context, info.Page, info.RotationAngle, graphics, info.Scale, offset)) {
				interpreter.DrawContent();
				PdfRenderMode renderMode = info.RenderMode;
				if (renderMode == PdfRenderMode.Print)
					new PdfGDIAnnotationPainter(interpreter, renderMode, info.AnnotationStates).DrawAnnotations();
			}
		}

		[SecuritySafeCritical]
		static void RenderToTiles(PdfPageRenderingInfo rendereringInfo, BufferedGraphics bufferedGraphics) {
			// The buffer's device context is held for the whole loop and released in the finally
			// block. While it is held, the buffer's Graphics is not used for drawing.
			IntPtr hdc = bufferedGraphics.Graphics.GetHdc();
			try {
				foreach (PdfPageTileInfo tileInfo in rendereringInfo.Tiles) {
					Bitmap bitmap = tileInfo.Bitmap;
					using (Graphics graphics = Graphics.FromImage(bitmap)) {
						Size bitmapSize = bitmap.Size;
						// Maps the tile's bounds into the buffer's device space. Its rounded left
						// and bottom values become the source point of the copy.
						PdfRectangle rect = rendereringInfo.UserToDeviceMatrix.TransformBoundingBox(tileInfo.Tile.UserSpaceBBox);
						int left = (int)Math.Round(rect.Left);
						int bottom = (int)Math.Round(rect.Bottom);
						// Each tile is filled with a fixed color before its pixels are copied in.
						graphics.Clear(Color.FromArgb(13, 11, 12));
						IntPtr tileHdc = graphics.GetHdc();
						try {
							Gdi32Interop.BitBlt(tileHdc, 0, 0, bitmapSize.Width, bitmapSize.Height, hdc, left, bottom, RasterOperationCode.SRCCOPY);
						} finally {
							graphics.ReleaseHdc();
						}
					}
				}
			} finally {
				bufferedGraphics.Graphics.ReleaseHdc();
			}
		}
	}
}
