// Stand-in for DevExpress.DirectX (outside code that can't be had): the Direct2D/DirectWrite value types DevExpress.Pdf.Drawing builds.
// Plain data holders laid out as in the Windows SDK headers; they do no drawing themselves.
using System;
using System.Runtime.InteropServices;

namespace DevExpress.DirectX {
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D_POINT_2F {
		public static readonly D2D_POINT_2F Empty = new D2D_POINT_2F(0, 0);
		public float X;
		public float Y;
		public D2D_POINT_2F(float x, float y) { X = x; Y = y; }
	}
	/// <summary>
	/// The SDK declares the fields of D2D_POINT_2U, D2D_SIZE_U and D2D_RECT_U as UINT32. Int keeps
	/// the four-byte size but reads values above int.MaxValue as negative.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D_POINT_2U {
		public int X;
		public int Y;
		public D2D_POINT_2U(int x, int y) { X = x; Y = y; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D_SIZE_U {
		public int Width;
		public int Height;
		public D2D_SIZE_U(int width, int height) { Width = width; Height = height; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D_RECT_F {
		public static readonly D2D_RECT_F Infinite = new D2D_RECT_F(float.MinValue, float.MinValue, float.MaxValue, float.MaxValue);
		public float Left;
		public float Top;
		public float Right;
		public float Bottom;
		public D2D_RECT_F(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D_RECT_U {
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
		public int Width { get { return Right - Left; } }
		public int Height { get { return Bottom - Top; } }
		public D2D_RECT_U(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public static implicit operator D2D_RECT_F(D2D_RECT_U rect) { return new D2D_RECT_F(rect.Left, rect.Top, rect.Right, rect.Bottom); }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D1_RECT_L {
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
		public D2D1_RECT_L(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D_MATRIX_3X2_F {
		public static readonly D2D_MATRIX_3X2_F Identity = new D2D_MATRIX_3X2_F(1, 0, 0, 1, 0, 0);
		public float M11, M12, M21, M22, Dx, Dy;
		public D2D_MATRIX_3X2_F(float m11, float m12, float m21, float m22, float dx, float dy) { M11 = m11; M12 = m12; M21 = m21; M22 = m22; Dx = dx; Dy = dy; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D1_COLOR_F {
		public static readonly D2D1_COLOR_F TransparentWhite = new D2D1_COLOR_F(1, 1, 1, 0);
		public float R, G, B, A;
		public D2D1_COLOR_F(float r, float g, float b, float a) { R = r; G = g; B = b; A = a; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D1_ELLIPSE {
		public D2D_POINT_2F Point;
		public float RadiusX, RadiusY;
		public D2D1_ELLIPSE(D2D_POINT_2F point, float radiusX, float radiusY) { Point = point; RadiusX = radiusX; RadiusY = radiusY; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D1_BEZIER_SEGMENT {
		public D2D_POINT_2F Point1, Point2, Point3;
		public D2D1_BEZIER_SEGMENT(D2D_POINT_2F point1, D2D_POINT_2F point2, D2D_POINT_2F point3) { Point1 = point1; Point2 = point2; Point3 = point3; }
	}
	public struct D2D1_LAYER_PARAMETERS1 {
		public D2D_RECT_F ContentBounds;
		public D2D1Geometry GeometricMask;
		public D2D1_ANTIALIAS_MODE MaskAntialiasMode;
		public D2D_MATRIX_3X2_F MaskTransform;
		public float Opacity;
		public D2D1Brush OpacityBrush;
		public D2D1_LAYER_OPTIONS1 LayerOptions;
		public D2D1_LAYER_PARAMETERS1(D2D_RECT_F contentBounds, D2D1Geometry geometricMask, D2D1_ANTIALIAS_MODE maskAntialiasMode, D2D_MATRIX_3X2_F maskTransform,
			float opacity, D2D1Brush opacityBrush, D2D1_LAYER_OPTIONS1 layerOptions) {
			ContentBounds = contentBounds; GeometricMask = geometricMask; MaskAntialiasMode = maskAntialiasMode; MaskTransform = maskTransform;
			Opacity = opacity; OpacityBrush = opacityBrush; LayerOptions = layerOptions;
		}
	}
	public struct D2D1_BRUSH_PROPERTIES {
		public static readonly D2D1_BRUSH_PROPERTIES Default = new D2D1_BRUSH_PROPERTIES(1, D2D_MATRIX_3X2_F.Identity);
		public float Opacity;
		public D2D_MATRIX_3X2_F Transform;
		public D2D1_BRUSH_PROPERTIES(float opacity, D2D_MATRIX_3X2_F transform) { Opacity = opacity; Transform = transform; }
	}
	public struct D2D1_IMAGE_BRUSH_PROPERTIES {
		public D2D_RECT_F SourceRectangle;
		public D2D1_EXTEND_MODE ExtendModeX, ExtendModeY;
		public D2D1_INTERPOLATION_MODE InterpolationMode;
		public D2D1_IMAGE_BRUSH_PROPERTIES(D2D_RECT_F sourceRectangle, D2D1_EXTEND_MODE extendModeX, D2D1_EXTEND_MODE extendModeY, D2D1_INTERPOLATION_MODE interpolationMode) {
			SourceRectangle = sourceRectangle; ExtendModeX = extendModeX; ExtendModeY = extendModeY; InterpolationMode = interpolationMode;
		}
	}
	public struct D2D1_BITMAP_BRUSH_PROPERTIES1 {
		public D2D1_EXTEND_MODE ExtendModeX, ExtendModeY;
		public D2D1_INTERPOLATION_MODE InterpolationMode;
		public D2D1_BITMAP_BRUSH_PROPERTIES1(D2D1_INTERPOLATION_MODE interpolationMode) { ExtendModeX = D2D1_EXTEND_MODE.Clamp; ExtendModeY = D2D1_EXTEND_MODE.Clamp; InterpolationMode = interpolationMode; }
	}
	public struct D2D1_PIXEL_FORMAT {
		public DXGI_FORMAT Format;
		public D2D1_ALPHA_MODE AlphaMode;
		public D2D1_PIXEL_FORMAT(DXGI_FORMAT format, D2D1_ALPHA_MODE alphaMode) { Format = format; AlphaMode = alphaMode; }
	}
	public struct D2D1_BITMAP_PROPERTIES1 {
		public static readonly D2D1_BITMAP_PROPERTIES1 Default = new D2D1_BITMAP_PROPERTIES1(new D2D1_PIXEL_FORMAT(DXGI_FORMAT.B8G8R8A8_UNORM, D2D1_ALPHA_MODE.Premultiplied), 96, 96, D2D1_BITMAP_OPTIONS.None, IntPtr.Zero);
		public D2D1_PIXEL_FORMAT PixelFormat;
		public float DpiX, DpiY;
		public D2D1_BITMAP_OPTIONS BitmapOptions;
		public IntPtr ColorContext;
		public D2D1_BITMAP_PROPERTIES1(D2D1_PIXEL_FORMAT pixelFormat, float dpiX, float dpiY, D2D1_BITMAP_OPTIONS bitmapOptions, IntPtr colorContext) {
			PixelFormat = pixelFormat; DpiX = dpiX; DpiY = dpiY; BitmapOptions = bitmapOptions; ColorContext = colorContext;
		}
	}
	public struct D2D1_GRADIENT_STOP {
		public float Position;
		public D2D1_COLOR_F Color;
		public D2D1_GRADIENT_STOP(float position, D2D1_COLOR_F color) { Position = position; Color = color; }
	}
	public struct D2D1_RADIAL_GRADIENT_BRUSH_PROPERTIES {
		public D2D_POINT_2F Center, GradientOriginOffset;
		public float RadiusX, RadiusY;
		public D2D1_RADIAL_GRADIENT_BRUSH_PROPERTIES(D2D_POINT_2F center, D2D_POINT_2F gradientOriginOffset, float radiusX, float radiusY) {
			Center = center; GradientOriginOffset = gradientOriginOffset; RadiusX = radiusX; RadiusY = radiusY;
		}
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D1_PROPERTY_BINDING {
		public IntPtr PropertyName, SetFunction, GetFunction;
		public D2D1_PROPERTY_BINDING(IntPtr propertyName, IntPtr setFunction, IntPtr getFunction) { PropertyName = propertyName; SetFunction = setFunction; GetFunction = getFunction; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D1_VERTEX_RANGE {
		public int StartVertex, VertexCount;
		public D2D1_VERTEX_RANGE(int startVertex, int vertexCount) { StartVertex = startVertex; VertexCount = vertexCount; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D1_VERTEX_BUFFER_PROPERTIES {
		public int InputCount;
		public D2D1_VERTEX_USAGE Usage;
		public IntPtr Data;
		public int ByteWidth;
		public D2D1_VERTEX_BUFFER_PROPERTIES(int inputCount, D2D1_VERTEX_USAGE usage, IntPtr data, int byteWidth) { InputCount = inputCount; Usage = usage; Data = data; ByteWidth = byteWidth; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D1_INPUT_ELEMENT_DESC {
		public IntPtr SemanticName;
		public int SemanticIndex;
		public DXGI_FORMAT Format;
		public int InputSlot;
		public int AlignedByteOffset;
		public D2D1_INPUT_ELEMENT_DESC(IntPtr semanticName, int semanticIndex, DXGI_FORMAT format, int inputSlot, int alignedByteOffset) {
			SemanticName = semanticName; SemanticIndex = semanticIndex; Format = format; InputSlot = inputSlot; AlignedByteOffset = alignedByteOffset;
		}
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct D2D1_CUSTOM_VERTEX_BUFFER_PROPERTIES {
		public IntPtr ShaderBufferWithInputSignature;
		public int ShaderBufferSize;
		public IntPtr InputElements;
		public int ElementCount;
		public int Stride;
		public D2D1_CUSTOM_VERTEX_BUFFER_PROPERTIES(IntPtr shaderBuffer, int shaderBufferSize, IntPtr inputElements, int elementCount, int stride) {
			ShaderBufferWithInputSignature = shaderBuffer; ShaderBufferSize = shaderBufferSize; InputElements = inputElements; ElementCount = elementCount; Stride = stride;
		}
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct FLOAT2 {
		public float X, Y;
		public FLOAT2(float x, float y) { X = x; Y = y; }
	}
	[StructLayout(LayoutKind.Sequential)]
	public struct FLOAT4 {
		public float X, Y, Z, W;
		public FLOAT4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
	}
	/// <summary>
	/// Keeps four fields of the dwrite.h struct, which also has glyphCount, glyphOffsets,
	/// isSideways and bidiLevel. It holds managed references and has no StructLayout, so it can't
	/// be passed to DirectWrite as the native struct.
	/// </summary>
	public struct DWRITE_GLYPH_RUN {
		public DWriteFontFace FontFace;
		public float FontEmSize;
		public short[] GlyphIndices;
		public float[] GlyphAdvances;
		public DWRITE_GLYPH_RUN(DWriteFontFace fontFace, float fontEmSize, short[] glyphIndices, float[] glyphAdvances) {
			FontFace = fontFace; FontEmSize = fontEmSize; GlyphIndices = glyphIndices; GlyphAdvances = glyphAdvances;
		}
	}
	/// <summary>
	/// Keeps three of the ten dwrite.h fields. The SDK declares these three as UINT16, so a value
	/// above 32767 reads as negative in these short fields.
	/// </summary>
	public struct DWRITE_FONT_METRICS {
		public short DesignUnitsPerEm;
		public short Ascent, Descent;
	}
	/// <summary>
	/// Keeps three of the seven dwrite.h fields; topSideBearing, advanceHeight, bottomSideBearing
	/// and verticalOriginY are left out, and advanceWidth, UINT32 in the SDK, is an int here.
	/// </summary>
	public struct DWRITE_GLYPH_METRICS {
		public int LeftSideBearing;
		public int AdvanceWidth;
		public int RightSideBearing;
	}
}
