/*
 * Describes one page for printing or bitmap export. The whole crop box is the requested area,
 * annotation states come from the document's page state, and a caller-supplied offset shifts the
 * device transform.
 */
namespace DevExpress.Pdf.Drawing {
	using System.Collections.Generic;
	using System.Drawing;
	using DevExpress.Pdf.Native;

	public class PdfPagePrintingInfo : PdfPageRenderingInfoBase {
		readonly IList<PdfAnnotationState> annotationStates;

		public override IEnumerable<PdfAnnotationState> AnnotationStates { get { return annotationStates; } }
		public PdfRectangle UnscaledDeviceBBox { get; }
		public PointF Offset { get; }

		PdfPagePrintingInfo(float scale, PdfRenderMode renderMode, int rotationAngle, PdfPageState pageState, PointF offset) : base(pageState.Page, scale, rotationAngle, renderMode, pageState.Page.CropBox) {
			annotationStates = pageState.AnnotationStates;
			// The crop box after moving its lower-left corner to the origin, before rotation or
			// scaling.
			UnscaledDeviceBBox = UserToPageMatrix.TransformBoundingBox(Page.CropBox);
			Offset = offset;
			// Appends the offset converted to pixels: offset (10, -5) at scale 2 adds (20, -10).
			// UserToDeviceMatrix is set in the base constructor and does not include this shift.
			PageToDeviceMatrix = PdfTransformationMatrix.Multiply(PageToDeviceMatrix, new PdfTransformationMatrix(1.0, 0.0, 0.0, 1.0, offset.X * scale, offset.Y * scale));
		}

		public PdfPagePrintingInfo(float scale, PdfRenderMode renderMode, PdfDocumentState documentState, int pageIndex, PointF offset) : this(scale, renderMode, documentState.RotationAngle, documentState.GetPageState(pageIndex), offset) { }
	}
}
