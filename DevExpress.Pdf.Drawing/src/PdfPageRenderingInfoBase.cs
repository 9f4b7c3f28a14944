/*
 * Computes, once per render request, the transforms from user space to a device bitmap whose
 * top-left pixel is the top-left corner of the requested area. The constructor builds the chain in
 * order. A derived class may extend PageToDeviceMatrix afterwards, while UserToDeviceMatrix stays
 * as first built.
 */
namespace DevExpress.Pdf.Drawing {
	using System.Collections.Generic;
	using DevExpress.Pdf.Native;
	
	public abstract class PdfPageRenderingInfoBase {
		readonly PdfTransformationMatrix userToPageMatrix;
		readonly PdfTransformationMatrix userToDeviceMatrix;
		readonly PdfRectangle unscaledRotatedDeviceBBox;
		readonly float scale;
		readonly PdfPage page;
		readonly PdfRenderMode renderMode;
		readonly int rotationAngle;
		PdfTransformationMatrix pageToDeviceMatrix;

		public abstract IEnumerable<PdfAnnotationState> AnnotationStates { get; }
		
		public PdfTransformationMatrix UserToDeviceMatrix { get { return userToDeviceMatrix; } }
		public PdfTransformationMatrix UserToPageMatrix { get { return userToPageMatrix; } }
		public PdfTransformationMatrix PageToDeviceMatrix { get { return pageToDeviceMatrix; } protected set { pageToDeviceMatrix = value; } }
		public PdfRectangle UnscaledRotatedDeviceBBox { get { return unscaledRotatedDeviceBBox; } }
		public float Scale { get { return scale; } }
		public PdfPage Page { get { return page; } }
		public PdfRenderMode RenderMode { get { return renderMode; } }
		public int RotationAngle { get { return rotationAngle; } }

		protected PdfPageRenderingInfoBase(PdfPage page, float scale, int rotationAngle, PdfRenderMode renderMode, PdfRectangle requestedRectangle) {
			this.scale = scale;
			this.page = page;
			this.renderMode = renderMode;
			this.rotationAngle = rotationAngle;
			userToPageMatrix = new PdfTransformationMatrix(1.0, 0.0, 0.0, 1.0, -page.CropBox.Left, -page.CropBox.Bottom);
			pageToDeviceMatrix = PdfRenderingUtils.CreatePageTransformationMatrix(page, rotationAngle);
			// The requested rectangle after the crop shift and rotation but before scaling. Its
			// size sets the device area.
			unscaledRotatedDeviceBBox = PdfTransformationMatrix.Multiply(userToPageMatrix, pageToDeviceMatrix).TransformBoundingBox(requestedRectangle);
			// Moves the rotated area's lower-left corner to the origin.
			pageToDeviceMatrix = PdfTransformationMatrix.Multiply(pageToDeviceMatrix, new PdfTransformationMatrix(1.0, 0.0, 0.0, 1.0, -unscaledRotatedDeviceBBox.Left, -unscaledRotatedDeviceBBox.Bottom));
			// Scales and flips y so that the top of the area becomes row zero. With a height of
			// 100 and scale 2, y = 0 maps to 200 and y = 100 maps to 0.
			pageToDeviceMatrix = PdfTransformationMatrix.Multiply(pageToDeviceMatrix, new PdfTransformationMatrix(scale, 0, 0, -scale, 0, scale * unscaledRotatedDeviceBBox.Height));
			userToDeviceMatrix = PdfTransformationMatrix.Multiply(userToPageMatrix, pageToDeviceMatrix);
		}
	}
	
}
