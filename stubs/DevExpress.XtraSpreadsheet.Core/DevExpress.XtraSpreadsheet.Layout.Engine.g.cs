// Stand-in for namespace DevExpress.XtraSpreadsheet.Layout.Engine (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Layout.Engine {
	public partial class DocumentLayoutAnchor {
		public DocumentLayoutAnchor() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition CellPosition { get; set; }
		public virtual bool HorizontalFarAlign { get; set; }
		public virtual bool VerticalFarAlign { get; set; }
	}
	public delegate void DrawText(DevExpress.XtraPrinting.IGraphics gr, System.Drawing.RectangleF rect, System.Drawing.StringFormat sf, System.Drawing.Brush brush);
	public partial interface IGuidProvider {
	}
	public partial interface ILogService {
		void LogMessage(DevExpress.Office.Services.LogCategory p0, string p1);
	}
	public partial interface IScrollInfo {
	}
	public partial class LabelBrickExporter : DevExpress.XtraSpreadsheet.Layout.Engine.TextBrickExporter {
		public LabelBrickExporter() { }
		protected virtual void DrawBackground(DevExpress.XtraPrinting.IGraphics p0, System.Drawing.RectangleF p1) { }
		protected virtual void DrawText(DevExpress.XtraPrinting.IGraphics p0, System.Drawing.RectangleF p1, System.Drawing.StringFormat p2, System.Drawing.Brush p3) { }
		protected virtual System.Drawing.RectangleF GetClientRect(System.Drawing.RectangleF p0, DevExpress.XtraPrinting.IGraphics p1) { return default; }
		public virtual dynamic BrickPaint { get; set; }
	}
	public partial class PageGridCalculator {
		public PageGridCalculator() { }
		public PageGridCalculator(DevExpress.XtraSpreadsheet.Model.Worksheet p0, System.Drawing.Rectangle p1) { }
		public virtual dynamic InnerCalculator { get; set; }
		public virtual dynamic MaxDigitWidth { get; set; }
		public virtual dynamic MaxDigitWidthInPixels { get; set; }
	}
	public partial class RefreshAction {
		public RefreshAction() { }
		public static dynamic Selection { get; set; }
		public static dynamic Transforms { get; set; }
	}
	public partial class SpreadsheetLabelBrick : DevExpress.XtraSpreadsheet.Printing.TextBrick {
		public SpreadsheetLabelBrick() { }
		public virtual float Angle { get; set; }
		public virtual dynamic Font { get; set; }
		public virtual bool IsVerticalTextMode { get; set; }
		public virtual dynamic Text { get; set; }
		public virtual DevExpress.Office.Layout.DocumentLayoutUnitConverter unitConverter { get; set; }
	}
	public partial class TextBrickExporter : DevExpress.XtraSpreadsheet.Printing.VisualBrickExporter {
		public virtual DevExpress.XtraSpreadsheet.Printing.TextBrick TextBrick { get; set; }
		public TextBrickExporter() { }
		protected virtual void DrawBackground(DevExpress.XtraPrinting.IGraphics p0, System.Drawing.RectangleF p1) { }
		protected virtual void DrawText(DevExpress.XtraPrinting.IGraphics p0, System.Drawing.RectangleF p1, System.Drawing.StringFormat p2, System.Drawing.Brush p3) { }
	}
}
