// Stand-in for namespace DevExpress.Spreadsheet.Drawings (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Spreadsheet.Drawings {
	public partial class GradientStopInfo {
		public GradientStopInfo() { }
		public virtual System.Drawing.Color Color { get; set; }
		public virtual double Position { get; set; }
	}
	public enum LineJoinStyle {
		
	}
	public enum OutlineEndCapStyle {
		
	}
	public enum ShapeLineCompoundType {
		Single,
	}
	public enum ShapeLineDashing {
		Solid
	}
	public enum ShapeLineEndCapStyle {
		Flat,
	}
	public enum ShapeLineJoinStyle {
		Round,
		Miter,
	}
	public partial interface ShapeOutline {
	}
	public partial interface ShapePictureFill {
	}
	public partial interface ShapeRectangleOffset {
	}
	public enum TileAlignType {
		
	}
}
