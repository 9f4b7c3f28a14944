// Stand-in for namespace DevExpress.XtraSpreadsheet.Model.Serialization (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Model.Serialization {
	public enum DrawingEffectType {
		AlphaCeiling,
		AlphaFloor,
		GrayScale,
		Transform,
		Tint,
		SolidColorReplacement,
		SoftEdge,
		RelativeOffset,
		Reflection,
		PresetShadow,
	}
}
