// Stand-in for DevExpress.DirectX (outside code that can't be had): the Direct2D/DirectWrite object wrappers DevExpress.Pdf.Drawing calls.
// Direct2D, DXGI and DirectWrite exist only on Windows. Nothing here can create a device, so every call that would
// reach Direct2D throws PlatformNotSupportedException; Dispose is always safe.
using System;

namespace DevExpress.DirectX {
	static class Direct2DUnavailable {
		internal static Exception Error() {
			return new PlatformNotSupportedException("Direct2D/DirectWrite exist only on Windows (DevExpress.DirectX stand-in).");
		}
	}
	public abstract class D2D1Resource : IDisposable {
		/// <summary>
		/// The empty Dispose has no native object to release, unlike a Direct2D wrapper, whose
		/// Dispose drops its COM reference. No class in this file overrides it, so disposing any of
		/// them does nothing.
		/// </summary>
		public virtual void Dispose() { }
	}
	public class D2D1Image : D2D1Resource { }
	public class D2D1Bitmap : D2D1Image {
		public D2D_SIZE_U GetPixelSize() { throw Direct2DUnavailable.Error(); }
		public void CopyFromRenderTarget(D2D_POINT_2U destPoint, D2D1DeviceContext renderTarget, D2D_RECT_U srcRect) { throw Direct2DUnavailable.Error(); }
	}
	public class D2D1Bitmap1 : D2D1Bitmap { }
	public class D2D1CommandList : D2D1Image {
		public void Close() { throw Direct2DUnavailable.Error(); }
	}
	public class D2D1GdiMetafile : D2D1Resource { }
	public class D2D1Brush : D2D1Resource { }
	public class D2D1RadialGradientBrush : D2D1Brush { }
	public class D2D1GradientStopCollection : D2D1Resource { }
	public class D2D1StrokeStyle : D2D1Resource { }
	public class D2D1VertexBuffer : D2D1Resource { }
	public class D2D1Effect : D2D1Resource {
		public void SetValue(int index, D2D1_PROPERTY_TYPE type, IntPtr data, int dataSize) { throw Direct2DUnavailable.Error(); }
		public void SetInput(int index, D2D1Image input, bool invalidate) { throw Direct2DUnavailable.Error(); }
		public D2D1Image GetOutput() { throw Direct2DUnavailable.Error(); }
	}
	public class D2D1Geometry : D2D1Resource {
		public float ComputeArea(D2D_MATRIX_3X2_F worldTransform, float flatteningTolerance) { throw Direct2DUnavailable.Error(); }
		public D2D_RECT_F GetBounds(D2D_MATRIX_3X2_F worldTransform) { throw Direct2DUnavailable.Error(); }
		public void Widen(float strokeWidth, D2D1StrokeStyle strokeStyle, D2D_MATRIX_3X2_F worldTransform, float flatteningTolerance, D2D1GeometrySink geometrySink) {
			throw Direct2DUnavailable.Error();
		}
		public void CombineWithGeometry(D2D1Geometry inputGeometry, D2D1_COMBINE_MODE combineMode, D2D_MATRIX_3X2_F inputGeometryTransform, float flatteningTolerance,
			D2D1GeometrySink geometrySink) {
			throw Direct2DUnavailable.Error();
		}
	}
	public class D2D1PathGeometry : D2D1Geometry {
		public D2D1GeometrySink Open() { throw Direct2DUnavailable.Error(); }
	}
	public class D2D1GeometrySink : D2D1Resource {
		public void BeginFigure(D2D_POINT_2F startPoint, D2D1_FIGURE_BEGIN figureBegin) { throw Direct2DUnavailable.Error(); }
		public void AddLine(D2D_POINT_2F point) { throw Direct2DUnavailable.Error(); }
		public void AddBezier(D2D1_BEZIER_SEGMENT bezier) { throw Direct2DUnavailable.Error(); }
		public void EndFigure(D2D1_FIGURE_END figureEnd) { throw Direct2DUnavailable.Error(); }
		public void Close() { throw Direct2DUnavailable.Error(); }
	}
	public class D2D1Factory1 : D2D1Resource {
		public delegate int EventFactoryDelegate(IntPtr effectImpl);
		/// <summary>
		/// The private constructor plus a Create that always throws means no D2D1Factory1 can ever
		/// be obtained, whereas the real Create returns a working factory. So none of the instance
		/// methods below can actually be reached.
		/// </summary>
		D2D1Factory1() { }
		public static D2D1Factory1 Create() { throw Direct2DUnavailable.Error(); }
		public D2D1PathGeometry CreatePathGeometry() { throw Direct2DUnavailable.Error(); }
		public D2D1Geometry CreateRectangleGeometry(D2D_RECT_F rectangle) { throw Direct2DUnavailable.Error(); }
		public D2D1Geometry CreateTransformedGeometry(D2D1Geometry sourceGeometry, D2D_MATRIX_3X2_F transform) { throw Direct2DUnavailable.Error(); }
		/// <summary>
		/// IsEffectRegistered throws instead of answering true or false. A caller that checks
		/// registration before RegisterEffectFromString therefore fails at the check itself.
		/// </summary>
		public bool IsEffectRegistered(Guid effectId) { throw Direct2DUnavailable.Error(); }
		public void RegisterEffectFromString(Guid classId, string propertyXml, D2D1_PROPERTY_BINDING[] bindings, EventFactoryDelegate effectFactory) {
			throw Direct2DUnavailable.Error();
		}
	}
	public class D2D1DeviceContext : D2D1Resource {
		/// <summary>
		/// With a private constructor and no factory method anywhere in this file, a
		/// D2D1DeviceContext can't be created at all. The drawing calls below only exist so that
		/// callers compile.
		/// </summary>
		D2D1DeviceContext() { }
		public void Clear(D2D1_COLOR_F color) { throw Direct2DUnavailable.Error(); }
		public D2D_MATRIX_3X2_F GetTransform() { throw Direct2DUnavailable.Error(); }
		public void SetTransform(D2D_MATRIX_3X2_F transform) { throw Direct2DUnavailable.Error(); }
		public void SetDpi(float dpiX, float dpiY) { throw Direct2DUnavailable.Error(); }
		public void SetAntialiasMode(D2D1_ANTIALIAS_MODE antialiasMode) { throw Direct2DUnavailable.Error(); }
		public void SetTextAntialiasMode(D2D1_TEXT_ANTIALIAS_MODE textAntialiasMode) { throw Direct2DUnavailable.Error(); }
		public void SetPrimitiveBlend(D2D1_PRIMITIVE_BLEND primitiveBlend) { throw Direct2DUnavailable.Error(); }
		public D2D1Image GetTarget() { throw Direct2DUnavailable.Error(); }
		public void SetTarget(D2D1Image image) { throw Direct2DUnavailable.Error(); }
		public void PushAxisAlignedClip(D2D_RECT_F clipRect, D2D1_ANTIALIAS_MODE antialiasMode) { throw Direct2DUnavailable.Error(); }
		public void PopAxisAlignedClip() { throw Direct2DUnavailable.Error(); }
		public void PushLayer(D2D1_LAYER_PARAMETERS1 layerParameters) { throw Direct2DUnavailable.Error(); }
		public void PopLayer() { throw Direct2DUnavailable.Error(); }
		public D2D1Bitmap1 CreateBitmap(D2D_SIZE_U size, IntPtr sourceData, int pitch, D2D1_BITMAP_PROPERTIES1 bitmapProperties) { throw Direct2DUnavailable.Error(); }
		public D2D1CommandList CreateCommandList() { throw Direct2DUnavailable.Error(); }
		public D2D1Effect CreateEffect(Guid effectId) { throw Direct2DUnavailable.Error(); }
		public D2D1Brush CreateSolidColorBrush(D2D1_COLOR_F color, D2D1_BRUSH_PROPERTIES brushProperties) { throw Direct2DUnavailable.Error(); }
		public D2D1Brush CreateLinearGradientBrush(D2D_POINT_2F startPoint, D2D_POINT_2F endPoint, D2D1_COLOR_F startColor, D2D1_COLOR_F endColor) { throw Direct2DUnavailable.Error(); }
		public D2D1Brush CreateImageBrush(D2D1Image image, D2D1_IMAGE_BRUSH_PROPERTIES imageBrushProperties, D2D1_BRUSH_PROPERTIES brushProperties) { throw Direct2DUnavailable.Error(); }
		public D2D1Brush CreateBitmapBrush(D2D1Bitmap bitmap, D2D1_BITMAP_BRUSH_PROPERTIES1 bitmapBrushProperties, D2D1_BRUSH_PROPERTIES brushProperties) { throw Direct2DUnavailable.Error(); }
		public D2D1GradientStopCollection CreateGradientStopCollection(D2D1_GRADIENT_STOP[] gradientStops, int gradientStopsCount, D2D1_GAMMA colorInterpolationGamma, D2D1_EXTEND_MODE extendMode) {
			throw Direct2DUnavailable.Error();
		}
		public D2D1RadialGradientBrush CreateRadialGradientBrush(D2D1_RADIAL_GRADIENT_BRUSH_PROPERTIES radialGradientBrushProperties, D2D1_BRUSH_PROPERTIES brushProperties,
			D2D1GradientStopCollection gradientStopCollection) {
			throw Direct2DUnavailable.Error();
		}
		public void DrawBitmap(D2D1Bitmap bitmap, D2D_RECT_F destinationRectangle, float opacity, D2D1_INTERPOLATION_MODE interpolationMode) { throw Direct2DUnavailable.Error(); }
		public void DrawBitmap(D2D1Bitmap bitmap, D2D_RECT_F destinationRectangle, float opacity, D2D1_INTERPOLATION_MODE interpolationMode, D2D_RECT_F sourceRectangle) {
			throw Direct2DUnavailable.Error();
		}
		public void DrawImage(D2D1Image image, D2D_POINT_2F targetOffset, D2D1_INTERPOLATION_MODE interpolationMode) { throw Direct2DUnavailable.Error(); }
		public void DrawImage(D2D1Image image, D2D_POINT_2F targetOffset, D2D_RECT_F imageRectangle, D2D1_INTERPOLATION_MODE interpolationMode) { throw Direct2DUnavailable.Error(); }
		public void DrawImage(D2D1Image image, D2D_POINT_2F targetOffset, D2D1_INTERPOLATION_MODE interpolationMode, D2D1_COMPOSITE_MODE compositeMode) { throw Direct2DUnavailable.Error(); }
		public void DrawImage(D2D1Image image, D2D_POINT_2F targetOffset, D2D_RECT_F imageRectangle, D2D1_INTERPOLATION_MODE interpolationMode, D2D1_COMPOSITE_MODE compositeMode) {
			throw Direct2DUnavailable.Error();
		}
		public void DrawEllipse(D2D1_ELLIPSE ellipse, D2D1Brush brush, float strokeWidth, D2D1StrokeStyle strokeStyle) { throw Direct2DUnavailable.Error(); }
		public void FillEllipse(D2D1_ELLIPSE ellipse, D2D1Brush brush) { throw Direct2DUnavailable.Error(); }
		public void DrawLine(D2D_POINT_2F point0, D2D_POINT_2F point1, D2D1Brush brush, float strokeWidth) { throw Direct2DUnavailable.Error(); }
		public void DrawLine(D2D_POINT_2F point0, D2D_POINT_2F point1, D2D1Brush brush, float strokeWidth, D2D1StrokeStyle strokeStyle) { throw Direct2DUnavailable.Error(); }
		public void DrawGeometry(D2D1Geometry geometry, D2D1Brush brush, float strokeWidth, D2D1StrokeStyle strokeStyle) { throw Direct2DUnavailable.Error(); }
		public void FillGeometry(D2D1Geometry geometry, D2D1Brush brush) { throw Direct2DUnavailable.Error(); }
		public void FillRectangle(D2D_RECT_F rect, D2D1Brush brush) { throw Direct2DUnavailable.Error(); }
		public void DrawGlyphRun(D2D_POINT_2F baselineOrigin, DWRITE_GLYPH_RUN glyphRun, D2D1Brush foregroundBrush, DWRITE_MEASURING_MODE measuringMode) { throw Direct2DUnavailable.Error(); }
	}
	public class D2D1EffectContext : D2D1Resource {
		D2D1EffectContext() { }
		public D2D1EffectContext Clone() { throw Direct2DUnavailable.Error(); }
		public bool IsShaderLoaded(Guid shaderId) { throw Direct2DUnavailable.Error(); }
		public void LoadPixelShader(IntPtr shaderId, IntPtr shaderBuffer, int shaderBufferCount) { throw Direct2DUnavailable.Error(); }
		public void LoadVertexShader(IntPtr resourceId, IntPtr shaderBuffer, int shaderBufferCount) { throw Direct2DUnavailable.Error(); }
		public void GetDpi(out float dpiX, out float dpiY) { throw Direct2DUnavailable.Error(); }
		public D2D1VertexBuffer CreateVertexBuffer(ref D2D1_VERTEX_BUFFER_PROPERTIES vertexBufferProperties, IntPtr resourceId,
			ref D2D1_CUSTOM_VERTEX_BUFFER_PROPERTIES customVertexBufferProperties) {
			throw Direct2DUnavailable.Error();
		}
	}
	public class D2D1TransformGraph : D2D1Resource {
		D2D1TransformGraph() { }
		public void SetSingleTransformNode(ID2D1DrawTransform node) { throw Direct2DUnavailable.Error(); }
	}
	public class D2D1DrawInfo : D2D1Resource {
		D2D1DrawInfo() { }
		public D2D1DrawInfo Clone() { throw Direct2DUnavailable.Error(); }
		public void SetVertexProcessing(D2D1VertexBuffer vertexBuffer, D2D1_VERTEX_OPTIONS vertexOptions, IntPtr blendDescription, ref D2D1_VERTEX_RANGE vertexRange, IntPtr vertexShader) {
			throw Direct2DUnavailable.Error();
		}
		public void SetPixelShader(IntPtr shaderId, D2D1_PIXEL_OPTIONS pixelOptions) { throw Direct2DUnavailable.Error(); }
		public void SetVertexShaderConstantBuffer(IntPtr buffer, int bufferCount) { throw Direct2DUnavailable.Error(); }
	}
	public class DWriteFontFace : D2D1Resource {
		DWriteFontFace() { }
		public void GetGlyphIndices(int[] codePoints, int codePointCount, IntPtr glyphIndices) { throw Direct2DUnavailable.Error(); }
		public DWRITE_FONT_METRICS GetMetrics() { throw Direct2DUnavailable.Error(); }
		public DWRITE_GLYPH_METRICS[] GetDesignGlyphMetrics(short[] glyphIndices) { throw Direct2DUnavailable.Error(); }
	}
}
