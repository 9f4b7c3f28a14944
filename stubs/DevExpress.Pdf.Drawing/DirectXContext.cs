// Stand-in for DevExpress.Pdf.Drawing (outside code that can't be had): the Direct2D rendering context, its caches and
// the display-list objects DevExpress.Pdf.Drawing's Direct2D files build on. Direct2D exists only on Windows: creating the context asks the
// DevExpress.DirectX stand-in for a Direct2D factory, which throws PlatformNotSupportedException, so nothing below is
// reached on another system.
using System;
using System.Collections.Generic;
using DevExpress.DirectX;
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
	using DevExpress.Pdf.Drawing.DirectX;

	public class PdfDirectXRenderingContext : IDisposable {
		readonly D2D1Factory1 factory;
		public long ImageCacheSize { get; set; }
		public D2D1Factory1 D2D1Factory { get { return factory; } }
		public D2D1DeviceContext D2D1Context { get { throw Unavailable(); } }
		public PdfDirectXFontCache FontCache { get { throw Unavailable(); } }
		public PdfDirectXImageCache ImageCache { get { throw Unavailable(); } }
		/// <summary>
		/// In this stub, supportsCaching is ignored. imageCacheSizeInBytes is only kept in
		/// ImageCacheSize, because the caches that would use it throw
		/// PlatformNotSupportedException.
		/// </summary>
		public PdfDirectXRenderingContext(long imageCacheSizeInBytes, bool supportsCaching) {
			factory = D2D1Factory1.Create();
			ImageCacheSize = imageCacheSizeInBytes;
		}
		static Exception Unavailable() {
			return new PlatformNotSupportedException("Direct2D exists only on Windows.");
		}
		public void Render(PdfPageRenderingInfo renderingInfo, IPdfViewerController controller) { throw Unavailable(); }
		public void Reinitialize() { throw Unavailable(); }
		public void InvalidateFont(PdfFont font) { throw Unavailable(); }
		public void ClearCache() { throw Unavailable(); }
		public D2D1Geometry CreateGeometry(PdfRectangle rectangle) { throw Unavailable(); }
		public PdfDirectXGeometryWrapper CreateGeometry(IList<PdfGraphicsPath> paths, bool isStroke, bool nonZero) { throw Unavailable(); }
		public D2D1PathGeometry CreatePathGeometry() { throw Unavailable(); }
		public D2D1StrokeStyle CreateStrokeStyle() { throw Unavailable(); }
		public D2D1Geometry CreateTransformedGeometry(D2D1Geometry geometry, D2D_MATRIX_3X2_F transform) { throw Unavailable(); }
		public void Dispose() {
			if(factory != null)
				factory.Dispose();
		}
	}
}

