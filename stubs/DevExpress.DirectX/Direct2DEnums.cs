// Stand-in for DevExpress.DirectX (outside code that can't be had): the Direct2D/DXGI/DirectWrite enums DevExpress.Pdf.Drawing names.
// Values follow the public Windows SDK headers (d2d1.h, d2d1_1.h, d2d1effects.h, dxgiformat.h, dwrite.h).
// DevExpress.Pdf.Drawing's files spell some members both ways (Aliased and D2D1_ANTIALIAS_MODE_ALIASED), so both names stand.
namespace DevExpress.DirectX {
	public enum D2D1_ANTIALIAS_MODE { PerPrimitive = 0, Aliased = 1, D2D1_ANTIALIAS_MODE_PER_PRIMITIVE = 0, D2D1_ANTIALIAS_MODE_ALIASED = 1 }
	public enum D2D1_LAYER_OPTIONS1 { None = 0, InitializeFromBackground = 1, IgnoreAlpha = 2, D2D1_LAYER_OPTIONS1_NONE = 0 }
	public enum D2D1_INTERPOLATION_MODE {
		NearestNeighbor = 0, Linear = 1, Cubic = 2, MultiSampleLinear = 3, Anisotropic = 4, HighQualityCubic = 5,
		D2D1_INTERPOLATION_MODE_NEAREST_NEIGHBOR = 0, D2D1_INTERPOLATION_MODE_LINEAR = 1, D2D1_INTERPOLATION_MODE_MULTI_SAMPLE_LINEAR = 3
	}
	public enum D2D1_EXTEND_MODE { Clamp = 0, Wrap = 1, Mirror = 2, D2D1_EXTEND_MODE_CLAMP = 0, D2D1_EXTEND_MODE_WRAP = 1, D2D1_EXTEND_MODE_MIRROR = 2 }
	public enum D2D1_COMPOSITE_MODE {
		SourceOver = 0, DestinationOver = 1, SourceIn = 2, DestinationIn = 3, SourceOut = 4, DestinationOut = 5, SourceAtop = 6,
		DestinationAtop = 7, Xor = 8, Plus = 9, SourceCopy = 10, BoundedSourceCopy = 11, MaskInvert = 12,
		D2D1_COMPOSITE_MODE_SOURCE_OVER = 0, D2D1_COMPOSITE_MODE_SOURCE_COPY = 10, D2D1_COMPOSITE_MODE_BOUNDED_SOURCE_COPY = 11
	}
	public enum D2D1_FIGURE_BEGIN { Filled = 0, Hollow = 1, D2D1_FIGURE_BEGIN_FILLED = 0, D2D1_FIGURE_BEGIN_HOLLOW = 1 }
	public enum D2D1_FIGURE_END { Open = 0, Closed = 1, D2D1_FIGURE_END_OPEN = 0, D2D1_FIGURE_END_CLOSED = 1 }
	public enum D2D1_COMBINE_MODE { Union = 0, Intersect = 1, Xor = 2, Exclude = 3 }
	public enum D2D1_PROPERTY_TYPE { Unknown = 0, String = 1, Bool = 2, UInt32 = 3, Int32 = 4, Float = 5, Vector2 = 6, Vector3 = 7, Vector4 = 8, Blob = 9, IUnknown = 10, Enum = 11, Array = 12, Clsid = 13, Matrix3x2 = 14, Matrix4x3 = 15, Matrix4x4 = 16, Matrix5x4 = 17, ColorContext = 18 }
	public enum D2D1_COLORMATRIX_PROP { ColorMatrix = 0, AlphaMode = 1, ClampOutput = 2 }
	public enum D2D1_BLEND_PROP { Mode = 0 }
	public enum D2D1_TABLETRANSFER_PROP { RedTable = 0, RedDisable = 1, GreenTable = 2, GreenDisable = 3, BlueTable = 4, BlueDisable = 5, AlphaTable = 6, AlphaDisable = 7, ClampOutput = 8 }
	public enum D2D1_BLEND_MODE {
		Multiply = 0, Screen = 1, Darken = 2, Lighten = 3, Dissolve = 4, ColorBurn = 5, LinearBurn = 6, DarkerColor = 7, LighterColor = 8,
		ColorDodge = 9, LinearDodge = 10, Overlay = 11, SoftLight = 12, HardLight = 13, VividLight = 14, LinearLight = 15, PinLight = 16,
		HardMix = 17, Difference = 18, Exclusion = 19, Hue = 20, Saturation = 21, Color = 22, Luminosity = 23, Subtract = 24, Division = 25
	}
	/// <summary>
	/// Only four formats are declared, each with its dxgiformat.h value. The SDK enum has many
	/// more, and casting any other number to this type yields an unnamed member.
	/// </summary>
	public enum DXGI_FORMAT { UNKNOWN = 0, R32G32B32A32_FLOAT = 2, R32G32_FLOAT = 16, B8G8R8A8_UNORM = 87 }
	public enum D2D1_ALPHA_MODE { Unknown = 0, Premultiplied = 1, Straight = 2, Ignore = 3 }
	public enum D2D1_BITMAP_OPTIONS { None = 0, Target = 1, CannotDraw = 2, CpuRead = 4, GdiCompatible = 8 }
	/// <summary>
	/// Linear carries value 1, which the SDK names D2D1_GAMMA_1_0.
	/// </summary>
	public enum D2D1_GAMMA { Gamma_2_2 = 0, Linear = 1 }
	public enum D2D1_TEXT_ANTIALIAS_MODE { D2D1_TEXT_ANTIALIAS_MODE_DEFAULT = 0, D2D1_TEXT_ANTIALIAS_MODE_CLEARTYPE = 1, D2D1_TEXT_ANTIALIAS_MODE_GRAYSCALE = 2, D2D1_TEXT_ANTIALIAS_MODE_ALIASED = 3 }
	public enum DWRITE_MEASURING_MODE { DWRITE_MEASURING_MODE_NATURAL = 0, DWRITE_MEASURING_MODE_GDI_CLASSIC = 1, DWRITE_MEASURING_MODE_GDI_NATURAL = 2 }
	public enum D2D1_PRIMITIVE_BLEND { SourceOver = 0, Copy = 1, Min = 2, Add = 3, Max = 4 }
	public enum D2D1_CHANGE_TYPE { None = 0, Properties = 1, Context = 2, Graph = 3 }
	public enum D2D1_VERTEX_OPTIONS { None = 0, DoNotClear = 1, UseDepthBuffer = 2, AssumeNoOverlap = 4 }
	public enum D2D1_PIXEL_OPTIONS { None = 0, TrivialSampling = 1 }
	public enum D2D1_VERTEX_USAGE { Static = 0, Dynamic = 1 }
}
