// Stand-in for namespace DevExpress.XtraPrinting (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraPrinting {
	public partial class Brick {
		public Brick() { }
	}
	public partial class GdiGraphicsModifier {
		public GdiGraphicsModifier() { }
		public virtual bool UseGdiPlusDrawString { get; set; }
	}
	public partial interface IBrickGraphics {
	}
	public partial interface IGraphics {
		void FillRectangle(System.Drawing.Brush p0, System.Drawing.RectangleF p1);
		DevExpress.XtraPrinting.Native.Measurer Measurer { get; }
		System.Drawing.GraphicsUnit PageUnit { get; }
		dynamic PrintingSystem { get; }
	}
	public partial interface IPdfGraphics {
	}
	public enum TextAlignment {
		TopLeft,
		BottomLeft,
		TopCenter,
		BottomCenter,
		TopRight,
		BottomRight,
		TopJustify,
		MiddleCenter,
		MiddleJustify,
		MiddleLeft,
		MiddleRight,
		BottomJustify,
	}
	public partial class TransformationBrick {
		public TransformationBrick() { }
		public virtual dynamic Bricks { get; set; }
		public virtual dynamic PrintingSystem { get; set; }
	}
	public partial class VisualBrick : DevExpress.XtraPrinting.Brick {
		public VisualBrick() { }
		public virtual bool NoClip { get; set; }
		public static dynamic Padding { get; set; }
		public static dynamic RightToLeftLayout { get; set; }
	}
}
