// Stand-in for namespace DevExpress.XtraSpreadsheet.Printing (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Printing {
	public partial class BrickExporterAttribute : System.Attribute {
		public BrickExporterAttribute() { }
		public BrickExporterAttribute(System.Type p0) { }
	}
	public partial interface IPrintingExporter {
		DevExpress.XtraSpreadsheet.Printing.PanelBrick CreateClipBrick(System.Drawing.Rectangle p0, bool p1);
		DevExpress.XtraSpreadsheet.Drawing.DiagonalBorderLineBrick CreateDiagonalBorderBrick(System.Drawing.RectangleF p0);
		DevExpress.Utils.GradientRectBrick CreateGradientRectBrick(DevExpress.XtraSpreadsheet.Model.IGradientFillInfo p0, System.Drawing.Rectangle p1);
		DevExpress.Office.Printing.OfficeImageBrick CreateOfficeImageBrick(System.Drawing.Rectangle p0);
		DevExpress.Office.Printing.OfficeImageBrick CreateOfficeImageBrick(System.Drawing.RectangleF p0, float p1);
		DevExpress.Office.Printing.OfficeRectBrick CreateOfficeRectBrick(System.Drawing.Rectangle p0);
		DevExpress.XtraSpreadsheet.Printing.PatternRectBrick CreatePatternRectBrick(DevExpress.Export.Xl.XlPatternType p0, System.Drawing.Color p1, System.Drawing.Color p2, System.Drawing.Rectangle p3);
		DevExpress.XtraSpreadsheet.Printing.SpreadsheetTextBrick CreateSpreadsheetTextBrick(System.Drawing.Rectangle p0);
		void DrawBrick(DevExpress.XtraSpreadsheet.Printing.PanelBrick p0);
		void DrawBrick(object p0);
		DevExpress.XtraPrinting.TransformationBrick DrawContainer(System.Drawing.Rectangle p0, bool p1);
		DevExpress.XtraPrinting.TransformationBrick DrawContainer(System.Drawing.RectangleF p0, bool p1);
		dynamic GetBrickFont(object p0, string p1, float p2);
		void InitializeVisualBrick(DevExpress.XtraSpreadsheet.Model.PatternLineBrick<DevExpress.Export.Xl.XlBorderLineStyle> p0, System.Drawing.Rectangle p1);
		void InitializeVisualBrick(DevExpress.XtraSpreadsheet.Printing.PanelBrick p0, System.Drawing.RectangleF p1);
		dynamic DefaultFontInfo { get; }
		DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; }
		dynamic LayoutUnitDocumentConverter { get; }
		System.Drawing.Color SkinBackColor { get; }
		System.Drawing.Color SkinForeColor { get; }
		System.Drawing.Color SkinGridlineColor { get; }
	}
	public partial interface IPrintingSystemContext {
		dynamic Measurer { get; }
	}
	public partial interface ITextFormatter {
	}
	public partial class PanelBrick : DevExpress.XtraPrinting.Brick {
		public PanelBrick() { }
		public virtual dynamic BackColor { get; set; }
		public virtual float BorderWidth { get; set; }
		public virtual dynamic Bricks { get; set; }
		public virtual bool NoClip { get; set; }
	}
	public partial class PrintingSystemBase {
		public PrintingSystemBase() { }
	}
	public partial class RotatedTextHelper : System.IDisposable {
		public RotatedTextHelper() { }
		public RotatedTextHelper(System.Drawing.Font p0, System.Drawing.StringFormat p1, string p2) { }
		public virtual void Dispose() { }
		public static double GetAngleInRadians(float p0) { return default; }
		public virtual System.Drawing.RectangleF GetBounds(System.Drawing.RectangleF p0, float p1, object p2, int p3, object p4, object p5) { return default; }
		public static System.Drawing.StringAlignment GetRotatedAlignment(object p0, float p1) { return default; }
		public virtual System.Drawing.StringFormat StringFormat { get; set; }
	}
	public partial class SpreadsheetTextBrick : DevExpress.XtraSpreadsheet.Printing.TextBrick {
		public SpreadsheetTextBrick() { }
		public virtual System.Drawing.Color BackColor { get; set; }
		public virtual System.Drawing.Color BorderColor { get; set; }
		public virtual int BorderWidth { get; set; }
		public virtual System.Drawing.Font Font { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.PaddingInfo Padding { get; set; }
		public virtual string Text { get; set; }
		public virtual DevExpress.Office.Layout.DocumentLayoutUnitConverter unitConverter { get; set; }
	}
	public partial class TextBrick : DevExpress.XtraPrinting.VisualBrick {
		public TextBrick() { }
		public virtual System.Drawing.Color BackColor { get; set; }
		public virtual dynamic Font { get; set; }
		public virtual bool NoClip { get; set; }
		public virtual System.Drawing.RectangleF Rect { get; set; }
		public virtual dynamic StringFormat { get; set; }
		public virtual string Text { get; set; }
	}
	public partial class VisualBrickExporter {
		public virtual DevExpress.XtraPrinting.VisualBrick Brick { get; set; }
		public VisualBrickExporter() { }
		protected virtual void DrawBackground(DevExpress.XtraPrinting.IGraphics p0, System.Drawing.RectangleF p1) { }
	}
	public partial class WordFormatter : System.IDisposable {
		public WordFormatter() { }
		public virtual void Dispose() { }
		public WordFormatter(float p0, float p1, System.Drawing.Font p2, System.Drawing.StringFormat p3, System.Drawing.GraphicsUnit p4) { }
		public WordFormatter(float p0, float p1, System.Drawing.Font p2, System.Drawing.StringFormat p3, System.Drawing.GraphicsUnit p4, DevExpress.XtraPrinting.Native.Measurer p5, int p6) { }
		public WordFormatter(float p0, float p1, System.Drawing.Font p2, System.Drawing.StringFormat p3, System.Drawing.GraphicsUnit p4, DevExpress.XtraPrinting.Native.Measurer p5, int p6, bool p7) { }
		public virtual bool FormatWords(System.Collections.Generic.List<DevExpress.XtraPrinting.Native.Word> p0, int p1) { return default; }
		protected virtual bool LinesOutOfHeight(int p0) { return default; }
		public virtual dynamic Lines { get; set; }
	}
}
