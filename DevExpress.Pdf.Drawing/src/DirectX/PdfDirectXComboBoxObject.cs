/*
 * Connects annotation drawing to the DirectX object list. PdfDirectXAnnotationPainter forwards the
 * base painter's editor-bitmap and form requests to a PdfDirectXObjectListFactory.
 * PdfDirectXComboBoxObject draws the bitmap that the viewer controller produces for a set of
 * editor settings.
 */
using System.Drawing.Drawing2D;
using DevExpress.DirectX;
using DevExpress.Pdf.Drawing;
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing.DirectX {
	#region type declarations
	public class PdfDirectXComboBoxObject : PdfDirectXVisualObject {
		readonly IPdfViewerController controller;
		readonly PdfEditorSettings settings;
		readonly PdfRectangle imageBoundingBox;
		public PdfDirectXComboBoxObject(PdfDirectXObjectStateAdapter builder, PdfEditorSettings settings, IPdfViewerController controller, PdfRectangle imageBoundingBox)
			: base(builder) {
			this.controller = controller;
			this.settings = settings;
			this.imageBoundingBox = imageBoundingBox;
		}
		/// <summary>
		/// Asks the controller for the editor bitmap on every render rather than caching it. The
		/// bitmap is drawn with this object's Transform into imageBoundingBox.
		/// </summary>
		protected override void RenderObjectBody(PdfDirectXRenderingDeviceContext deviceContext) {
			deviceContext.DrawBitmap(controller.GetEditorBitmap(settings), Transform, imageBoundingBox);
		}
	}
	public class PdfDirectXAnnotationPainter : PdfAnnotationPainter {
		readonly PdfDirectXObjectListFactory builder;
		public PdfDirectXAnnotationPainter(PdfRenderMode renderMode, PdfDirectXObjectListFactory builder)
			: base(renderMode) {
			this.builder = builder;
		}
		protected override void DrawBitmap(PdfTransformationMatrix matrix, PdfEditorSettings settings, IPdfViewerController controller, PdfRectangle annotationRect) {
			builder.DrawComboBox(matrix, settings, controller, annotationRect);
		}
		protected override void DrawForm(PdfTransformationMatrix matrix, PdfForm form) {
			builder.DrawForm(matrix, form);
		}
	}
	#endregion
}
