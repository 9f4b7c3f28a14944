/*
 * Draws bitmaps onto the Direct2D device context under a PDF transform. DrawBitmap switches to
 * aliased antialiasing when the full transform has no rotation, runs the subclass's
 * DrawBitmapCore, and then restores per-primitive antialiasing, even if drawing throws. The mask
 * painter uses the bitmap as an opacity mask over the destination rectangle and fills that area
 * with a separate brush.
 */
using DevExpress.DirectX;
using DevExpress.Pdf.Drawing.DirectX.Extensions;

namespace DevExpress.Pdf.Drawing.DirectX {
	public abstract class PdfDirectXImagePainter {
		/// <summary>
		/// Without interpolation, nearest neighbor keeps pixels sharp. A source one pixel wide or
		/// tall uses linear interpolation, and anything else uses high-quality cubic: a 1x200
		/// source gives Linear, while 50x80 gives HighQualityCubic.
		/// </summary>
		protected static D2D1_INTERPOLATION_MODE GetInterpolationMode(D2D_RECT_F sourceRect, bool shouldInterpolate) {
			if (!shouldInterpolate)
				return D2D1_INTERPOLATION_MODE.NearestNeighbor;
			int width = (int)(sourceRect.Right - sourceRect.Left);
			int height = (int)(sourceRect.Bottom - sourceRect.Top);
			return width == 1 || height == 1 ? D2D1_INTERPOLATION_MODE.Linear : D2D1_INTERPOLATION_MODE.HighQualityCubic;
		}
		protected PdfTransformationMatrix FullTransform { get; private set; }
		protected PdfDirectXRenderingDeviceContext RenderingContext { get; private set; }
		protected PdfDirectXImagePainter(PdfDirectXRenderingDeviceContext renderingContext, PdfTransformationMatrix fullTransform) {
			RenderingContext = renderingContext;
			FullTransform = fullTransform;
		}
		static D2D_RECT_F GetDefaultSourceRect(D2D1Bitmap image) {
			D2D_SIZE_U pixelSize = image.GetPixelSize();
			return new D2D_RECT_F(0, 0, pixelSize.Width, pixelSize.Height);
		}
		protected abstract void DrawBitmapCore(D2D1Bitmap bitmap, D2D_RECT_F sourceRect, D2D_RECT_F destinationRectangle, bool shouldInterpolate);
		/// <summary>
		/// Uses the whole bitmap as the source, from (0,0) to its pixel width and height.
		/// </summary>
		public void DrawBitmap(D2D1Bitmap bitmap, D2D_RECT_F destinationRectangle, bool shouldInterpolate) {
			DrawBitmap(bitmap, GetDefaultSourceRect(bitmap), destinationRectangle, shouldInterpolate);
		}
		public void DrawBitmap(D2D1Bitmap bitmap, D2D_RECT_F sourceRect, D2D_RECT_F destinationRectangle, bool shouldInterpolate) {
			D2D1DeviceContext renderTarget = RenderingContext.DeviceContext;
			if (FullTransform.IsNotRotated)
				renderTarget.SetAntialiasMode(D2D1_ANTIALIAS_MODE.Aliased);
			try {
				DrawBitmapCore(bitmap, sourceRect, destinationRectangle, shouldInterpolate);
			} finally {
				renderTarget.SetAntialiasMode(D2D1_ANTIALIAS_MODE.PerPrimitive);
			}
		}
	}
	public class PdfDirectXMaskImagePainter : PdfDirectXImagePainter {
		readonly PdfTransformationMatrix objectTransform;
		readonly IPdfDirectXBrush maskBrush;
		public PdfDirectXMaskImagePainter(PdfDirectXRenderingDeviceContext renderingContext, PdfTransformationMatrix fullTransform, PdfTransformationMatrix objectTransform, IPdfDirectXBrush maskBrush) : base(renderingContext, fullTransform) {
			this.objectTransform = objectTransform;
			this.maskBrush = maskBrush;
		}
		protected override void DrawBitmapCore(D2D1Bitmap bitmap, D2D_RECT_F sourceRect, D2D_RECT_F destinationRectangle, bool shouldInterpolate) {
			D2D1DeviceContext renderTarget = RenderingContext.DeviceContext;
			renderTarget.SetTransform(FullTransform.ToD2DMatrix());
			// The reciprocal source sizes build a brush matrix that maps the source rectangle onto
			// the unit square. For a source from x=10 to x=110, the scale is 0.01 and the offset
			// -0.1, so 10 maps to 0 and 110 maps to 1.
			float sourceWidth = 1.0f / (sourceRect.Right - sourceRect.Left);
			float sourceHeight = 1.0f / (sourceRect.Bottom - sourceRect.Top);
			D2D1_BITMAP_BRUSH_PROPERTIES1 brushProperties = new D2D1_BITMAP_BRUSH_PROPERTIES1(GetInterpolationMode(sourceRect, shouldInterpolate));
			D2D1_BRUSH_PROPERTIES bitmapProperties = new D2D1_BRUSH_PROPERTIES(1, new D2D_MATRIX_3X2_F(sourceWidth, 0, 0, sourceHeight, -sourceRect.Left * sourceWidth, -sourceRect.Top * sourceHeight));
			using (D2D1Brush opacityMask = renderTarget.CreateBitmapBrush(bitmap, brushProperties, bitmapProperties)) {
				// The layer clips to destinationRectangle and uses the bitmap brush as its opacity
				// mask, so the fill shows only where the bitmap is opaque. PopLayer runs before
				// the mask brush is disposed.
				renderTarget.PushLayer(new D2D1_LAYER_PARAMETERS1(destinationRectangle, null, D2D1_ANTIALIAS_MODE.Aliased, D2D_MATRIX_3X2_F.Identity, 1, opacityMask, D2D1_LAYER_OPTIONS1.None));
				maskBrush.Fill(RenderingContext, objectTransform, destinationRectangle);
				renderTarget.PopLayer();
			}
		}
	}
}
