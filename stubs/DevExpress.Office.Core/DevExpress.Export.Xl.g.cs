// Stand-in for namespace DevExpress.Export.Xl (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Export.Xl {
	public enum XlBorderLineStyle {
		Thin,
		None,
		Double,
		Hair,
		Thick,
		Medium,
		Dotted,
		Dashed,
		DashDot,
		DashDotDot,
		MediumDashDot,
		MediumDashDotDot,
		MediumDashed,
		SlantDashDot,
		DoubleLine_5Points,
		Mixed,
	}
	public enum XlFontSchemeStyles {
		None,
		Minor,
	}
	public partial class XlFormattingInfo {
		public XlFormattingInfo() { }
	}
	public enum XlHorizontalAlignment {
		General,
		Center,
		Justify,
		Distributed,
		Right,
		CenterContinuous,
		Left,
		Fill,
	}
	public enum XlPatternType {
		None,
		Solid,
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
		Context,
		LeftToRight,
		RightToLeft,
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
		Distributed,
		Justify,
		Center,
		Bottom,
		Top,
	}
}
