// Stand-in for namespace DevExpress.XtraSpreadsheet.Drawing (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Drawing {
	public partial class BorderLineBrickBoundsHelper {
		public BorderLineBrickBoundsHelper() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PatternLineBrick<DevExpress.Export.Xl.XlBorderLineStyle> CreateBrick(object p0) { return default; }
		public virtual System.Drawing.Rectangle GetBorderBounds(DevExpress.Export.Xl.XlBorderLineStyle p0, int p1, int p2, int p3, int p4) { return default; }
		public virtual dynamic GetBrickLineBounds(int p0, int p1, float p2) { return default; }
		public static DevExpress.XtraSpreadsheet.Drawing.BorderLineBrickBoundsHelper Horizontal { get; set; }
		public static DevExpress.XtraSpreadsheet.Drawing.BorderLineBrickBoundsHelper Vertical { get; set; }
	}
	public partial class BorderSide {
		public BorderSide() { }
		public static DevExpress.XtraSpreadsheet.Drawing.BorderSide All { get; set; }
		public static DevExpress.XtraSpreadsheet.Drawing.BorderSide Bottom { get; set; }
		public static DevExpress.XtraSpreadsheet.Drawing.BorderSide Right { get; set; }
	}
	public partial class DefaultGridBorder {
		public DefaultGridBorder() { }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle CalculateActualBorderLineStyle() { return default; }
		public virtual System.Drawing.Color CalculateActualGridlineColor() { return default; }
	}
	public partial class DiagonalBorderLineBrick {
		public DiagonalBorderLineBrick() { }
		public virtual System.Drawing.Color BackColor { get; set; }
		public virtual System.Drawing.Color BorderColor { get; set; }
		public virtual System.Drawing.PointF From { get; set; }
		public virtual bool NoClip { get; set; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle PatternLineType { get; set; }
		public virtual float Thickness { get; set; }
		public virtual System.Drawing.PointF To { get; set; }
	}
	public enum DocumentLayoutUnit {
		Document,
	}
	public partial class EmptyPainter : DevExpress.Office.Drawing.Painter {
		public EmptyPainter() { }
	}
	public partial class GdiFontCache : DevExpress.Office.Layout.FontCache {
		public GdiFontCache() { }
		public GdiFontCache(DevExpress.Office.Layout.DocumentLayoutUnitConverter p0, bool p1, bool p2) { }
		protected virtual DevExpress.Office.Drawing.FontInfoMeasurer CreateFontInfoMeasurer(DevExpress.Office.Layout.DocumentLayoutUnitConverter p0) { return default; }
	}
	public partial class GdiFontCacheManager : DevExpress.Office.Layout.FontCacheManager {
		public GdiFontCacheManager() { }
		public GdiFontCacheManager(DevExpress.Office.Layout.DocumentLayoutUnitConverter p0, bool p1, bool p2) { }
		public virtual DevExpress.Office.Layout.FontCacheManager Clone(DevExpress.Office.Layout.DocumentLayoutUnitConverter p0, bool p1, bool p2) { return default; }
		public virtual DevExpress.Office.Layout.FontCache CreateFontCache() { return default; }
		public virtual bool AllowCjkCorrection { get; set; }
		public virtual DevExpress.Office.Layout.DocumentLayoutUnitConverter UnitConverter { get; set; }
		public virtual bool UseSystemFontQuality { get; set; }
	}
	public partial class GroupShapeFillRenderVisitor {
		public GroupShapeFillRenderVisitor() { }
		public GroupShapeFillRenderVisitor(object p0, System.Drawing.Color p1, object p2, System.Collections.Generic.List<System.Drawing.Drawing2D.GraphicsPath> p3, System.Drawing.Drawing2D.Matrix p4) { }
		public virtual System.Drawing.Brush Result { get; set; }
		public virtual float ScaleFactor { get; set; }
	}
	public partial class GroupShapeLayoutInfo : System.IDisposable, DevExpress.XtraSpreadsheet.Layout.IShapeLayoutInfo {
		public GroupShapeLayoutInfo() { }
		public GroupShapeLayoutInfo(System.Drawing.Drawing2D.Matrix p0) { }
		public virtual void AddShapeLayoutInfo(DevExpress.XtraSpreadsheet.Model.ShapeLayoutInfo p0) { }
		public virtual void AddShapeLayoutInfo(DevExpress.XtraSpreadsheet.Drawing.GroupShapeLayoutInfo p0) { }
		public virtual void Dispose() { }
		public virtual void Draw(System.Drawing.Graphics p0) { }
		public virtual System.Drawing.Rectangle GetBounds() { return default; }
		public virtual bool HitTest(System.Drawing.Point p0) { return default; }
		public virtual bool SelectionHitTest(System.Drawing.Point p0) { return default; }
		public virtual void SetSelectionMargin(int p0) { }
		public virtual void SetupHitTestPen(float p0) { }
		public virtual bool HasMetafile { get; set; }
		public virtual System.Drawing.Rectangle InitialBounds { get; set; }
		public virtual System.Collections.Generic.Dictionary<int, DevExpress.XtraSpreadsheet.Model.ShapeLayoutInfo> InnerDrawingsOrder { get; set; }
		public virtual float ScaleFactor { get; set; }
		public virtual dynamic ShapeTransform { get; set; }
		public virtual bool UseForGroupEffects { get; set; }
	}
	public partial interface IPatternLinePaintingSupport {
	}
	public partial class LazyGroupBrush {
		public LazyGroupBrush() { }
		public LazyGroupBrush(Initializer p0) { }
		public virtual void Dispose() { }
		public virtual System.Drawing.Brush Value { get; set; }
		public delegate System.Drawing.Brush Initializer();
	}
	public partial class PathInfo {
		public PathInfo() { }
		public PathInfo(System.Drawing.Drawing2D.GraphicsPath p0, object p1, bool p2) { }
	}
	public partial class PathInfoBase {
		public PathInfoBase() { }
		public PathInfoBase(System.Drawing.Drawing2D.GraphicsPath p0, object p1, bool p2) { }
		public virtual void Draw(System.Drawing.Graphics p0, DevExpress.XtraSpreadsheet.Model.PenInfo p1, System.Drawing.Drawing2D.Matrix p2) { }
		public virtual bool HitTest(System.Drawing.Point p0, System.Drawing.Pen p1, System.Drawing.Drawing2D.Matrix p2) { return default; }
		public virtual bool AllowHitTest { get; set; }
		public virtual dynamic GraphicsPath { get; set; }
	}
	public partial class PatternLinePainterParameters {
		public PatternLinePainterParameters() { }
		public virtual void Initialize(object p0) { }
	}
	public partial class PatternLinePainterParametersTable {
		public PatternLinePainterParametersTable() { }
	}
	public partial class PureGdiFontInfoMeasurer : DevExpress.Office.Drawing.FontInfoMeasurer {
		public PureGdiFontInfoMeasurer() { }
		public PureGdiFontInfoMeasurer(DevExpress.Office.Layout.DocumentLayoutUnitConverter p0, DevExpress.XtraSpreadsheet.Drawing.PureGdiFontCache p1) { }
	}
	public partial class ShapeEffectRenderingWalker {
		public ShapeEffectRenderingWalker() { }
		public ShapeEffectRenderingWalker(object p0, DevExpress.XtraSpreadsheet.Drawing.GroupShapeLayoutInfo p1) { }
		public virtual void ApplyEffects() { }
	}
	public partial class SpreadsheetPatternLinePainter {
		public SpreadsheetPatternLinePainter() { }
		public SpreadsheetPatternLinePainter(DevExpress.XtraSpreadsheet.Drawing.IPatternLinePaintingSupport p0, DevExpress.Office.Layout.DocumentLayoutUnitConverter p1) { }
		public virtual void DrawBorder(DevExpress.XtraSpreadsheet.Layout.BorderLine p0, System.Drawing.Color p1, int p2, int p3, int p4, int p5) { }
		protected virtual void DrawLine(System.Drawing.Pen p0, System.Drawing.RectangleF p1) { }
		protected virtual void InitializeParameters(DevExpress.XtraSpreadsheet.Drawing.PatternLinePainterParameters p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Drawing.PatternLinePainterParametersTable ParametersTable { get; set; }
		public virtual dynamic PixelGraphics { get; set; }
	}
	public partial class SpreadsheetVerticalPatternLinePainter : DevExpress.XtraSpreadsheet.Drawing.SpreadsheetPatternLinePainter {
		public SpreadsheetVerticalPatternLinePainter() { }
		public SpreadsheetVerticalPatternLinePainter(DevExpress.XtraSpreadsheet.Drawing.IPatternLinePaintingSupport p0, object p1) { }
	}
}
