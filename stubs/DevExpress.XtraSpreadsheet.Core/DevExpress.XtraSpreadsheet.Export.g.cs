// Stand-in for namespace DevExpress.XtraSpreadsheet.Export (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Export {
	public partial class Binary {
		public Binary() { }
		public partial class BinaryHyperlinkObject {
			public BinaryHyperlinkObject() { }
			public virtual dynamic FrameName { get; set; }
			public virtual bool HasFrameName { get; set; }
			public virtual bool HasLocationString { get; set; }
			public virtual dynamic Location { get; set; }
		}
	}
	public partial class DocumentExporterOptions : DevExpress.XtraSpreadsheet.Localization.IExporterOptions {
		public DocumentExporterOptions() { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Localization.IExporterOptions p0) { }
		public virtual void OnChanged(string p0, string p1, string p2) { }
		protected internal virtual void ResetCore() { }
		protected internal virtual DevExpress.Spreadsheet.DocumentFormat Format { get; set; }
	}
	public partial class DXHtmlControl {
		public DXHtmlControl() { }
		public virtual string CssClass { get; set; }
		public virtual dynamic Style { get; set; }
		public virtual string TagName { get; set; }
	}
	public partial class DXHtmlDivision : DevExpress.XtraSpreadsheet.Export.DXHtmlControl {
		public DXHtmlDivision() { }
		public static implicit operator DevExpress.XtraSpreadsheet.Export.DXWebControlBase(DevExpress.XtraSpreadsheet.Export.DXHtmlDivision p0) { return default; }
		public virtual dynamic Style { get; set; }
	}
	public partial class DXHtmlLiteralControl : DevExpress.XtraSpreadsheet.Export.DXWebControlBase {
		public DXHtmlLiteralControl() { }
	}
	public partial class DXHtmlTableCell {
		public DXHtmlTableCell() { }
		public virtual int RowSpan { get; set; }
	}
	public enum DXHtmlTextWriterStyle {
		BackgroundColor,
		VerticalAlign,
		WhiteSpace,
		TextAlign,
		Height,
		Width,
		Display,
		Color,
		Position,
		FontFamily,
		FontSize,
		FontWeight,
		FontStyle,
		TextDecoration,
		PaddingLeft,
		PaddingRight,
	}
	public partial class DXWebControlBase {
		public DXWebControlBase() { }
		public virtual dynamic Controls { get; set; }
	}
	public partial class ExportXlsStyleSheet {
		public ExportXlsStyleSheet() { }
		public virtual void AddImageToDrawingTable(DevExpress.Office.Utils.OfficeImage p0) { }
		public virtual void RegisterChartFonts(DevExpress.XtraSpreadsheet.Model.Chart p0) { }
		public virtual void RegisterRunFontInfo(object p0) { }
		public virtual void RegisterSheetDefinitions(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Export.SheetDefinitionWalkerXls p1) { }
		public virtual bool CannotExportActiveXControl { get; set; }
		public virtual dynamic HFPicturesCount { get; set; }
		public virtual System.Collections.Generic.Dictionary<DevExpress.Office.Utils.OfficeImage, DevExpress.Office.Utils.DrawingTableInfo> HFPicturesTable { get; set; }
		public virtual System.Collections.Generic.Dictionary<DevExpress.XtraSpreadsheet.Model.RunFontInfo, int> ModelShapeFontTable { get; set; }
		public virtual int ObjectsCount { get; set; }
		public virtual dynamic PatternBlipIndexes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
	}
	public partial class HtmlDocumentExporterOptions {
		public HtmlDocumentExporterOptions() { }
		public virtual DevExpress.XtraSpreadsheet.Export.Html.CssPropertiesExportType CssPropertiesExportType { get; set; }
		public virtual bool ExportComments { get; set; }
		public virtual bool ExportGridlines { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Export.Html.HtmlFontUnit FontUnit { get; set; }
	}
	public partial interface ICellAlignmentInfo {
		DevExpress.Export.Xl.XlHorizontalAlignment Horizontal { get; }
		byte Indent { get; }
		bool JustifyLastLine { get; }
		bool ShrinkToFit { get; }
		int TextRotation { get; }
		DevExpress.Export.Xl.XlVerticalAlignment Vertical { get; }
		bool WrapText { get; }
	}
	public partial interface IExporter<T1, T2> {
	}
	public partial interface IThemeOpenXmlExporter {
	}
	public partial class SeriesWithDataLabelsAndPoints {
		public SeriesWithDataLabelsAndPoints() { }
		public virtual dynamic DataLabels { get; set; }
	}
	public partial class SheetDefinitionWalkerXls {
		public SheetDefinitionWalkerXls() { }
		public virtual void Process(object p0) { }
		public virtual void Process(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { }
	}
	public partial class XlsChartExporter {
		public virtual System.IO.BinaryWriter StreamWriter { get; set; }
		public XlsChartExporter() { }
		public XlsChartExporter(System.IO.BinaryWriter p0, DevExpress.XtraSpreadsheet.Model.Chart p1, DevExpress.XtraSpreadsheet.Export.ExportXlsStyleSheet p2) { }
		protected virtual void WriteChartProtection() { }
		protected virtual void WriteChartSpaceProps() { }
		protected virtual void WriteContentCore() { }
		protected virtual void WriteHeaderFooter() { }
		public virtual void WriteHeaderFooterCore(object p0) { }
		protected virtual void WritePageAlignment() { }
		public virtual void WritePageAlignmentCore(DevExpress.XtraSpreadsheet.Model.ChartsheetPrintSetup p0) { }
		protected virtual void WritePageHeaderFooter() { }
		public virtual void WritePageHeaderFooterCore(object p0) { }
		protected virtual void WritePageMargins() { }
		public virtual void WritePageMarginsCore(object p0) { }
		protected virtual void WritePageSetup() { }
		public virtual void WritePageSetupCore(DevExpress.XtraSpreadsheet.Model.ChartsheetPrintSetup p0, object p1) { }
		protected virtual void WritePrintSize() { }
		public virtual void WritePrintSizeCore(object p0) { }
		protected virtual void WriteViewScale() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic XlsChartPrintSize { get; set; }
	}
	public partial class XlsCommandChartSpaceProperties {
		public XlsCommandChartSpaceProperties() { }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual bool AlwaysAutoPlotArea { get; set; }
		public virtual dynamic DispBlankAs { get; set; }
		public virtual bool ManualPlotArea { get; set; }
		public virtual bool ManualSeriesAllocation { get; set; }
		public virtual bool NotSizeWith { get; set; }
		public virtual dynamic PlotVisibleOnly { get; set; }
	}
	public partial class XlsCommandCodeName {
		public XlsCommandCodeName() { }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual string Name { get; set; }
	}
	public partial class XlsCommandContinue {
		public XlsCommandContinue() { }
	}
	public partial class XlsCommandObjectsProtected {
		public XlsCommandObjectsProtected() { }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class XlsCommandPasswordVerifier {
		public XlsCommandPasswordVerifier() { }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual short Value { get; set; }
	}
	public partial class XlsCommandProtected {
		public XlsCommandProtected() { }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual bool Value { get; set; }
	}
	public partial class XlsCommandSheetExtensions {
		public XlsCommandSheetExtensions() { }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual dynamic ColorIndex { get; set; }
	}
	public partial class XlsCommandSheetViewInformation {
		public XlsCommandSheetViewInformation() { }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual bool IsChartSheetCommand { get; set; }
		public virtual bool SheetTabIsSelected { get; set; }
	}
	public partial class XlsCommandSheetViewScale {
		public XlsCommandSheetViewScale() { }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual int Denominator { get; set; }
		public virtual int Numerator { get; set; }
	}
	public partial class XlsCondFmtExporter {
		public XlsCondFmtExporter() { }
	}
	public partial class XlsCondFmtGroupExporterBase {
		public XlsCondFmtGroupExporterBase() { }
		public XlsCondFmtGroupExporterBase(DevExpress.XtraSpreadsheet.Export.XlsCondFmtExporter p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Import.Xls.XlsCommandConditionalFormat CreateRootCommand() { return default; }
		protected virtual int GetRecordCount(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ConditionalFormatting> p0) { return default; }
		public virtual void WriteCF(object p0) { }
		public virtual void WriteCF12(object p0) { }
		public virtual void WriteCFEx(int p0, object p1, bool p2, int p3) { }
		protected virtual void WriteExtensionsCore(int p0, System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ConditionalFormatting> p1) { }
		public virtual void WriteFormattingGroupCore(object p0) { }
		protected virtual void WriteFormattingGroupCore(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ConditionalFormatting> p0) { }
		protected virtual void WriteFormattingRule(DevExpress.XtraSpreadsheet.Model.ConditionalFormatting p0) { }
		public virtual dynamic XlsCFExportHelper { get; set; }
	}
	public partial class XlsSubstreamExporter {
		public XlsSubstreamExporter() { }
		public static implicit operator DevExpress.XtraSpreadsheet.Export.XlsSubstreamExporter(DevExpress.XtraSpreadsheet.Export.Xls.XlsChartsheetExporter p0) { return default; }
		public virtual dynamic ExportStyleSheet { get; set; }
		public virtual dynamic StreamWriter { get; set; }
	}
}
