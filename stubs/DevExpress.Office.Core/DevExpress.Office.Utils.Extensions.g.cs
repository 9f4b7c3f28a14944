// Stand-in for extension methods of DevExpress.Office.Utils and DevExpress.XtraSpreadsheet.Utils (DevExpress library code that was not shipped and can't be had).
// Only the members DevExpress.XtraSpreadsheet calls, written from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Utils {
	public static partial class MatrixExtensions {
		public static System.Drawing.Point TransformPoint(this System.Drawing.Drawing2D.Matrix matrix, System.Drawing.Point point) {
			System.Drawing.Point[] points = { point };
			matrix.TransformPoints(points);
			return points[0];
		}
		public static System.Drawing.PointF TransformPoint(this System.Drawing.Drawing2D.Matrix matrix, System.Drawing.PointF point) {
			System.Drawing.PointF[] points = { point };
			matrix.TransformPoints(points);
			return points[0];
		}
	}
	public static partial class ImageExtensions {
		public static System.Drawing.Graphics PrepareGraphicsFromImage(this System.Drawing.Image image, System.Drawing.GraphicsUnit pageUnit, float pageScale) {
			System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image);
			graphics.PageUnit = pageUnit;
			graphics.PageScale = pageScale;
			return graphics;
		}
	}
}
namespace DevExpress.XtraSpreadsheet.Utils {
	public static partial class ListExtensions {
		public static void RemoveRange<T>(this System.Collections.Generic.IList<T> list, int index, int count) {
			for (int i = 0; i < count; i++)
				list.RemoveAt(index);
		}
	}
}
