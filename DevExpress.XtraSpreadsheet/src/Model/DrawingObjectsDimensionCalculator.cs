/*
 * Computes the display size of a picture from its natural pixel size and a requested size. Results
 * are only valid after Calculate runs. A zero requested size keeps the natural size, and a locked
 * aspect ratio scales by the smaller of the two ratios.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class DrawingObjectsDimensionCalculator {
		bool lockAspectRatio;
		int pictureWidth;
		int pictureHeight;
		float desiredWidth;
		float desiredHeight;
		float resultHeight;
		float resultWidth;
		public DrawingObjectsDimensionCalculator(int pictureWidth, int pictureHeight, float desiredWidth, float desiredHeight, bool lockAspectRatio) {
			this.lockAspectRatio = lockAspectRatio;
			this.pictureWidth = pictureWidth;
			this.pictureHeight = pictureHeight;
			this.desiredWidth = desiredWidth;
			this.desiredHeight = desiredHeight;
		}
		public float ResultHeight { get { return resultHeight; } }
		public float ResultWidth { get { return resultWidth; } }
		public void Calculate() {
			// Both requested dimensions are zero, which means no size was asked for, so the
			// natural size is used.
			if (desiredHeight == 0 && desiredWidth == 0) {
				resultHeight = pictureHeight;
				resultWidth = pictureWidth;
				return;
			}
			if (lockAspectRatio) {
				float k1 = desiredWidth / pictureWidth;
				float k2 = desiredHeight / pictureHeight;
				// The smaller ratio wins, so the result fits inside the requested box. For a
				// 200x100 picture and a 100x100 request, k1 is 0.5 and k2 is 1, giving 100x50.
				if (k1 > k2) {
					resultWidth = pictureWidth * k2;
					resultHeight = desiredHeight;
				}
				else {
					resultHeight = pictureHeight * k1;
					resultWidth = desiredWidth;
				}
			}
			else {
				resultHeight = desiredHeight;
				resultWidth = desiredWidth;
			}
		}
	}
}
