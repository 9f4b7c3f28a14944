/*
 * Adapts drawing calls to a GDI+ Graphics surface given at construction, and every method draws
 * into that one surface. Each brush, pen, bitmap and path is created for a single call and
 * disposed before the call returns. Raw 32-bit ARGB pixel buffers are pinned so GDI+ can read them
 * through a pointer. Mesh triangles become path-gradient fills, or gradient lines when they are
 * too thin. DrawWithPalette runs a nested pass into an offscreen bitmap through a second renderer,
 * then recolors that bitmap onto this surface.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security;

namespace DevExpress.Pdf.Drawing {
	public class GdiPlusNativeRenderer : INativeRenderer {
		/// <summary>
		/// Target surface; this renderer never disposes it, so the caller keeps ownership.
		/// </summary>
		readonly Graphics graphics;
		public InterpolationMode InterpolationMode {
			get { return graphics.InterpolationMode; }
			set { graphics.InterpolationMode = value; }
		}
		public SmoothingMode SmoothingMode {
			get { return graphics.SmoothingMode; }
			set { graphics.SmoothingMode = value; }
		}
		public GdiPlusNativeRenderer(Graphics graphics) {
			this.graphics = graphics;
		}
		public void Clear(Color color) {
			graphics.Clear(color);
		}
		public void FillPath(Color color, GraphicsPath graphicsPath) {
			using(SolidBrush brush = new SolidBrush(color))
				graphics.FillPath(brush, graphicsPath);
		}
		public void FillRectangle(Color color, Rectangle rectangle) {
			using(SolidBrush brush = new SolidBrush(color))
				graphics.FillRectangle(brush, rectangle);
		}
		/// <summary>
		/// Save snapshots transforms, clip and quality settings, so anything the action changes,
		/// such as RotateTransform or TranslateTransform, is undone by Restore in the finally
		/// block, even when the action throws.
		/// </summary>
		public void PerformIsolatedOperation(Action action) {
			GraphicsState state = graphics.Save();
			try {
				action();
			} finally {
				graphics.Restore(state);
			}
		}
		public void RotateTransform(float value) {
			graphics.RotateTransform(value);
		}
		public void TranslateTransform(float locationX, float locationY) {
			graphics.TranslateTransform(locationX, locationY);
		}
		[SecuritySafeCritical]
		public void DrawImage(byte[] bitmapData, int bitmapWidth, int bitmapHeight, int stride, Point offset) {
			// Pinning stops the garbage collector from moving the array while GDI+ reads pixels
			// from its address; the buffer must hold at least stride × bitmapHeight bytes of
			// 32-bit pixels.
			GCHandle handle = GCHandle.Alloc(bitmapData, GCHandleType.Pinned);
			try {
				// The bitmap is disposed inside the try, before the handle is freed, so it is gone
				// before its memory is unpinned.
				using(Bitmap bitmap = new Bitmap(bitmapWidth, bitmapHeight, stride, PixelFormat.Format32bppArgb, handle.AddrOfPinnedObject()))
					graphics.DrawImage(bitmap, offset);
			} finally {
				if(handle.IsAllocated)
					handle.Free();
			}
		}
		public void DrawCircle(Color color, float x, float y, float diameter) {
			using(Pen pen = new Pen(color))
				graphics.DrawEllipse(pen, x, y, diameter, diameter);
		}
		/// <summary>
		/// The action draws into a fresh offscreen bitmap through its own renderer, and that
		/// Graphics is disposed before the bitmap is read back.
		/// </summary>
		public void DrawWithPalette(int bitmapWidth, int bitmapHeight, Color[] palette, Action<INativeRenderer> action) {
			using(Bitmap bitmap = new Bitmap(bitmapWidth, bitmapHeight)) {
				using(Graphics bitmapGraphics = Graphics.FromImage(bitmap))
					action(new GdiPlusNativeRenderer(bitmapGraphics));
				// The offscreen result is drawn onto this surface only when a palette is given;
				// otherwise it is discarded.
				if(palette != null) {
					ImageAttributes att = new ImageAttributes();
					ColorMap[] map = new ColorMap[palette.Length];
					for(int i = 0; i < palette.Length; i++) {
						ColorMap colorMap = new ColorMap();
						// Gray level i maps to palette entry i, so the action is expected to draw
						// with gray index colors; for example Color.FromArgb(3, 3, 3) becomes
						// palette[3]. FromArgb rejects components above 255, so at most 256
						// entries fit.
						colorMap.OldColor = Color.FromArgb(i, i, i);
						colorMap.NewColor = palette[i];
						map[i] = colorMap;
					}
					att.SetRemapTable(map);
					// The three destination points are the upper-left, upper-right and lower-left
					// corners, so the bitmap is drawn unscaled at the origin with the remap table
					// applied.
					graphics.DrawImage(bitmap, new[] { new PointF(0, 0), new PointF(bitmapWidth, 0), new PointF(0, bitmapHeight) },
						new RectangleF(0, 0, bitmapWidth, bitmapHeight), GraphicsUnit.Pixel, att);
				}
			}
		}
		[SecuritySafeCritical]
		public void DrawNonlinearGradientLine(byte[] brushBitmapData, int brushBitmapWidth, int stride, PdfTransformationMatrix brushMatrix, PointF startPoint,
				PointF endPoint, float gradientBrushPenWidth) {
			// The gradient strip is one pixel high and brushBitmapWidth pixels wide, and it is
			// pinned for the same reason as in DrawImage.
			GCHandle handle = GCHandle.Alloc(brushBitmapData, GCHandleType.Pinned);
			try {
				using(Bitmap brushBitmap = new Bitmap(brushBitmapWidth, 1, stride, PixelFormat.Format32bppArgb, handle.AddrOfPinnedObject())) {
					using(TextureBrush textureBrush = new TextureBrush(brushBitmap)) {
						// TileFlipXY mirrors alternate tiles, so the strip repeats back and forth
						// along the line with no jump at tile edges.
						textureBrush.WrapMode = WrapMode.TileFlipXY;
						// The six PDF matrix entries A to F become the GDI+ affine matrix that
						// places the strip on the surface.
						using(Matrix matrix = new Matrix((float)brushMatrix.A, (float)brushMatrix.B, (float)brushMatrix.C, (float)brushMatrix.D,
							(float)brushMatrix.E, (float)brushMatrix.F))
							textureBrush.Transform = matrix;
						using(Pen pen = new Pen(textureBrush, gradientBrushPenWidth))
							graphics.DrawLine(pen, startPoint, endPoint);
					}
				}
			} finally {
				if(handle.IsAllocated)
					handle.Free();
			}
		}
		public void FillTriangles(PdfRenderingTriangle[] triangles) {
			foreach(PdfRenderingTriangle triangle in triangles) {
				PdfRenderingVertex vertex1 = triangle.Vertex1;
				PdfRenderingVertex vertex2 = triangle.Vertex2;
				PdfRenderingVertex vertex3 = triangle.Vertex3;
				PointF point1 = vertex1.Point;
				PointF point2 = vertex2.Point;
				PointF point3 = vertex3.Point;
				Color[] surroundColors = { vertex1.Color, vertex2.Color, vertex3.Color };
				// Vertex3 anchors the gradient: its color is the center color and its point is the
				// center point.
				Color centerColor = surroundColors[2];
				// A triangle collapsed to one point draws nothing.
				if(!point1.Equals(point2) || !point2.Equals(point3)) {
					// The expression is twice the triangle's area, so a value under 2 means less
					// than one square pixel, and the triangle is drawn as a line. For example,
					// (0,0), (10,0), (20,0.1) gives |2 − 1| = 1.
					if(Math.Abs((point1.X - point3.X) * (point2.Y - point3.Y) - (point2.X - point3.X) * (point1.Y - point3.Y)) < 2) {
						// When point1 coincides with point3, the line has to start at point2 to
						// have any length.
						if(point1.Equals(point3))
							DrawGradientLine(point2, point3, surroundColors[1], centerColor);
						else
							DrawGradientLine(point1, point3, surroundColors[0], centerColor);
						continue;
					}
					PointF[] points = { point1, point2, point3 };
					using(PathGradientBrush pathBrush = new PathGradientBrush(points)) {
						pathBrush.CenterColor = centerColor;
						pathBrush.CenterPoint = point3;
						pathBrush.SurroundColors = surroundColors;
						using(GraphicsPath path = new GraphicsPath()) {
							path.AddLines(points);
							graphics.FillPath(pathBrush, path);
						}
					}
				}
			}
		}
		public void DrawGradient(ColorBlend blend, PointF centerPoint, float radius) {
			using(GraphicsPath path = new GraphicsPath()) {
				// The path is the circle of the given radius around centerPoint, and the blend
				// runs from the circle's edge toward centerPoint.
				path.AddEllipse(centerPoint.X - radius, centerPoint.Y - radius, radius * 2, radius * 2);
				using(PathGradientBrush gradientBrush = new PathGradientBrush(path)) {
					gradientBrush.CenterPoint = centerPoint;
					gradientBrush.InterpolationColors = blend;
					// Filling the circle's bounding square covers the whole gradient area.
					graphics.FillRectangle(gradientBrush, RectangleF.FromLTRB(centerPoint.X - radius, centerPoint.Y - radius, centerPoint.X + radius, centerPoint.Y + radius));
				}
			}
		}
		/// <summary>
		/// Used for near-flat triangles; a Pen built from a brush alone draws one unit wide.
		/// </summary>
		void DrawGradientLine(PointF startPoint, PointF endPoint, Color startColor, Color endColor) {
			using(LinearGradientBrush gradientBrush = new LinearGradientBrush(startPoint, endPoint, startColor, endColor)) {
				using(Pen gradientPen = new Pen(gradientBrush))
					graphics.DrawLine(gradientPen, startPoint, endPoint);
			}
		}
	}
}
