/*
 * Implements INativeRenderer by turning GDI+-style drawing calls (System.Drawing colors, points,
 * paths, color blends) into Direct2D calls on the device context passed to the constructor. The
 * factory from the same constructor builds path geometries and registers the triangle effect. Each
 * brush, geometry, bitmap, command list and effect a method creates is disposed before that method
 * returns, so no per-call resource outlives its call. The only state shared between calls is the
 * device context's transform: RotateTransform and TranslateTransform read and replace it, and
 * PerformIsolatedOperation restores it after a nested action.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DevExpress.DirectX;
using DevExpress.Pdf.Native;
using DevExpress.Pdf.Drawing.DirectX.Extensions;
using SystemSmoothingMode = System.Drawing.Drawing2D.SmoothingMode;
using SystemInterpolationMode = System.Drawing.Drawing2D.InterpolationMode;
using System.Security;

namespace DevExpress.Pdf.Drawing.DirectX {
	public class DirectXNativeRenderer : INativeRenderer {
		readonly D2D1DeviceContext deviceContext;
		readonly D2D1Factory1 d2DFactory;
		/// <summary>
		/// Scales each 0–255 channel to Direct2D's 0–1 range, e.g. R = 128 becomes about 0.502.
		/// </summary>
		static D2D1_COLOR_F ToColorF(Color color) {
			return new D2D1_COLOR_F(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);
		}
		/// <summary>
		/// Read from the device context on every use, so transform changes build on whatever matrix
		/// was set last, including one set outside this class.
		/// </summary>
		PdfTransformationMatrix Transform { get { return deviceContext.GetTransform().ToPdfTransformationMatrix(); } }

		/// <summary>
		/// The getter always reports Default and the setter discards its value; this property and
		/// SmoothingMode have no effect on Direct2D output.
		/// </summary>
		public SystemInterpolationMode InterpolationMode {
			get { return SystemInterpolationMode.Default; }
			set { }
		}
		public SystemSmoothingMode SmoothingMode {
			get { return SystemSmoothingMode.Default; }
			set { }
		}

		public DirectXNativeRenderer(D2D1DeviceContext deviceContext, D2D1Factory1 d2DFactory) {
			this.d2DFactory = d2DFactory;
			this.deviceContext = deviceContext;
		}

		public void Clear(Color color) {
			deviceContext.Clear(ToColorF(color));
		}
		/// <summary>
		/// (x, y) is the top-left corner of the circle's bounding square, so the center is offset
		/// by the radius: x = 10, y = 20, diameter = 8 gives center (14, 24) and radius 4, stroked
		/// with width 1.
		/// </summary>
		public void DrawCircle(Color color, float x, float y, float diameter) {
			float radius = diameter / 2f;
			using(D2D1Brush brush = deviceContext.CreateSolidColorBrush(ToColorF(color), D2D1_BRUSH_PROPERTIES.Default))
				deviceContext.DrawEllipse(new D2D1_ELLIPSE(new D2D_POINT_2F(x + radius, y + radius), radius, radius), brush, 1, null);
		}
		public void DrawGradientLine(PointF startPoint, PointF endPoint, Color startColor, Color endColor) {
			D2D_POINT_2F dx2Start = startPoint.ToD2DPointF();
			D2D_POINT_2F dx2End = endPoint.ToD2DPointF();
			// The gradient axis is the line itself, so startColor sits exactly at the start point
			// and endColor at the end point.
			using(D2D1Brush brush = deviceContext.CreateLinearGradientBrush(dx2Start, dx2End, ToColorF(startColor), ToColorF(endColor)))
				deviceContext.DrawLine(dx2Start, dx2End, brush, 1);
		}
		/// <summary>
		/// The bitmap is drawn at its own pixel size with premultiplied alpha: a 100×50 image at
		/// offset (5, 7) fills the rectangle (5, 7)–(105, 57).
		/// </summary>
		public void DrawImage(byte[] bitmapData, int bitmapWidth, int bitmapHeight, int stride, Point offset) {
			PerformActionWithBitmap(bitmapData, bitmapWidth, bitmapHeight, true, bitmap =>
				deviceContext.DrawBitmap(bitmap, new D2D_RECT_F(offset.X, offset.Y, bitmapWidth + offset.X, bitmapHeight + offset.Y), 1, D2D1_INTERPOLATION_MODE.Linear));
		}
		/// <summary>
		/// The brush bitmap is one pixel row with its alpha ignored. Mirror extend mode reflects
		/// that row beyond its ends on both axes, and brushMatrix maps it into drawing space, so
		/// the stroke's color follows the row along the matrix's direction.
		/// </summary>
		public void DrawNonlinearGradientLine(byte[] brushBitmapData, int brushBitmapWidth, int stride, PdfTransformationMatrix brushMatrix, PointF startPoint, PointF endPoint, float gradientBrushPenWidth) {
			PerformActionWithBitmap(brushBitmapData, brushBitmapWidth, 1, false, bitmap => {
				D2D1_IMAGE_BRUSH_PROPERTIES brushProperties = new D2D1_IMAGE_BRUSH_PROPERTIES(new D2D_RECT_F(0, 0, brushBitmapWidth, 1),
						D2D1_EXTEND_MODE.Mirror, D2D1_EXTEND_MODE.Mirror, D2D1_INTERPOLATION_MODE.Linear);
				using(D2D1Brush brush = deviceContext.CreateImageBrush(bitmap, brushProperties, new D2D1_BRUSH_PROPERTIES(1, brushMatrix.ToD2DMatrix())))
					deviceContext.DrawLine(startPoint.ToD2DPointF(), endPoint.ToD2DPointF(), brush, gradientBrushPenWidth);
			});
		}
		/// <summary>
		/// Records the action's drawing into a command list by swapping the render target, then
		/// redraws that recording through a per-channel lookup built from the palette. The command
		/// list must be closed before it can serve as the effect input, and the original target
		/// must be restored first so the mapped image lands on it and not in the recording.
		/// </summary>
		public void DrawWithPalette(int bitmapWidth, int bitmapHeight, Color[] palette, Action<INativeRenderer> action) {
			using(D2D1CommandList commandList = deviceContext.CreateCommandList()) {
				using(D2D1Image target = deviceContext.GetTarget()) {
					deviceContext.SetTarget(commandList);
					// Passes this renderer, so nested calls draw into the command list while it is
					// the target.
					action(this);
					commandList.Close();
					deviceContext.SetTarget(target);
				}
				// Builds three tables, one per channel, where entry i holds palette[i]'s channel
				// scaled to 0–1; alpha gets no table.
				int length = palette.Length;
				float[] reds = new float[length];
				float[] greens = new float[length];
				float[] blues = new float[length];
				for(int i = 0; i < length; ++i) {
					Color paletteColor = palette[i];
					reds[i] = paletteColor.R / 255f;
					greens[i] = paletteColor.G / 255f;
					blues[i] = paletteColor.B / 255f;
				}
				using(D2D1Effect transferEffect = PdfDirectXEffectFactory.CreateTableTransferEffect(deviceContext, commandList, reds, greens, blues))
				using(D2D1Image colorMapTransferredCommand = transferEffect.GetOutput())
					deviceContext.DrawImage(colorMapTransferredCommand, D2D_POINT_2F.Empty, D2D1_INTERPOLATION_MODE.NearestNeighbor);
			}
		}
		/// <summary>
		/// Replays a GDI+ path into a Direct2D path geometry and fills it. Bezier points arrive in
		/// groups of three: the first two are buffered in secondaryPoints as control points and the
		/// third completes the segment, e.g. types Start, Bezier, Bezier, Bezier become
		/// BeginFigure(p0) then AddBezier(p1, p2, p3).
		/// </summary>
		public void FillPath(Color color, GraphicsPath graphicsPath) {
			PointF[] points = graphicsPath.PathPoints;
			byte[] types = graphicsPath.PathTypes;
			List<PointF> secondaryPoints = new List<PointF>();
			int length = points.Length;
			using(D2D1PathGeometry pathGeometry = d2DFactory.CreatePathGeometry()) {
				using(D2D1GeometrySink geometrySink = pathGeometry.Open()) {
					for(int i = 0; i < length; ++i) {
						PathPointType type = (PathPointType)types[i];
						// The mask strips flag bits such as CloseSubpath so the switch sees only
						// the point kind.
						switch(type & PathPointType.PathTypeMask) {
							case PathPointType.Start:
								geometrySink.BeginFigure(points[i].ToD2DPointF(), D2D1_FIGURE_BEGIN.Filled);
								break;
							case PathPointType.Line:
								geometrySink.AddLine(points[i].ToD2DPointF());
								break;
							case PathPointType.Bezier:
								if(secondaryPoints.Count == 2) {
									geometrySink.AddBezier(new D2D1_BEZIER_SEGMENT(secondaryPoints[0].ToD2DPointF(),
										secondaryPoints[1].ToD2DPointF(), points[i].ToD2DPointF()));
									secondaryPoints.Clear();
								} else
									secondaryPoints.Add(points[i]);
								break;
						}
						// Checked on the raw type after the point has been added, so the figure
						// closes only once its last segment is in.
						if((type & PathPointType.CloseSubpath) != 0)
							geometrySink.EndFigure(D2D1_FIGURE_END.Closed);
					}
					// The sink must be closed before the geometry can be filled.
					geometrySink.Close();
				}
				using(D2D1Brush brush = deviceContext.CreateSolidColorBrush(ToColorF(color), D2D1_BRUSH_PROPERTIES.Default))
					deviceContext.FillGeometry(pathGeometry, brush);
			}
		}
		/// <summary>
		/// Registers the Gouraud effect with the factory, turns the triangles into a vertex array,
		/// hands it to the effect as property 0 through a GCHandle pointer, and draws the effect
		/// output clipped to the vertices' bounding box with its top-left corner at that box's
		/// top-left.
		/// </summary>
		[SecuritySafeCritical]
		public void FillTriangles(PdfRenderingTriangle[] triangles) {
			PdfDirectXGouraudShadedTrianglesEffect.Register(d2DFactory);
			using(D2D1Effect triangleEffect = deviceContext.CreateEffect(PdfDirectXGouraudShadedTrianglesEffect.EffectId)) {
				PdfDirectXVertexesBuilder vertexesBuilder = new PdfDirectXVertexesBuilder(triangles.Length);
				foreach(PdfRenderingTriangle triangle in triangles)
					vertexesBuilder.AppendTriangle(triangle);
				GCHandle verticesGCHandle = GCHandle.Alloc(vertexesBuilder.Vertices);
				triangleEffect.SetValue(0, D2D1_PROPERTY_TYPE.Unknown, GCHandle.ToIntPtr(verticesGCHandle), 8);
				// The handle exists only for the duration of the SetValue call.
				verticesGCHandle.Free();
				D2D_RECT_F boundingBox = vertexesBuilder.BoundingBox;
				using(D2D1Image output = triangleEffect.GetOutput())
					deviceContext.DrawImage(output, new D2D_POINT_2F(boundingBox.Left, boundingBox.Top), boundingBox, D2D1_INTERPOLATION_MODE.Linear);
			}
		}
		public void FillRectangle(Color color, Rectangle rectangle) {
			using(D2D1Brush brush = deviceContext.CreateSolidColorBrush(ToColorF(color), D2D1_BRUSH_PROPERTIES.Default))
				deviceContext.FillRectangle(new D2D_RECT_F(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom), brush);
		}
		/// <summary>
		/// Only the transform is saved and restored; the finally block restores it even if the
		/// action throws.
		/// </summary>
		public void PerformIsolatedOperation(Action action) {
			D2D_MATRIX_3X2_F currentTransformation = deviceContext.GetTransform();
			try {
				action();
			}
			finally {
				deviceContext.SetTransform(currentTransformation);
			}
		}

		#region Transformation
		public void RotateTransform(float degree) {
			SetTransform(PdfTransformationMatrix.Rotate(Transform, degree));
		}
		public void TranslateTransform(float locationX, float locationY) {
			// Puts the translation matrix first in the product with the current matrix.
			SetTransform(PdfTransformationMatrix.Multiply(new PdfTransformationMatrix(1, 0, 0, 1, locationX, locationY), Transform));
		}
		void SetTransform(PdfTransformationMatrix matrix) {
			deviceContext.SetTransform(matrix.ToD2DMatrix());
		}
		#endregion

		/// <summary>
		/// Copies the pixel array into a 96-DPI, 32-bit BGRA Direct2D bitmap while the array is
		/// pinned, using a row pitch of width × 4 bytes. useAlpha chooses premultiplied alpha or
		/// ignored alpha. The bitmap is disposed as soon as drawAction returns, so the action must
		/// not keep it.
		/// </summary>
		void PerformActionWithBitmap(byte[] bitmapData, int bitmapWidth, int bitmapHeight, bool useAlpha, Action<D2D1Bitmap> drawAction) {
			D2D1_PIXEL_FORMAT pixelFormat = useAlpha ? new D2D1_PIXEL_FORMAT(DXGI_FORMAT.B8G8R8A8_UNORM, D2D1_ALPHA_MODE.Premultiplied) : new D2D1_PIXEL_FORMAT(DXGI_FORMAT.B8G8R8A8_UNORM, D2D1_ALPHA_MODE.Ignore);
			D2D1_BITMAP_PROPERTIES1 properties = new D2D1_BITMAP_PROPERTIES1(pixelFormat, 96, 96, D2D1_BITMAP_OPTIONS.None, IntPtr.Zero);
			D2D1Bitmap bitmap = null;
			PdfUnmanagedCodeHelpers.DoActionWithPinnedObject(bitmapData, dataPointer =>
				bitmap = deviceContext.CreateBitmap(new D2D_SIZE_U(bitmapWidth, bitmapHeight), dataPointer, bitmapWidth * 4, properties));
			using(bitmap)
				drawAction(bitmap);
		}
		/// <summary>
		/// Each blend position p becomes the stop offset 1 − p, and the order is reversed so
		/// offsets stay ascending. Colors [A, B] at positions [0, 1] become stops (0, B) and (1,
		/// A), so B sits at the center and A at the rim.
		/// </summary>
		public void DrawGradient(ColorBlend blend, PointF centerPoint, float radius) {
			Color[] colors = blend.Colors;
			float[] positions = blend.Positions;
			int colorsCount = colors.Length;
			D2D1_GRADIENT_STOP[] gradientStops = new D2D1_GRADIENT_STOP[colorsCount];
			for(int i = 0; i < colorsCount; ++i)
				gradientStops[colorsCount - 1 - i] = new D2D1_GRADIENT_STOP(1f - positions[i], ToColorF(colors[i]));
			using(D2D1GradientStopCollection gradientStopCollection = deviceContext.CreateGradientStopCollection(gradientStops, gradientStops.Length, D2D1_GAMMA.Linear, D2D1_EXTEND_MODE.Clamp)) {
				// A zero origin offset puts the gradient origin on the center, and equal radii
				// make it circular.
				D2D1_RADIAL_GRADIENT_BRUSH_PROPERTIES properties = new D2D1_RADIAL_GRADIENT_BRUSH_PROPERTIES(centerPoint.ToD2DPointF(), D2D_POINT_2F.Empty, radius, radius);
				using(D2D1RadialGradientBrush brush = deviceContext.CreateRadialGradientBrush(properties, D2D1_BRUSH_PROPERTIES.Default, gradientStopCollection))
					deviceContext.FillEllipse(new D2D1_ELLIPSE(centerPoint.ToD2DPointF(), radius, radius), brush);
			}
		}
	}
}
