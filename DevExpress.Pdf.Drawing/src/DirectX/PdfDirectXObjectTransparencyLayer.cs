/*
 * Holds the parameters for a Direct2D layer with an opacity value, an optional opacity brush and
 * an optional geometric mask. ApplyLayer pushes the layer and ResetLayer pops it, so the two calls
 * must come in pairs on the same device context. Dispose releases the brush and the clip geometry
 * held by the layer.
 */
using System;
using DevExpress.DirectX;

namespace DevExpress.Pdf.Drawing.DirectX {
	#region type declarations
	public class PdfDirectXObjectTransparencyLayer : IDisposable {
		readonly D2D_RECT_F contentBounds;
		readonly D2D1Brush opacityBrush;
		readonly float opacity;
		readonly D2D1Geometry clipGeometry;
		readonly D2D1_LAYER_PARAMETERS1? layerParameters;
		/// <summary>
		/// The contentBounds field is set to Infinite rather than to the argument, and only the
		/// layer parameters built here use the given bounds. A layer derived through the clip
		/// constructor therefore reads Infinite as its bounds. The clip is stored but not put into
		/// these parameters.
		/// </summary>
		PdfDirectXObjectTransparencyLayer(D2D_RECT_F contentBounds, D2D1Geometry clip, float opacity, D2D1Brush opacityBrush) {
			this.contentBounds = D2D_RECT_F.Infinite;
			this.clipGeometry = clip;
			this.opacity = opacity;
			this.opacityBrush = opacityBrush;
			this.layerParameters = new D2D1_LAYER_PARAMETERS1(contentBounds, null, D2D1_ANTIALIAS_MODE.PerPrimitive, D2D_MATRIX_3X2_F.Identity, opacity, opacityBrush, D2D1_LAYER_OPTIONS1.None);
		}
		public PdfDirectXObjectTransparencyLayer(D2D_RECT_F contentBounds, D2D1Brush opacityBrush, float opacity) 
			: this(contentBounds, null, opacity, opacityBrush) {
		}
		/// <summary>
		/// Copies opacity and brush from an existing layer and rebuilds the parameters with
		/// clipGeometry as the mask. This is needed because the private constructor leaves the mask
		/// null.
		/// </summary>
		public PdfDirectXObjectTransparencyLayer(PdfDirectXObjectTransparencyLayer renderLayer, D2D1Geometry clipGeometry)
			: this(renderLayer.contentBounds, clipGeometry, renderLayer.opacity, renderLayer.opacityBrush) {
			this.layerParameters = new D2D1_LAYER_PARAMETERS1(renderLayer.contentBounds,
				clipGeometry, D2D1_ANTIALIAS_MODE.PerPrimitive, D2D_MATRIX_3X2_F.Identity, renderLayer.opacity, renderLayer.opacityBrush, D2D1_LAYER_OPTIONS1.None);
		}
		public void ApplyLayer(D2D1DeviceContext deviceContext) {
			deviceContext.PushLayer(layerParameters.Value);
		}
		public void ResetLayer(D2D1DeviceContext deviceContext) {
			deviceContext.PopLayer();
		}
		public void Dispose() {
			if (opacityBrush != null)
				opacityBrush.Dispose();
			if (clipGeometry != null)
				clipGeometry.Dispose();
		}
	}
	#endregion
}
