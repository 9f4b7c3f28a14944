// Stand-in for DevExpress.Pdf.Drawing (outside code that can't be had): the native-renderer contract DevExpress.Pdf.Drawing's GDI+ and
// Direct2D renderers implement, the device-space shapes they fill, and the shading painters DevExpress.Pdf.Drawing's mesh painters
// derive from. Plain stand-in: DrawShading only picks the mesh painter and lets it draw its mesh; no Coons patch is
// rasterized (the patch rasterizer was not shipped).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Pdf.Drawing {
	public interface INativeRenderer {
		InterpolationMode InterpolationMode { get; set; }
		SmoothingMode SmoothingMode { get; set; }
		void Clear(Color color);
		void FillPath(Color color, GraphicsPath graphicsPath);
		void FillRectangle(Color color, Rectangle rectangle);
		void PerformIsolatedOperation(Action action);
		void RotateTransform(float value);
		void TranslateTransform(float locationX, float locationY);
		void DrawImage(byte[] bitmapData, int bitmapWidth, int bitmapHeight, int stride, Point offset);
		void DrawCircle(Color color, float x, float y, float diameter);
		void DrawWithPalette(int bitmapWidth, int bitmapHeight, Color[] palette, Action<INativeRenderer> action);
		void DrawNonlinearGradientLine(byte[] brushBitmapData, int brushBitmapWidth, int stride, PdfTransformationMatrix brushMatrix, PointF startPoint,
			PointF endPoint, float gradientBrushPenWidth);
		void FillTriangles(PdfRenderingTriangle[] triangles);
		void DrawGradient(ColorBlend blend, PointF centerPoint, float radius);
	}
	public interface IShadingColorConverter {
		Color Convert(double[] colorComponents);
	}
	public interface IShadingCoordsConverter {
		PointF Convert(PdfPoint point);
	}
	public struct PdfRenderingVertex {
		public PointF Point { get; }
		public Color Color { get; }
		public PdfRenderingVertex(PointF point, Color color) {
			Point = point;
			Color = color;
		}
	}
	public class PdfRenderingTriangle {
		public PdfRenderingVertex Vertex1 { get; }
		public PdfRenderingVertex Vertex2 { get; }
		public PdfRenderingVertex Vertex3 { get; }
		public PdfRenderingTriangle(PdfRenderingVertex vertex1, PdfRenderingVertex vertex2, PdfRenderingVertex vertex3) {
			Vertex1 = vertex1;
			Vertex2 = vertex2;
			Vertex3 = vertex3;
		}
	}
	public class PdfRenderingBezierCurve {
		public PointF StartPoint { get; }
		public PointF ControlPoint1 { get; }
		public PointF ControlPoint2 { get; }
		public PointF EndPoint { get; }
		public PdfRenderingBezierCurve(PointF startPoint, PointF controlPoint1, PointF controlPoint2, PointF endPoint) {
			StartPoint = startPoint;
			ControlPoint1 = controlPoint1;
			ControlPoint2 = controlPoint2;
			EndPoint = endPoint;
		}
	}
	public abstract class PdfRenderingPatch {
	}
	public class PdfRenderingCoonsPatch : PdfRenderingPatch {
		public PdfRenderingBezierCurve Left { get; }
		public PdfRenderingBezierCurve Top { get; }
		public PdfRenderingBezierCurve Right { get; }
		public PdfRenderingBezierCurve Bottom { get; }
		public Color[] Colors { get; }
		public PdfRenderingCoonsPatch(PdfRenderingBezierCurve left, PdfRenderingBezierCurve top, PdfRenderingBezierCurve right, PdfRenderingBezierCurve bottom, Color[] colors) {
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
			Colors = colors;
		}
	}
	public abstract class PdfShadingPainter {
		/// <summary>
		/// Draws the shading into a bitmapWidth x bitmapHeight area through the renderer.
		/// </summary>
		public static void DrawShading(int bitmapWidth, int bitmapHeight, PdfShading shading, PdfTransformationMatrix matrix, INativeRenderer renderer, bool fillBackground) {
			PdfShadingPainter painter = null;
			PdfGouraudShadedTriangleMesh triangleMesh = shading as PdfGouraudShadedTriangleMesh;
			if(triangleMesh != null)
				painter = new PdfGouraudShadedTriangleMeshPainter(triangleMesh, fillBackground, false, matrix, bitmapWidth, bitmapHeight);
			PdfCoonsPatchMesh patchMesh = shading as PdfCoonsPatchMesh;
			if(patchMesh != null)
				painter = new PdfCoonsPatchPainter(patchMesh, fillBackground, false, matrix, bitmapWidth, bitmapHeight);
			// Here a shading that is neither a Gouraud-shaded triangle mesh nor a Coons patch mesh
			// leaves painter null, so nothing is drawn and no exception is raised.
			if(painter != null)
				painter.Draw(renderer);
		}

		readonly PdfShading shading;
		readonly IShadingColorConverter colorConverter;
		readonly IShadingCoordsConverter coordsConverter;
		protected PdfShading Shading { get { return shading; } }
		protected IShadingColorConverter ColorConverter { get { return colorConverter; } }
		protected IShadingCoordsConverter CoordsConverter { get { return coordsConverter; } }
		protected PdfShadingPainter(PdfShading shading, int bitmapWidth, int bitmapHeight) {
			this.shading = shading;
			colorConverter = new PdfShadingColorConverter(this);
			coordsConverter = new PdfBitmapShadingCoordsConverter(shading, bitmapWidth, bitmapHeight);
		}
		/// <summary>
		/// Components 0..1: one is grey, three are RGB, four are CMYK.
		/// </summary>
		public Color ConvertColor(double[] colorComponents) {
			Func<double, int> toByte = c => Math.Max(0, Math.Min(255, (int)Math.Round(c * 255)));
			switch(colorComponents.Length) {
				case 1:
					return Color.FromArgb(toByte(colorComponents[0]), toByte(colorComponents[0]), toByte(colorComponents[0]));
				case 4:
					double k = colorComponents[3];
					return Color.FromArgb(toByte((1 - colorComponents[0]) * (1 - k)), toByte((1 - colorComponents[1]) * (1 - k)), toByte((1 - colorComponents[2]) * (1 - k)));
				default:
					return Color.FromArgb(toByte(colorComponents[0]), toByte(colorComponents[1]), toByte(colorComponents[2]));
			}
		}
		protected abstract void Draw(INativeRenderer renderer);
	}
	public abstract class PdfMeshShadingPainter : PdfShadingPainter {
		/// <summary>
		/// In this stub, shouldDrawBackground, shouldUseTransparentBackgroundColor and matrix are
		/// ignored. The fillBackground flag that DrawShading passes therefore has no effect, and
		/// only the shading and the bitmap size reach the converters that the base constructor
		/// makes.
		/// </summary>
		protected PdfMeshShadingPainter(PdfMeshShading shading, bool shouldDrawBackground, bool shouldUseTransparentBackgroundColor, PdfTransformationMatrix matrix,
				int bitmapWidth, int bitmapHeight) : base(shading, bitmapWidth, bitmapHeight) {
		}
		protected override void Draw(INativeRenderer renderer) {
			DrawMesh(renderer);
		}
		protected abstract void DrawMesh(INativeRenderer renderer);
	}
	public abstract class PdfPatchMeshPainter : PdfMeshShadingPainter {
		protected PdfPatchMeshPainter(PdfMeshShading shading, bool shouldDrawBackground, bool shouldUseTransparentBackgroundColor, PdfTransformationMatrix matrix,
				int bitmapWidth, int bitmapHeight) : base(shading, shouldDrawBackground, shouldUseTransparentBackgroundColor, matrix, bitmapWidth, bitmapHeight) {
		}
		protected abstract IList<PdfRenderingPatch> CreatePatches(PdfMeshShading shading);
		/// <summary>
		/// Plain stand-in: the patches are built but not rasterized.
		/// </summary>
		protected override void DrawMesh(INativeRenderer renderer) {
			CreatePatches((PdfMeshShading)Shading);
		}
	}
	public static class PdfRenderingUtils {
		/// <summary>
		/// Maps a crop-box-origin page point to the rotated page (page /Rotate plus rotationAngle, clockwise).
		/// </summary>
		public static PdfTransformationMatrix CreatePageTransformationMatrix(PdfPage page, int rotationAngle) {
			double width = page.CropBox.Width, height = page.CropBox.Height;
			switch((((page.Rotate + rotationAngle) % 360) + 360) % 360) {
				case 90:
					return new PdfTransformationMatrix(0, -1, 1, 0, 0, width);
				case 180:
					return new PdfTransformationMatrix(-1, 0, 0, -1, width, height);
				case 270:
					return new PdfTransformationMatrix(0, 1, -1, 0, height, 0);
				default:
					return new PdfTransformationMatrix();
			}
		}
	}
}
