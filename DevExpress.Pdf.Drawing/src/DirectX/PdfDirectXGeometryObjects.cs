/*
 * Holds Direct2D geometries together with the transform, bounds and axis-alignment flag that
 * rendering needs, and draws a stroked path. PdfDirectXStrokeObject packs its geometry, the
 * inherited Transform and BoundingBox into a PdfDirectXGeometryInfo. It hands that, with its
 * stroke settings, to the brush returned by GetBrush, which does the stroking.
 */
using System;
using DevExpress.DirectX;

namespace DevExpress.Pdf.Drawing.DirectX {
	public struct PdfDirectXGeometryWrapper : IDisposable {
		public D2D1Geometry Geometry { get; }
		public bool IsAxisAligned { get; }

		public PdfDirectXGeometryWrapper(D2D1Geometry geometry, bool isAxisAligned) {
			Geometry = geometry;
			IsAxisAligned = isAxisAligned;
		}

		/// <summary>
		/// The wrapper owns the geometry, so disposing the wrapper releases it.
		/// </summary>
		public void Dispose() {
			Geometry.Dispose();
		}
	}


	public struct PdfDirectXGeometryInfo {
		readonly PdfTransformationMatrix transform;
		readonly D2D1Geometry geometry;
		readonly PdfRectangle bounds;
		readonly bool isAxisAligned;

		public PdfTransformationMatrix Transform { get { return transform; } }
		public D2D1Geometry Geometry { get { return geometry; } }
		public PdfRectangle DefaultSpaceBounds { get { return bounds; } }
		public bool IsAxisAligned { get { return isAxisAligned; } }

		public PdfDirectXGeometryInfo(D2D1Geometry geometry, PdfTransformationMatrix transform, PdfRectangle defaultSpaceBounds, bool isAxisAligned) {
			this.transform = transform;
			this.geometry = geometry;
			this.bounds = defaultSpaceBounds;
			this.isAxisAligned = isAxisAligned;
		}
	}

	public class PdfDirectXStrokeObject : PdfDirectXShapeObject {
		readonly PdfDirectXStrokeInfoBase strokeInfo;
		readonly D2D1Geometry geometry;

		public PdfDirectXStrokeObject(PdfDirectXObjectStateAdapter builder, D2D1Geometry geometry, PdfDirectXStrokeInfoBase strokeInfo)
			: base(builder) {
			this.geometry = geometry;
			this.strokeInfo = strokeInfo;
		}
		protected override void RenderObjectBody(PdfDirectXRenderingDeviceContext deviceContext) {
			// A stroke always reports its geometry as not axis-aligned. Its bounds are the
			// BoundingBox supplied by the base class.
			PdfDirectXGeometryInfo geometryInfo = new PdfDirectXGeometryInfo(geometry, Transform, BoundingBox, false);
			GetBrush(deviceContext).Stroke(deviceContext, geometryInfo, strokeInfo);
		}
		/// <summary>
		/// The stroke object owns both its geometry and its stroke info. It releases them after the
		/// base class has disposed its own state.
		/// </summary>
		public override void Dispose() {
			base.Dispose();
			geometry.Dispose();
			strokeInfo.Dispose();
		}
	}
}