namespace DevExpress.Pdf.Drawing.DirectX {
	public class PdfDirectXFontCache {
		public PdfDirectXFontCachingResult GetFontFace(PdfFont font) { throw new PlatformNotSupportedException("DirectWrite exists only on Windows."); }
	}
	public class PdfDirectXImageData : IDisposable {
		public D2D1Bitmap Data { get; }
		public PdfDirectXImageData(D2D1Bitmap data) {
			Data = data;
		}
		public void Dispose() {
			Data.Dispose();
		}
	}
	public class PdfDirectXImageCache {
		public PdfDirectXImageData GetImage(PdfImage image, PdfImageParameters parameters) { throw new PlatformNotSupportedException("Direct2D exists only on Windows."); }
		public D2D1BitmapTileList GetCroppedImage(PdfImage image, PdfImageParameters parameters, PdfRectangle unitSpaceBoundingBox) {
			throw new PlatformNotSupportedException("Direct2D exists only on Windows.");
		}
	}
	public class PdfDirectXPage {
	}
	public class PdfDirectXImageAtlasItem {
		public D2D1Bitmap AtlasBitmap { get; }
		public D2D_RECT_F SourceRect { get; }
		public PdfDirectXImageAtlasItem(D2D1Bitmap atlasBitmap, D2D_RECT_F sourceRect) {
			AtlasBitmap = atlasBitmap;
			SourceRect = sourceRect;
		}
	}
	/// <summary>
	/// Small page images packed into one bitmap. Plain stand-in: nothing is packed, every lookup misses.
	/// </summary>
	public class PdfDirectXAtlasCache : IDisposable {
		public PdfDirectXAtlasCache(PdfDirectXPage page, PdfDirectXRenderingContext context) {
		}
		public PdfDirectXImageAtlasItem GetAtlasItem(PdfImage image, bool interpolate) {
			return null;
		}
		public void Dispose() {
		}
	}
	public interface IPdfDirectXObject {
		void Render(PdfDirectXRenderingDeviceContext deviceContext);
	}
	public interface IPdfDirectXGraphicsObjectClip {
		void ApplyClip(D2D1DeviceContext deviceContext, PdfTransformationMatrix deviceTransform, bool initializeFromBackground);
		void ResetClip(D2D1DeviceContext deviceContext);
	}
	public interface IPdfDirectXBrush {
		void Fill(PdfDirectXRenderingDeviceContext deviceContext, PdfTransformationMatrix transform, D2D_RECT_F rect);
		void Stroke(PdfDirectXRenderingDeviceContext deviceContext, PdfDirectXGeometryInfo geometry, PdfDirectXStrokeInfoBase strokeInfo);
		void Stroke(PdfDirectXRenderingDeviceContext deviceContext, PdfLineSegment lineSegment, PdfTransformationMatrix transform, PdfDirectXStrokeInfo strokeInfo);
	}
	public class PdfDirectXSolidColorBrush : IPdfDirectXBrush {
		public D2D1_COLOR_F Color { get; }
		public PdfDirectXSolidColorBrush(D2D1_COLOR_F color) {
			Color = color;
		}
		public void Fill(PdfDirectXRenderingDeviceContext deviceContext, PdfTransformationMatrix transform, D2D_RECT_F rect) {
			deviceContext.FillRectangle(rect, transform, Color);
		}
		public void Stroke(PdfDirectXRenderingDeviceContext deviceContext, PdfDirectXGeometryInfo geometry, PdfDirectXStrokeInfoBase strokeInfo) {
			deviceContext.StrokeGeometry(geometry, Color, strokeInfo);
		}
		public void Stroke(PdfDirectXRenderingDeviceContext deviceContext, PdfLineSegment lineSegment, PdfTransformationMatrix transform, PdfDirectXStrokeInfo strokeInfo) {
			deviceContext.StrokeLine(lineSegment, transform, Color, strokeInfo);
		}
	}
	public abstract class PdfDirectXStrokeInfoBase : IDisposable {
		public float LineWidth { get; protected set; }
		public bool IsHairline { get { return LineWidth <= 1; } }
		public float HairlineWidth { get { return 1; } }
		public abstract void PerformActionWithStrokeStyle(D2D1Factory1 factory, Action<D2D1StrokeStyle> action);
		public abstract void PerformActionWithHairlineStrokeStyle(D2D1Factory1 factory, PdfTransformationMatrix transform, Action<D2D1StrokeStyle> action);
		public virtual void Dispose() {
		}
	}
	public class PdfDirectXStrokeInfo : PdfDirectXStrokeInfoBase {
		public D2D1StrokeStyle StrokeStyle { get; }
		public PdfDirectXStrokeInfo(float lineWidth, D2D1StrokeStyle strokeStyle) {
			LineWidth = lineWidth;
			StrokeStyle = strokeStyle;
		}
		public override void PerformActionWithStrokeStyle(D2D1Factory1 factory, Action<D2D1StrokeStyle> action) {
			action(StrokeStyle);
		}
		/// <summary>
		/// In this stub, factory and transform are ignored: the action gets the same StrokeStyle as
		/// PerformActionWithStrokeStyle gives, so nothing is adjusted for the transform.
		/// </summary>
		public override void PerformActionWithHairlineStrokeStyle(D2D1Factory1 factory, PdfTransformationMatrix transform, Action<D2D1StrokeStyle> action) {
			action(StrokeStyle);
		}
		public override void Dispose() {
			if(StrokeStyle != null)
				StrokeStyle.Dispose();
		}
	}
	/// <summary>
	/// The graphics state an object was recorded with: its transform, bounds, clip and brush.
	/// </summary>
	public class PdfDirectXObjectStateAdapter {
		public PdfTransformationMatrix Transform { get; set; } = PdfTransformationMatrix.Identity;
		public PdfRectangle BoundingBox { get; set; }
		public IPdfDirectXGraphicsObjectClip Clip { get; set; }
		public IPdfDirectXBrush Brush { get; set; }
	}
	public abstract class PdfDirectXVisualObject : IPdfDirectXObject, IDisposable {
		readonly PdfDirectXObjectStateAdapter state;
		protected PdfTransformationMatrix Transform { get { return state.Transform; } }
		protected PdfRectangle BoundingBox { get { return state.BoundingBox; } }
		protected PdfDirectXVisualObject(PdfDirectXObjectStateAdapter state) {
			this.state = state;
		}
		public void Render(PdfDirectXRenderingDeviceContext deviceContext) {
			deviceContext.SetClip(state.Clip);
			RenderObjectBody(deviceContext);
		}
		protected abstract void RenderObjectBody(PdfDirectXRenderingDeviceContext deviceContext);
		public virtual void Dispose() {
		}
	}
	public abstract class PdfDirectXShapeObject : PdfDirectXVisualObject {
		readonly PdfDirectXObjectStateAdapter state;
		protected PdfDirectXShapeObject(PdfDirectXObjectStateAdapter state) : base(state) {
			this.state = state;
		}
		protected IPdfDirectXBrush GetBrush(PdfDirectXRenderingDeviceContext deviceContext) {
			return state.Brush ?? deviceContext.DefaultNonStrokingBrush;
		}
	}
	/// <summary>
	/// Records page content as Direct2D display-list objects. Plain stand-in: the recorder was not shipped.
	/// </summary>
	public class PdfDirectXObjectListFactory {
		public void DrawComboBox(PdfTransformationMatrix matrix, PdfEditorSettings settings, IPdfViewerController controller, PdfRectangle annotationRect) {
		}
		public void DrawForm(PdfTransformationMatrix matrix, PdfForm form) {
		}
	}
	public class PdfDirectXType3FontCacheKey {
		readonly IList<IPdfDirectXObject> glyphCommands;
		readonly PdfTransformationMatrix matrix;
		readonly PdfDirectXSolidColorBrush brush;
		public PdfDirectXType3FontCacheKey(IList<IPdfDirectXObject> glyphCommands, PdfTransformationMatrix matrix, PdfDirectXSolidColorBrush brush) {
			this.glyphCommands = glyphCommands;
			this.matrix = matrix;
			this.brush = brush;
		}
		public override bool Equals(object obj) {
			PdfDirectXType3FontCacheKey key = obj as PdfDirectXType3FontCacheKey;
			return key != null && key.glyphCommands == glyphCommands && key.brush.Color.Equals(brush.Color) && key.matrix.A == matrix.A && key.matrix.B == matrix.B &&
				key.matrix.C == matrix.C && key.matrix.D == matrix.D;
		}
		public override int GetHashCode() {
			return glyphCommands.GetHashCode() ^ brush.Color.GetHashCode();
		}
	}
	public class PdfDirectXSoftMaskInfo {
		public bool IsLuminosity { get; }
		public IList<IPdfDirectXObject> MaskCommands { get; }
		public PdfDirectXSoftMaskInfo(bool isLuminosity, IList<IPdfDirectXObject> maskCommands) {
			IsLuminosity = isLuminosity;
			MaskCommands = maskCommands;
		}
	}
	public interface IPdfDirectXSoftMaskBuilder {
		PdfDirectXSoftMaskInfo CreateSoftMaskInfo(PdfDirectXSoftMaskInfoContainer container);
	}
	public class PdfTilingPatternInfo {
		public PdfRectangle BoundingBox { get; set; }
		public PdfTransformationMatrix PatternMatrix { get; set; }
		public double XStep { get; set; }
		public double YStep { get; set; }
		public IList<IPdfDirectXObject> PatternCommands { get; } = new List<IPdfDirectXObject>();
	}
	/// <summary>
	/// Turns device-space triangles into the vertex array of DevExpress.Pdf.Drawing's Gouraud shading effect and their bounds.
	/// </summary>
	public class PdfDirectXVertexesBuilder {
		readonly List<Vertex> vertices;
		float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
		public Vertex[] Vertices { get { return vertices.ToArray(); } }
		public D2D_RECT_F BoundingBox { get { return new D2D_RECT_F(left, top, right, bottom); } }
		public PdfDirectXVertexesBuilder(int triangleCount) {
			vertices = new List<Vertex>(triangleCount * 3);
		}
		public void AppendTriangle(PdfRenderingTriangle triangle) {
			foreach(PdfRenderingVertex vertex in new[] { triangle.Vertex1, triangle.Vertex2, triangle.Vertex3 }) {
				System.Drawing.PointF p = vertex.Point;
				System.Drawing.Color c = vertex.Color;
				vertices.Add(new Vertex(new FLOAT2(p.X, p.Y), new FLOAT4(c.R / 255f, c.G / 255f, c.B / 255f, c.A / 255f)));
				left = Math.Min(left, p.X); right = Math.Max(right, p.X);
				top = Math.Min(top, p.Y); bottom = Math.Max(bottom, p.Y);
			}
		}
	}
	/// <summary>
	/// Compiled HLSL shaders of the drawing assembly's resources. Shaders are compiled by d3dcompiler, which exists only on Windows.
	/// </summary>
	public static class PdfDirectXShaderCache {
		public static byte[] GetCompliedShader(string resourceName, string shaderTarget) {
			throw new PlatformNotSupportedException("Direct3D shader compilation exists only on Windows.");
		}
	}
	public abstract class PdfDirectXGlyphRun {
		readonly PdfDirectXRenderingContext context;
		readonly PdfTransformationMatrix textTransform;
		public abstract DWRITE_GLYPH_RUN GlyphRun { get; }
		protected abstract DWriteFontFace FontFace { get; }
		public PdfTransformationMatrix TextTransform { get { return textTransform; } }
		/// <summary>
		/// The glyph outlines as a geometry, for printing. Needs DirectWrite, which exists only on Windows.
		/// </summary>
		public D2D1Geometry TextGeometry { get { throw new PlatformNotSupportedException("DirectWrite exists only on Windows."); } }
		protected PdfDirectXGlyphRun(PdfDirectXRenderingContext context, PdfTransformationMatrix textTransform) {
			this.context = context;
			this.textTransform = textTransform;
		}
	}
}

