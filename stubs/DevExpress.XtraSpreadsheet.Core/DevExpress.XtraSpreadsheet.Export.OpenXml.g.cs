// Stand-in for namespace DevExpress.XtraSpreadsheet.Export.OpenXml (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Export.OpenXml {
	public partial class OpenXmlExporter : DevExpress.XtraSpreadsheet.Export.IThemeOpenXmlExporter {
		public OpenXmlExporter() { }
		public OpenXmlExporter(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Export.OpenXmlDocumentExporterOptions p1) { }
		public virtual void AddDrawingRelationsPackageContent() { }
		public virtual void AddPackageContent(string p0, object p1) { }
		public virtual void AddPackageContent(string p0, DevExpress.Office.CompressedStream p1) { }
		public virtual void AddRelation(object p0, string p1, object p2) { }
		public virtual void AddRelation(DevExpress.XtraSpreadsheet.Model.OpenXmlRelationCollection p0, string p1, object p2) { }
		public virtual void BeginExport(System.IO.Stream p0) { }
		public virtual void CreateDrawingRelationPathTable() { }
		public virtual void CreateDrawingRelationsTable() { }
		public virtual void CreateExportedImages() { }
		public virtual void CreateExportedImageTable() { }
		public virtual void CreateExportedPictureHyperlinkTable() { }
		public virtual void CreateExternalImageTable() { }
		protected virtual DevExpress.Office.ThemesExporter CreateThemesExporter() { return default; }
		public virtual DevExpress.Office.CompressedStream CreateXmlContent(System.Action<System.Xml.XmlWriter> p0) { return default; }
		public virtual void EndExport() { }
		public virtual void Export(System.IO.Stream p0) { }
		public virtual void ExportConnectionShapeCore(DevExpress.XtraSpreadsheet.Model.ConnectionShape p0, string p1) { }
		public virtual dynamic ExportContentTypes() { return default; }
		public virtual void ExportGroupShapeCore(DevExpress.XtraSpreadsheet.Model.GroupShape p0, string p1) { }
		public virtual dynamic ExportPackageRelations() { return default; }
		public virtual void ExportPictureCore(DevExpress.XtraSpreadsheet.Model.Picture p0, string p1) { }
		public virtual void ExportPictureCore(DevExpress.XtraSpreadsheet.Model.Picture p0, object p1) { }
		public virtual void ExportShapeCore(DevExpress.XtraSpreadsheet.Model.ModelShape p0, string p1) { }
		protected internal virtual void ExportShapeProperties(DevExpress.Office.Drawing.ShapeProperties p0, string p1) { }
		public virtual dynamic ExportThemes() { return default; }
		public virtual void GenerateAxisContent(DevExpress.XtraSpreadsheet.Model.CategoryAxis p0) { }
		public virtual void GenerateAxisContent(DevExpress.XtraSpreadsheet.Model.ValueAxis p0) { }
		public virtual void GenerateAxisContent(DevExpress.XtraSpreadsheet.Model.DateAxis p0) { }
		public virtual void GenerateAxisContent(DevExpress.XtraSpreadsheet.Model.SeriesAxis p0) { }
		protected internal virtual void GeneratePackageRelationsContent(System.Xml.XmlWriter p0) { }
		public virtual void GenerateSeriesContent(DevExpress.XtraSpreadsheet.Model.AreaSeries p0) { }
		public virtual void GenerateSeriesContent(DevExpress.XtraSpreadsheet.Model.BarSeries p0) { }
		public virtual void GenerateSeriesContent(DevExpress.XtraSpreadsheet.Model.BubbleSeries p0) { }
		public virtual void GenerateSeriesContent(DevExpress.XtraSpreadsheet.Model.LineSeries p0) { }
		public virtual void GenerateSeriesContent(DevExpress.XtraSpreadsheet.Model.PieSeries p0) { }
		public virtual void GenerateSeriesContent(DevExpress.XtraSpreadsheet.Model.RadarSeries p0) { }
		public virtual void GenerateSeriesContent(DevExpress.XtraSpreadsheet.Model.ScatterSeries p0) { }
		public virtual void GenerateSeriesContent(DevExpress.XtraSpreadsheet.Model.SurfaceSeries p0) { }
		protected internal virtual void InitializeExport() { }
		protected internal virtual void PopulateOverriddenContentTypesTable() { }
		protected internal virtual void PopulateUsedContentTypesTable() { }
		public virtual bool ShouldExportEmbeddedControl(DevExpress.XtraSpreadsheet.Model.FormControlBase p0) { return default; }
		public virtual void WriteBoolValue(string p0, object p1) { }
		public virtual void WriteEndElement() { }
		public virtual void WriteIntValue(string p0, object p1) { }
		public virtual void WriteIntValue(string p0, int p1) { }
		public virtual void WriteStartElement(object p0, string p1, string p2) { }
		public virtual void WriteStartElement(string p0, string p1) { }
		public virtual void WriteStartElement(string p0, object p1) { }
		public virtual void WriteStartElement(object p0, string p1, object p2) { }
		public virtual void WriteString(string p0, string p1, string p2) { }
		public virtual void WriteStringAttr(string p0, object p1, object p2, object p3) { }
		public virtual void WriteStringAttr(object p0, string p1, object p2, object p3) { }
		public virtual void WriteStringValue(string p0, string p1) { }
		public static dynamic ActiveXPersistenceStyleTable { get; set; }
		public virtual dynamic Builder { get; set; }
		public static dynamic ChartDrawingPrefix { get; set; }
		public static dynamic CheckedStateTable { get; set; }
		public virtual dynamic CurrentRelations { get; set; }
		public static dynamic CustomCellInplaceEditorExpressionTypeTable { get; set; }
		public static dynamic CustomCellInplaceEditorTypeTable { get; set; }
		public virtual System.Xml.XmlWriter DocumentContentWriter { get; set; }
		public virtual dynamic DrawingContentType { get; set; }
		public virtual dynamic DrawingMLNamespace { get; set; }
		public virtual dynamic DrawingMLPrefix { get; set; }
		public virtual dynamic DrawingRelationPathTable { get; set; }
		public virtual dynamic DrawingRelationsTable { get; set; }
		public static dynamic DropStyleTable { get; set; }
		public static System.Collections.Generic.Dictionary<DevExpress.XtraSpreadsheet.Model.HeaderFooterType, string> HeaderFooterTypeTable { get; set; }
		public virtual dynamic LockedCanvasNamespace { get; set; }
		public virtual dynamic LockedCanvasPrefix { get; set; }
		public static string NamespaceXmlnsX14 { get; set; }
		public static dynamic ObjectTypeTable { get; set; }
		public static dynamic OlapSlicerCacheSortOrderTable { get; set; }
		public virtual dynamic OpenXmlDrawingExportHelper { get; set; }
		public virtual dynamic RelsContentType { get; set; }
		public virtual dynamic RelsDrawingNamespace { get; set; }
		public virtual dynamic RelsThemeNamespace { get; set; }
		protected virtual string RootImagePath { get; set; }
		public static dynamic SelectionTypeTable { get; set; }
		public static dynamic SlicerCacheCrossFilterTable { get; set; }
		public static dynamic SlicerCacheSortOrderTable { get; set; }
		public static dynamic SlicerStyleElementTypeTable { get; set; }
		public virtual dynamic ThemeContentType { get; set; }
		public static System.Collections.Generic.Dictionary<DevExpress.Office.Drawing.VmlExtensionHandlingBehavior, string> VmlExtensionHandlingBehaviorTable { get; set; }
		public static dynamic VmlTextHAlignTable { get; set; }
		public static dynamic VmlTextVAlignTable { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
		public virtual dynamic XmlContentType { get; set; }
	}
}
