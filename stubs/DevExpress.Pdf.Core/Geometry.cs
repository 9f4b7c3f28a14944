// Stand-in for DevExpress.Pdf.Core (outside code that can't be had): PDF geometry - points, rectangles and the 2-D
// transformation matrix [a b c d e f] (x' = a*x + c*y + e, y' = b*x + d*y + f), with the plain arithmetic DevExpress.Pdf.Drawing relies on.
// Multiply(m1, m2) applies m1 first, then m2.
using System;
using System.Collections.Generic;

namespace DevExpress.Pdf {
	public struct PdfPoint {
		public double X { get; }
		public double Y { get; }
		public PdfPoint(double x, double y) {
			X = x;
			Y = y;
		}
		public override string ToString() { return string.Format("({0:0.###}, {1:0.###})", X, Y); }
	}
	public class PdfRectangle {
		public static PdfRectangle Union(PdfRectangle rect1, PdfRectangle rect2) {
			return new PdfRectangle(Math.Min(rect1.Left, rect2.Left), Math.Min(rect1.Bottom, rect2.Bottom), Math.Max(rect1.Right, rect2.Right), Math.Max(rect1.Top, rect2.Top));
		}
		/// <summary>
		/// Null when the rectangles do not overlap.
		/// </summary>
		public static PdfRectangle Intersect(PdfRectangle rect1, PdfRectangle rect2) {
			if(rect1 == null || rect2 == null)
				return null;
			double left = Math.Max(rect1.Left, rect2.Left), bottom = Math.Max(rect1.Bottom, rect2.Bottom);
			double right = Math.Min(rect1.Right, rect2.Right), top = Math.Min(rect1.Top, rect2.Top);
			return left > right || bottom > top ? null : new PdfRectangle(left, bottom, right, top);
		}
		public static bool AreEqual(PdfRectangle rect1, PdfRectangle rect2, double tolerance) {
			if(rect1 == null || rect2 == null)
				return rect1 == rect2;
			return Math.Abs(rect1.Left - rect2.Left) <= tolerance && Math.Abs(rect1.Bottom - rect2.Bottom) <= tolerance &&
				Math.Abs(rect1.Right - rect2.Right) <= tolerance && Math.Abs(rect1.Top - rect2.Top) <= tolerance;
		}
		public double Left { get; }
		public double Bottom { get; }
		public double Right { get; }
		public double Top { get; }
		public double Width { get { return Right - Left; } }
		public double Height { get { return Top - Bottom; } }
		public PdfPoint BottomLeft { get { return new PdfPoint(Left, Bottom); } }
		public PdfPoint BottomRight { get { return new PdfPoint(Right, Bottom); } }
		public PdfPoint TopLeft { get { return new PdfPoint(Left, Top); } }
		public PdfPoint TopRight { get { return new PdfPoint(Right, Top); } }
		public PdfRectangle(double left, double bottom, double right, double top) {
			Left = Math.Min(left, right);
			Right = Math.Max(left, right);
			Bottom = Math.Min(bottom, top);
			Top = Math.Max(bottom, top);
		}
		/// <summary>
		/// True when the rectangles share more than an edge.
		/// </summary>
		public bool Intersects(PdfRectangle rectangle) {
			return rectangle != null && Left < rectangle.Right && rectangle.Left < Right && Bottom < rectangle.Top && rectangle.Bottom < Top;
		}
		public bool Contains(PdfPoint point) {
			return point.X >= Left && point.X <= Right && point.Y >= Bottom && point.Y <= Top;
		}
		public override string ToString() { return string.Format("[{0:0.###} {1:0.###} {2:0.###} {3:0.###}]", Left, Bottom, Right, Top); }
	}
	public class PdfTransformationMatrix {
		public static readonly PdfTransformationMatrix Identity = new PdfTransformationMatrix();
		public static PdfTransformationMatrix Multiply(PdfTransformationMatrix m1, PdfTransformationMatrix m2) {
			return new PdfTransformationMatrix(m1.A * m2.A + m1.B * m2.C, m1.A * m2.B + m1.B * m2.D, m1.C * m2.A + m1.D * m2.C, m1.C * m2.B + m1.D * m2.D,
				m1.E * m2.A + m1.F * m2.C + m2.E, m1.E * m2.B + m1.F * m2.D + m2.F);
		}
		public static PdfTransformationMatrix Invert(PdfTransformationMatrix m) {
			double det = m.A * m.D - m.B * m.C;
			return new PdfTransformationMatrix(m.D / det, -m.B / det, -m.C / det, m.A / det, (m.C * m.F - m.D * m.E) / det, (m.B * m.E - m.A * m.F) / det);
		}
		public static PdfTransformationMatrix CreateScale(double scaleX, double scaleY) {
			return new PdfTransformationMatrix(scaleX, 0, 0, scaleY, 0, 0);
		}
		/// <summary>
		/// The rotation (degrees, counter-clockwise in y-up space) applies before the matrix, in its local space.
		/// </summary>
		public static PdfTransformationMatrix Rotate(PdfTransformationMatrix m, double degree) {
			double radians = degree * Math.PI / 180, cos = Math.Cos(radians), sin = Math.Sin(radians);
			return Multiply(new PdfTransformationMatrix(cos, sin, -sin, cos, 0, 0), m);
		}
		/// <summary>
		/// The translation applies after the matrix.
		/// </summary>
		public static PdfTransformationMatrix Translate(PdfTransformationMatrix m, double dx, double dy) {
			return Multiply(m, new PdfTransformationMatrix(1, 0, 0, 1, dx, dy));
		}
		public double A { get; }
		public double B { get; }
		public double C { get; }
		public double D { get; }
		public double E { get; }
		public double F { get; }
		public bool IsNotRotated { get { return B == 0 && C == 0; } }
		public PdfTransformationMatrix() : this(1, 0, 0, 1, 0, 0) {
		}
		public PdfTransformationMatrix(double a, double b, double c, double d, double e, double f) {
			A = a; B = b; C = c; D = d; E = e; F = f;
		}
		public PdfPoint Transform(PdfPoint point) {
			return new PdfPoint(A * point.X + C * point.Y + E, B * point.X + D * point.Y + F);
		}
		public PdfPoint[] Transform(PdfPoint[] points) {
			PdfPoint[] result = new PdfPoint[points.Length];
			for(int i = 0; i < points.Length; i++)
				result[i] = Transform(points[i]);
			return result;
		}
		public PdfRectangle TransformBoundingBox(PdfRectangle rectangle) {
			PdfPoint[] corners = Transform(new[] { rectangle.BottomLeft, rectangle.BottomRight, rectangle.TopRight, rectangle.TopLeft });
			double left = double.MaxValue, bottom = double.MaxValue, right = double.MinValue, top = double.MinValue;
			foreach(PdfPoint p in corners) {
				left = Math.Min(left, p.X); right = Math.Max(right, p.X);
				bottom = Math.Min(bottom, p.Y); top = Math.Max(top, p.Y);
			}
			return new PdfRectangle(left, bottom, right, top);
		}
		public override string ToString() { return string.Format("[{0:0.###} {1:0.###} {2:0.###} {3:0.###} {4:0.###} {5:0.###}]", A, B, C, D, E, F); }
	}
	/// <summary>
	/// A path of the content stream; only its rectangle test is used by the drawing layer.
	/// </summary>
	public class PdfGraphicsPath {
		readonly PdfRectangle rectangle;
		public PdfGraphicsPath(PdfRectangle rectangle) {
			this.rectangle = rectangle;
		}
		/// <summary>
		/// The rectangle when the path is one axis-aligned rectangle, otherwise null.
		/// </summary>
		public PdfRectangle GetAxisAlignedRectangle() {
			return rectangle;
		}
	}
}
