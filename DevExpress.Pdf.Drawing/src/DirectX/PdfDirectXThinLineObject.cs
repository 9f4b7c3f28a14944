/*
 * Draws a line segment as a thin stroke by passing the segment, the object's transform and the
 * stroke info to the brush from the shape object's GetBrush.
 */
using DevExpress.Pdf.Native;
using DevExpress.DirectX;
using DevExpress.Utils;

namespace DevExpress.Pdf.Drawing.DirectX {
	public class PdfDirectXThinLineObject : PdfDirectXShapeObject {
		readonly PdfDirectXStrokeInfo strokeInfo;
		readonly PdfLineSegment lineSegment;
		public PdfDirectXThinLineObject(PdfDirectXObjectStateAdapter builder, PdfLineSegment lineSegment,
			PdfDirectXStrokeInfo strokeInfo) : base(builder) {
			this.lineSegment = lineSegment;
			this.strokeInfo = strokeInfo;
		}
		protected override void RenderObjectBody(PdfDirectXRenderingDeviceContext deviceContext) {
			GetBrush(deviceContext).Stroke(deviceContext, lineSegment, Transform, strokeInfo);
		}
	}
}
