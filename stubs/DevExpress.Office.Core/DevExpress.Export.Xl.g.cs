// Stand-in for namespace DevExpress.Export.Xl (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Export.Xl {
	public enum XlBorderLineStyle {
		Double,
		Thin,
		None,
		Mixed,
		DoubleLine_5Points,
		Medium,
		Hair,
		Thick,
		Dotted,
		Dashed,
		DashDot,
		DashDotDot,
		MediumDashDot,
		MediumDashDotDot,
		MediumDashed,
		SlantDashDot,
	}
	public partial class XlFontSchemeStyles {
		public XlFontSchemeStyles() { }
		public static dynamic Minor { get; set; }
		public static dynamic None { get; set; }
	}
	public partial class XlFormattingInfo {
		public XlFormattingInfo() { }
	}
	public enum XlHorizontalAlignment {
		Right,
		Center,
		CenterContinuous,
		General,
		Justify,
		Distributed,
		Left,
		Fill,
	}
	public enum XlPatternType {
		Solid,
		None,
		MediumGray,
		DarkGray,
		LightGray,
		DarkHorizontal,
		DarkVertical,
		DarkDown,
		DarkUp,
		DarkGrid,
		DarkTrellis,
		LightHorizontal,
		LightVertical,
		LightDown,
		LightUp,
		LightGrid,
		LightTrellis,
		Gray125,
		Gray0625,
	}
	public enum XlReadingOrder {
		RightToLeft,
		Context,
		LeftToRight,
	}
	public enum XlScriptType {
		Baseline,
		Subscript,
		Superscript,
	}
	public enum XlUnderlineType {
		None,
		Single,
		Double,
		SingleAccounting,
		DoubleAccounting,
	}
	public enum XlVerticalAlignment {
		Center,
		Bottom,
		Distributed,
		Justify,
		Top,
	}
}