namespace DevExpress.Pdf.Drawing.DirectX.Extensions {
	using System.Drawing;

	/// <summary>
	/// Conversions between PDF geometry (y up) and Direct2D structures (y down, rectangles left-top-right-bottom).
	/// </summary>
	public static class PdfDirectXExtensions {
		public static D2D_RECT_F ToD2DRectF(this PdfRectangle rectangle) {
			return new D2D_RECT_F((float)rectangle.Left, (float)rectangle.Bottom, (float)rectangle.Right, (float)rectangle.Top);
		}
		/// <summary>
		/// Rounded outward to whole pixels.
		/// </summary>
		public static D2D_RECT_U ToD2DRectU(this PdfRectangle rectangle) {
			return new D2D_RECT_U((int)Math.Floor(rectangle.Left), (int)Math.Floor(rectangle.Bottom), (int)Math.Ceiling(rectangle.Right), (int)Math.Ceiling(rectangle.Top));
		}
		public static PdfRectangle ToPdfRectangle(this D2D_RECT_F rectangle) {
			return new PdfRectangle(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
		}
		public static D2D_MATRIX_3X2_F ToD2DMatrix(this PdfTransformationMatrix matrix) {
			return new D2D_MATRIX_3X2_F((float)matrix.A, (float)matrix.B, (float)matrix.C, (float)matrix.D, (float)matrix.E, (float)matrix.F);
		}
		public static PdfTransformationMatrix ToPdfTransformationMatrix(this D2D_MATRIX_3X2_F matrix) {
			return new PdfTransformationMatrix(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.Dx, matrix.Dy);
		}
		public static D2D_POINT_2F ToD2DPointF(this PointF point) {
			return new D2D_POINT_2F(point.X, point.Y);
		}
		public static D2D_POINT_2F ToD2DPointF(this PdfPoint point) {
			return new D2D_POINT_2F((float)point.X, (float)point.Y);
		}
		/// <summary>
		/// The rectangle's size times scale, rounded up.
		/// </summary>
		public static D2D_SIZE_U GetRoundedSize(this D2D_RECT_U rectangle, double scale) {
			return new D2D_SIZE_U((int)Math.Ceiling(rectangle.Width * scale), (int)Math.Ceiling(rectangle.Height * scale));
		}
	}
}
