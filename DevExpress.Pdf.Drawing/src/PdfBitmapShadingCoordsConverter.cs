/*
 * Maps shading-space points to bitmap pixels by stretching the shading's bounding box over the
 * whole bitmap and flipping Y, because PDF Y grows upward while bitmap rows grow downward.
 */
using System.Drawing;

namespace DevExpress.Pdf.Drawing {
	public class PdfBitmapShadingCoordsConverter : IShadingCoordsConverter {
		readonly PdfShading shading;
		readonly int bitmapWidth;
		readonly int bitmapHeight;
		public PdfBitmapShadingCoordsConverter(PdfShading shading, int bitmapWidth, int bitmapHeight) {
			this.shading = shading;
			this.bitmapWidth = bitmapWidth;
			this.bitmapHeight = bitmapHeight;
		}
		PointF IShadingCoordsConverter.Convert(PdfPoint point) {
			PdfRectangle box = shading.BoundingBox;
			// Without a bounding box, every point collapses to the origin.
			if(box == null)
				return PointF.Empty;
			double left = box.Left;
			double bottom = box.Bottom;
			// With box 0..200 × 0..100 on a 400×200 bitmap, (50,25) gives x = 50 × 400 / 200 = 100
			// and y = 200 − 25 × 200 / 100 = 150.
			double x = (point.X - left) * bitmapWidth / (box.Right - left);
			double y = bitmapHeight - (point.Y - bottom) * bitmapHeight / (box.Top - bottom);
			return new PointF((float)x, (float)y);
		}
	}
}
