/*
 * Defines printing options and two Direct2D render targets that share the clip handling of
 * PdfDirectXRenderTarget. PdfDirectXPrintingProperties is a fixed set of options: grayscale
 * conversion, an image scale factor, and a GDI metafile overlay with its offset. Default means no
 * grayscale, scale 1 and no overlay. PdfDirectXBitmapRenderTarget draws into a bitmap.
 * PdfDirectXCommandListRenderTarget records into a command list. Whenever it needs that content as
 * an image, for a backdrop or a post-processing effect, it closes the list and replays it into a
 * fresh one so recording can continue. Both targets reset the active clip before handing out or
 * reading their content.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DevExpress.DirectX;
using DevExpress.Pdf.Drawing;
using DevExpress.Pdf.Drawing.DirectX.Extensions;

namespace DevExpress.Pdf.Drawing.DirectX {
	#region type declarations
	public struct PdfDirectXPrintingProperties {
		public static PdfDirectXPrintingProperties Default = new PdfDirectXPrintingProperties(false, 1d, null, PointF.Empty);
		readonly bool convertToGrayscale;
		readonly double imageScaleFactor;
		readonly D2D1GdiMetafile overlay;
		readonly PointF overlayOffset;
		public bool ConvertToGrayscale {
			get { return convertToGrayscale; }
		}
		public double ImageScaleFactor {
			get { return imageScaleFactor; }
		}
		public D2D1GdiMetafile Overlay {
			get { return overlay; }
		}
		public PointF OverlayOffset {
			get { return overlayOffset; }
		}
		public PdfDirectXPrintingProperties(bool convertToGrayscale, double imageScaleFactor, D2D1GdiMetafile overlay, PointF overlayOffset) {
			this.convertToGrayscale = convertToGrayscale;
			this.imageScaleFactor = imageScaleFactor;
			this.overlay = overlay;
			this.overlayOffset = overlayOffset;
		}
	}
	public class PdfDirectXBitmapRenderTarget : PdfDirectXRenderTarget {
		readonly D2D1Bitmap bitmap;
		readonly bool supportsClearType;
		/// <summary>
		/// White, with alpha 1 only when ClearType is supported, because ClearType text needs an
		/// opaque background. Otherwise the target is cleared to transparent white.
		/// </summary>
		public D2D1_COLOR_F ClearColor {
			get { return new D2D1_COLOR_F(1f, 1f, 1f, supportsClearType ? 1f : 0f); }
		}
		public override bool SupportsClearType {
			get { return supportsClearType; }
		}
		public PdfDirectXBitmapRenderTarget(D2D1DeviceContext deviceContext,
			PdfTransformationMatrix deviceTransformationMatrix, D2D1Bitmap bitmap, bool supportsClearType)
			: base(deviceContext, deviceTransformationMatrix) {
			this.bitmap = bitmap;
			this.supportsClearType = supportsClearType;
		}
		/// <summary>
		/// Allocates an empty bitmap of the given size. supportsClearType keeps its default of
		/// false.
		/// </summary>
		public PdfDirectXBitmapRenderTarget(D2D1DeviceContext deviceContext, PdfTransformationMatrix deviceTransformationMatrix, D2D_SIZE_U bmpSize)
			: base(deviceContext, deviceTransformationMatrix) {
			bitmap = DeviceContext.CreateBitmap(bmpSize, IntPtr.Zero, 0, D2D1_BITMAP_PROPERTIES1.Default);
		}
		/// <summary>
		/// Pops any applied clip and returns the same bitmap instance this target keeps drawing
		/// into.
		/// </summary>
		public D2D1Bitmap Close() {
			ResetClip();
			return bitmap;
		}
		public override void SetAsCurrent() {
			DeviceContext.SetTarget(bitmap);
		}
		/// <summary>
		/// Copies the srcRect region of the current target to the origin of a new bitmap that the
		/// caller owns. The clip is reset first, so SetClip must be applied again before clipped
		/// drawing continues.
		/// </summary>
		public override D2D1Image GetBackdrop(D2D_RECT_U srcRect, double imageScaleFactor) {
			D2D1Bitmap resultImage = DeviceContext.CreateBitmap(new D2D_SIZE_U(srcRect.Width, srcRect.Height), IntPtr.Zero, 0, D2D1_BITMAP_PROPERTIES1.Default);
			ResetClip();
			resultImage.CopyFromRenderTarget(new D2D_POINT_2U(0, 0), DeviceContext, srcRect);
			return resultImage;
		}
	}
	public class PdfDirectXCommandListRenderTarget : PdfDirectXRenderTarget {
		/// <summary>
		/// At 96 DPI one device-independent pixel equals one physical pixel in Direct2D.
		/// </summary>
		const float dipsDPI = 96f;
		D2D1CommandList targetList;
		public override bool SupportsClearType { get { return false; } }
		public PdfDirectXCommandListRenderTarget(D2D1DeviceContext deviceContext, PdfTransformationMatrix deviceTransformationMatrix)
			: base(deviceContext, deviceTransformationMatrix) {
			targetList = deviceContext.CreateCommandList();
		}
		/// <summary>
		/// A closed command list accepts no more drawing. After calling this, SetAsCurrent must not
		/// be used to keep recording unless CopyContent has replaced targetList.
		/// </summary>
		public D2D1CommandList Close() {
			ResetClip();
			targetList.Close();
			return targetList;
		}
		/// <summary>
		/// Does nothing for a null factory. Otherwise it closes the recording, builds the effect
		/// over it and replays the effect output into a new list that becomes targetList. Only
		/// after that are the old list, the effect and the output disposed.
		/// </summary>
		public void ApplyEffect(Func<D2D1DeviceContext, D2D1Image, D2D1Effect> createPostProcessEffect) {
			if (createPostProcessEffect == null)
				return;
			using (D2D1Image srcImage = Close()) 
			using (D2D1Effect effect = createPostProcessEffect(DeviceContext, srcImage))
			using (D2D1Image outputImage = effect.GetOutput())
				CopyContent(outputImage);
		}
		/// <summary>
		/// Renders srcRect from the closed recording into a new bitmap sized by GetRoundedSize for
		/// the scale factor. It then restores 96 DPI and replays the recording into a fresh list so
		/// drawing can continue. The caller owns the returned bitmap.
		/// </summary>
		public override D2D1Image GetBackdrop(D2D_RECT_U srcRect, double imageScaleFactor) {
			using (D2D1Image currentImage = Close()) {
				D2D1Bitmap bitmap = DeviceContext.CreateBitmap(srcRect.GetRoundedSize(imageScaleFactor), IntPtr.Zero, 0, D2D1_BITMAP_PROPERTIES1.Default);
				DeviceContext.SetTarget(bitmap);
				DeviceContext.Clear(D2D1_COLOR_F.TransparentWhite);
				// Raising the DPI scales drawing in device-independent pixels up to the bitmap's
				// pixels. For example, a factor of 2 gives 192 DPI, so each unit covers 2 pixels.
				DeviceContext.SetDpi((float)(dipsDPI * imageScaleFactor), (float)(dipsDPI * imageScaleFactor));
				DeviceContext.SetTransform(D2D_MATRIX_3X2_F.Identity);
				// BoundedSourceCopy with srcRect as the source region moves that region to (0, 0)
				// of the bitmap.
				DeviceContext.DrawImage(currentImage, D2D_POINT_2F.Empty, (D2D_RECT_F)srcRect, D2D1_INTERPOLATION_MODE.NearestNeighbor, D2D1_COMPOSITE_MODE.BoundedSourceCopy);
				DeviceContext.SetDpi(dipsDPI, dipsDPI);
				CopyContent(currentImage);
				return bitmap;
			}
		}
		/// <summary>
		/// Leaves the device context targeting a new command list with an identity transform. The
		/// list starts with the given image copied over a transparent clear.
		/// </summary>
		void CopyContent(D2D1Image backdrop) {
			targetList = DeviceContext.CreateCommandList();
			DeviceContext.SetTarget(targetList);
			DeviceContext.Clear(D2D1_COLOR_F.TransparentWhite);
			DeviceContext.SetTransform(D2D_MATRIX_3X2_F.Identity);
			DeviceContext.DrawImage(backdrop, D2D_POINT_2F.Empty, D2D1_INTERPOLATION_MODE.NearestNeighbor, D2D1_COMPOSITE_MODE.SourceCopy);
		}
		public override void SetAsCurrent() {
			DeviceContext.SetTarget(targetList);
		}
	}
	#endregion
}
