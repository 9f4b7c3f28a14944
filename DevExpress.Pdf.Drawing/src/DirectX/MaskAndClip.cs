/*
 * Provides two clips that are pushed onto a Direct2D device context: an axis-aligned rectangle and
 * a geometry mask layer. ApplyClip pushes and ResetClip pops, so the calls must be paired on the
 * same context in stack order. Equals and GetHashCode let equal clips be recognised.
 */
using System;
using System.Collections.Generic;
using DevExpress.DirectX;
using DevExpress.Pdf.Native;
using DevExpress.Pdf.Drawing.DirectX.Extensions;

namespace DevExpress.Pdf.Drawing.DirectX {
	public class PdfDirectXObjectAxisAlignedClip : IPdfDirectXGraphicsObjectClip, IDisposable {
		readonly PdfRectangle axisAlignedClip;
		/// <summary>
		/// The rectangle is mapped to device space as a bounding box. If either side is smaller
		/// than 1, the D2D_RECT_U form is pushed; otherwise the float form is used.
		/// initializeFromBackground is not used here.
		/// </summary>
		public void ApplyClip(D2D1DeviceContext deviceContext, PdfTransformationMatrix deviceTransform, bool initializeFromBackground) {
			PdfRectangle clip = deviceTransform.TransformBoundingBox(axisAlignedClip);
			if (clip.Width < 1 || clip.Height < 1)
				deviceContext.PushAxisAlignedClip(clip.ToD2DRectU(), D2D1_ANTIALIAS_MODE.Aliased);
			else
				deviceContext.PushAxisAlignedClip(clip.ToD2DRectF(), D2D1_ANTIALIAS_MODE.Aliased);
		}
		public PdfDirectXObjectAxisAlignedClip(PdfRectangle axisAlignedClip) {
			this.axisAlignedClip = axisAlignedClip;
		}
		public void ResetClip(D2D1DeviceContext deviceContext) {
			deviceContext.PopAxisAlignedClip();
		}
		public override bool Equals(object obj) {
			PdfDirectXObjectAxisAlignedClip axisAlignedClip = obj as PdfDirectXObjectAxisAlignedClip;
			// A tolerance of double.Epsilon makes the comparison effectively exact.
			return axisAlignedClip != null && PdfRectangle.AreEqual(this.axisAlignedClip, axisAlignedClip.axisAlignedClip, double.Epsilon);
		}
		public override int GetHashCode() {
			return -1725578802 + EqualityComparer<PdfRectangle>.Default.GetHashCode(axisAlignedClip);
		}

		#region IDisposable Support
		public void Dispose() {
		}
		#endregion
	}
	/// <summary>
	/// Owns its geometry and releases it in Dispose.
	/// </summary>
	public class PdfDirectXObjectGeometricMaskClip : IPdfDirectXGraphicsObjectClip, IDisposable {
		readonly D2D1Geometry geometry;
		bool isContainingTextContent;

		public bool IsContainingTextContent {
			get { return isContainingTextContent; }
			set { isContainingTextContent = value; }
		}
		public void ApplyClip(D2D1DeviceContext deviceContext, PdfTransformationMatrix deviceTransform, bool initializeFromBackground) {
			// The layer starts from the existing target content only when this clip holds text and
			// the caller requests it; otherwise it starts empty.
			D2D1_LAYER_OPTIONS1 options = isContainingTextContent && initializeFromBackground ? D2D1_LAYER_OPTIONS1.InitializeFromBackground : D2D1_LAYER_OPTIONS1.None;
			// Uses infinite content bounds and opacity 1, and maps the mask geometry through the
			// device transform.
			deviceContext.PushLayer(new D2D1_LAYER_PARAMETERS1(D2D_RECT_F.Infinite, geometry,
				D2D1_ANTIALIAS_MODE.PerPrimitive, deviceTransform.ToD2DMatrix(), 1, null, options));
		}
		public PdfDirectXObjectGeometricMaskClip(D2D1Geometry geometry) {
			this.geometry = geometry;
		}
		public void ResetClip(D2D1DeviceContext deviceContext) {
			deviceContext.PopLayer();
		}
		public override bool Equals(object obj) {
			PdfDirectXObjectGeometricMaskClip maskClip = obj as PdfDirectXObjectGeometricMaskClip;
			return maskClip != null && EqualityComparer<D2D1Geometry>.Default.Equals(geometry, maskClip.geometry);
		}
		public override int GetHashCode() {
			return -150435527 + EqualityComparer<D2D1Geometry>.Default.GetHashCode(geometry);
		}

		#region IDisposable Support
		public void Dispose() {
			geometry.Dispose();
		}
		#endregion
	}
}
