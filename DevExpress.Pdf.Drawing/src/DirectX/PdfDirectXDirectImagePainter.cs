/*
 * Draws a bitmap region through the painter's full transform, snapping thin strips to whole device
 * pixels.
 */
using System;
using DevExpress.DirectX;
using DevExpress.Pdf.Drawing.DirectX.Extensions;

namespace DevExpress.Pdf.Drawing.DirectX {
	public class PdfDirectXDirectImagePainter : PdfDirectXImagePainter {
		public PdfDirectXDirectImagePainter(PdfDirectXRenderingDeviceContext renderingContext, PdfTransformationMatrix fullTransform)
			: base(renderingContext, fullTransform) {
		}
		protected override void DrawBitmapCore(D2D1Bitmap bitmap, D2D_RECT_F sourceRect, D2D_RECT_F destinationRectangle, bool shouldInterpolate) {
			var deviceContext = RenderingContext.DeviceContext;
			PdfTransformationMatrix transform = FullTransform;
			D2D1_INTERPOLATION_MODE mode = GetInterpolationMode(sourceRect, shouldInterpolate);
			// When the transform has no rotation or skew and the source is one pixel wide or tall,
			// the destination is mapped to device space and expanded to whole pixels, then drawn
			// with the identity transform: a device span of 10.3–10.6 becomes 10–11.
			if(transform.B == 0 && transform.C == 0 && (Math.Abs(sourceRect.Right - sourceRect.Left) == 1 || Math.Abs(sourceRect.Bottom - sourceRect.Top) == 1)) {
				PdfRectangle translatedRect = transform.TransformBoundingBox(destinationRectangle.ToPdfRectangle());
				// The rectangle's Bottom is floored into the D2D top and its Top is ceiled into
				// the D2D bottom.
				D2D_RECT_F translatedRectangle = new D2D_RECT_F((float)Math.Floor(translatedRect.Left), (float)Math.Floor(translatedRect.Bottom),
					(float)Math.Ceiling(translatedRect.Right), (float)Math.Ceiling(translatedRect.Top));
				// Both branches leave the device context's transform changed when the method
				// returns.
				deviceContext.SetTransform(D2D_MATRIX_3X2_F.Identity);
				deviceContext.DrawBitmap(bitmap, translatedRectangle, 1, mode, sourceRect);
			} else {
				deviceContext.SetTransform(transform.ToD2DMatrix());
				deviceContext.DrawBitmap(bitmap, destinationRectangle, 1, mode, sourceRect);
			}
		}
	}
}
