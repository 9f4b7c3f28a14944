// Stand-in for namespace DevExpress.XtraSpreadsheet.Import (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Import {
	public partial class AlternateContentSupportedElementDestination : DevExpress.Office.Destination {
		public AlternateContentSupportedElementDestination() { }
		public AlternateContentSupportedElementDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0) { }
		public virtual bool CheckSupportedNamespaces(object p0) { return default; }
		protected virtual DevExpress.Office.ElementHandlerTable<DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter> ElementHandlerTable { get; set; }
		public virtual dynamic Importer { get; set; }
		public virtual bool IsAlternateContentProcessing { get; set; }
		protected virtual System.Collections.Generic.HashSet<string> SupportedNamespaces { get; set; }
	}
	public partial class ChartCacheCell {
		public ChartCacheCell() { }
		public virtual dynamic FormatString { get; set; }
	}
	public partial class ChartNumericPointDestination : DevExpress.Office.Destination {
		public ChartNumericPointDestination() { }
		public ChartNumericPointDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Import.NumberPoint p1) { }
	}
	public partial class ChartShapePropertiesDestination : DevExpress.Office.Destination {
		public ChartShapePropertiesDestination() { }
		public ChartShapePropertiesDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, object p1) { }
	}
	public partial class ChartsheetViewDestination : DevExpress.Office.Destination {
		public ChartsheetViewDestination() { }
		public ChartsheetViewDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.ChartsheetView p1) { }
	}
	public partial class ChartStringPointDestination : DevExpress.Office.Destination {
		public ChartStringPointDestination() { }
		public ChartStringPointDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Import.StringPoint p1) { }
	}
	public partial class ChartStringReferenceDestination : DevExpress.Office.Destination {
		public ChartStringReferenceDestination() { }
		public ChartStringReferenceDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Import.OpenXml.OpenXmlStringReference p1) { }
	}
	public partial class CodeNameHelper {
		public CodeNameHelper() { }
		public static string CleanUp(string p0) { return default; }
		public static bool IsValidCodeName(string p0) { return default; }
	}
	public partial class CommonDrawingObjectsDestination : DevExpress.Office.Destination {
		public virtual dynamic Importer { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.GroupShape GroupShape { get; set; }
		public CommonDrawingObjectsDestination() { }
		public CommonDrawingObjectsDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, object p1) { }
		public CommonDrawingObjectsDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.DrawingObject p1) { }
		public static void AddCommonHandlers(DevExpress.Office.ElementHandlerTable<DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter> p0) { }
		public virtual void ProcessElementClose(System.Xml.XmlReader p0) { }
		public virtual void ProcessElementOpen(System.Xml.XmlReader p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Model.AnchorType AnchorType { get; set; }
		public virtual dynamic CallsCount { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.DrawingObject DrawingObject { get; set; }
		protected virtual DevExpress.Office.ElementHandlerTable<DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter> ElementHandlerTable { get; set; }
	}
	public partial class CompositeOfficeDrawingPartBase : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public CompositeOfficeDrawingPartBase() { }
		public virtual void Write(DevExpress.XtraSpreadsheet.Import.Xls.XlsChunkWriter p0) { }
		public virtual void WriteHeader(System.IO.BinaryWriter p0) { }
		public virtual int HeaderInstanceInfo { get; set; }
		public virtual int HeaderTypeCode { get; set; }
		public virtual int HeaderVersion { get; set; }
		public virtual dynamic Items { get; set; }
		public virtual dynamic OfficeArtExceptions { get; set; }
		public virtual dynamic OfficeArtPropertiesHelper { get; set; }
	}
	public partial class DatastoreItemCustomXmlDestination : DevExpress.Office.Destination {
		public DatastoreItemCustomXmlDestination() { }
		public DatastoreItemCustomXmlDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0) { }
	}
	public partial class DataValidationDestination : DevExpress.Office.Destination {
		public DataValidationDestination() { }
		public DataValidationDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0) { }
	}
	public partial class DifferentialFormatDestination : DevExpress.Office.Destination {
		public DifferentialFormatDestination() { }
		public DifferentialFormatDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Import.IDifferentialFormatProcessor p1) { }
	}
	public enum DXUnitType {
		Cm, Mm, Inch, Pica, Pixel, Point
	}
	public partial class DXUnit {
		public DXUnit() { }
		public DXUnit(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.Import.DXUnitType Type { get; set; }
		public virtual float Value { get; set; }
	}
	public partial class ExternalDdeConnectionDestination : DevExpress.Office.Destination {
		public ExternalDdeConnectionDestination() { }
		public ExternalDdeConnectionDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.ExternalLink p1) { }
	}
	public partial class ExternalDdeLinkValue {
		public ExternalDdeLinkValue() { }
		public virtual string Value { get; set; }
	}
	public partial class ExternalWorkbookDestination : DevExpress.Office.Destination {
		public ExternalWorkbookDestination() { }
		public ExternalWorkbookDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, object p1) { }
	}
	public partial class FillDestination : DevExpress.Office.Destination {
		public FillDestination() { }
		public FillDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0) { }
	}
	public partial class FloatValueTagDestination : DevExpress.Office.Destination {
		public FloatValueTagDestination() { }
		public FloatValueTagDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, System.Func<float, bool> p1) { }
	}
	public partial interface IDifferentialFormatProcessor {
	}
	public partial class ImportPivotCacheInfo {
		public ImportPivotCacheInfo() { }
		public virtual dynamic PivotCacheId { get; set; }
		public virtual dynamic SlicerData { get; set; }
		public virtual dynamic SupportAddCalcMems { get; set; }
		public virtual dynamic SupportSubqueryCalcMem { get; set; }
		public virtual dynamic SupportSubqueryNonVisual { get; set; }
	}
	public partial interface IPictureLocks : DevExpress.Office.Drawing.IDrawingLocks {
		dynamic NoCrop { get; set; }
	}
	public partial interface ISupportsInvertSolidFillFormat {
		dynamic InvertSolidFillFormat { get; }
	}
	public partial interface IXlsCommand {
	}
	public partial class MailMergeCustomXmlDestination : DevExpress.Office.Destination {
		public MailMergeCustomXmlDestination() { }
		public MailMergeCustomXmlDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0) { }
	}
	public enum NewlineType {
		CrLf,
		Auto,
		AnyCrLf,
		Lf,
		LfCr,
		Cr,
		FormFeed,
		VerticalTab,
	}
	public partial class NonVisualGroupShapePropertiesDestination : DevExpress.Office.Destination {
		public NonVisualGroupShapePropertiesDestination() { }
		public NonVisualGroupShapePropertiesDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, object p1) { }
	}
	public partial class NumberFormatDestination {
		public NumberFormatDestination() { }
		public NumberFormatDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0) { }
		public virtual void ProcessElementClose(System.Xml.XmlReader p0) { }
		public virtual dynamic NumberFormatCode { get; set; }
	}
	public partial class NumberPoint {
		public NumberPoint() { }
		public NumberPoint(int p0, string p1, string p2) { }
		public virtual string FormatCode { get; set; }
	}
	public partial class OpenXmlDocumentImporterOptions : DevExpress.XtraSpreadsheet.Localization.IImporterOptions {
		public OpenXmlDocumentImporterOptions() { }
		protected internal virtual DevExpress.Spreadsheet.DocumentFormat Format { get; set; }
	}
	public partial class OpenXmlImporter {
		public OpenXmlImporter() { }
		public OpenXmlImporter(DevExpress.Office.IDocumentModel p0, DevExpress.XtraSpreadsheet.Import.OpenXmlDocumentImporterOptions p1) { }
		public virtual string CalculateRelationTargetCore(DevExpress.XtraSpreadsheet.Import.OpenXmlRelation p0, object p1, string p2) { return default; }
		public virtual void CreateDocumentRelationsStack() { }
		public virtual void CreateNewVmlDrawing() { }
		public virtual void CreatePackageFileStreams() { }
		public virtual void CreatePackageImages() { }
		public virtual int GetIntegerValue(System.Xml.XmlReader p0, string p1, int p2) { return default; }
		public virtual bool GetOnOffValue(System.Xml.XmlReader p0, string p1, bool p2) { return default; }
		public virtual System.Xml.XmlReader GetPackageFileXmlReader(string p0) { return default; }
		public virtual System.Xml.XmlReader GetPackageFileXmlReaderChain(string p0) { return default; }
		public virtual dynamic GetRelations(string p0) { return default; }
		public virtual dynamic GetWpEnumValue<TArg>(System.Xml.XmlReader p0, string p1, object p2, object p3, object p4) { return default; }
		public virtual dynamic GetWpEnumValue<TArg>(System.Xml.XmlReader p0, string p1, object p2, object p3) { return default; }
		public virtual dynamic GetWpEnumValue<TArg>(System.Xml.XmlReader p0, string p1, object p2, DevExpress.Office.Drawing.VmlExtensionHandlingBehavior p3, object p4) { return default; }
		public virtual DevExpress.Office.Drawing.VmlExtensionHandlingBehavior GetWpEnumValue(System.Xml.XmlReader p0, string p1, System.Collections.Generic.Dictionary<DevExpress.Office.Drawing.VmlExtensionHandlingBehavior, string> p2, DevExpress.Office.Drawing.VmlExtensionHandlingBehavior p3, object p4) { return default; }
		public virtual int GetWpSTIntegerValue(System.Xml.XmlReader p0, string p1) { return default; }
		public virtual bool HasChoiceNamespace(string p0) { return default; }
		public virtual void Import(System.IO.Stream p0) { }
		public virtual void ImportContent(System.Xml.XmlReader p0, DevExpress.Office.Destination p1) { }
		public virtual dynamic ImportRelations(string p0) { return default; }
		public virtual void ImportSlicerCacheRelations(string p0) { }
		public virtual void ImportSlicerRelations(string p0) { }
		public virtual void ImportThemeCore(System.Xml.XmlReader p0) { }
		public virtual byte[] LookupBinaryContentByRelationId(string p0) { return default; }
		public virtual string LookupRelationTargetById(object p0, string p1, object p2, string p3) { return default; }
		public virtual DevExpress.Office.Utils.OfficeImage LookupVmlImageByRelationId(object p0, string p1, object p2) { return default; }
		public virtual void OpenPackage(System.IO.Stream p0) { }
		public virtual string ReadAttribute(System.Xml.XmlReader p0, string p1, object p2) { return default; }
		public virtual string ReadAttribute(System.Xml.XmlReader p0, string p1) { return default; }
		public virtual string ReadAttribute(System.Xml.XmlReader p0, string p1, string p2) { return default; }
		public virtual bool ReadToRootElement(System.Xml.XmlReader p0, string p1, object p2) { return default; }
		public virtual void RegisterCurrentVmlDrawing() { }
		public virtual void ThrowInvalidFile() { }
		public virtual void ThrowInvalidFile(string p0) { }
		public virtual bool TryGetFormControlProperties(int p0, out DevExpress.XtraSpreadsheet.Model.FormControlProperties p1) { p1 = default; return default; }
		public virtual bool TryGetFormControlProperties(object p0, out DevExpress.XtraSpreadsheet.Model.FormControlProperties p1) { p1 = default; return default; }
		public virtual dynamic ActiveXFormControlRelations { get; set; }
		public virtual dynamic ActiveXNamespace { get; set; }
		public virtual dynamic ChartUserShapesRelations { get; set; }
		public virtual dynamic ChoiceNamespacesStack { get; set; }
		public virtual dynamic CommentAuthorIds { get; set; }
		public virtual dynamic CurrentDrawingObjectsContainer { get; set; }
		public virtual dynamic CurrentSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VmlDrawing CurrentVmlDrawing { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet CurrentWorksheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic DocumentRelations { get; set; }
		public virtual dynamic DocumentRelationsStack { get; set; }
		public virtual dynamic DocumentRootFolder { get; set; }
		public virtual dynamic DrawingMLNamespace { get; set; }
		public virtual dynamic FormControlProperties { get; set; }
		public virtual dynamic FormControlPropertiesRelations { get; set; }
		public virtual dynamic HeaderFooterVmlDrawingRelations { get; set; }
		public virtual dynamic InternalReader { get; set; }
		public virtual dynamic LegacyEmbeddedControlIds { get; set; }
		public virtual dynamic PackageFileStreams { get; set; }
		public virtual dynamic PackageImages { get; set; }
		public virtual dynamic PivotCacheIdsTable { get; set; }
		public virtual dynamic RelationsNamespace { get; set; }
		public virtual dynamic RelsControlNamespace { get; set; }
		public virtual dynamic RelsThemeNamespace { get; set; }
		public virtual dynamic SheetIdsTable { get; set; }
		public virtual System.Collections.Generic.Dictionary<string, DevExpress.XtraSpreadsheet.Model.SmartArtDiagram> SmartArtDataModelExtensionPaths { get; set; } = new System.Collections.Generic.Dictionary<string, DevExpress.XtraSpreadsheet.Model.SmartArtDiagram>();
		public virtual System.Collections.Generic.Dictionary<string, string> SmartArtDataModelExtensionRelations { get; set; } = new System.Collections.Generic.Dictionary<string, string>();
		public virtual dynamic SmartArtRelations { get; set; }
		public virtual dynamic TableIdsTable { get; set; }
		public virtual dynamic VmlDrawingNamespace { get; set; }
		public virtual dynamic VmlDrawingOfficeNamespace { get; set; }
		public virtual dynamic WorksheetVmlDrawingRelations { get; set; }
	}
	public partial class OpenXmlRelation {
		public OpenXmlRelation() { }
		public virtual dynamic Type { get; set; }
	}
	public partial class PageSetupDestinationBase {
		public PageSetupDestinationBase() { }
		public PageSetupDestinationBase(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.ChartsheetPrintSetup p1) { }
	}
	public partial class ParsedThingAreaErr {
		public ParsedThingAreaErr() { }
	}
	public partial class ParsedThingDataTable {
		public ParsedThingDataTable() { }
	}
	public partial class PivotCacheGroupDestination : DevExpress.Office.Destination {
		public PivotCacheGroupDestination() { }
		public PivotCacheGroupDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.PivotCacheGroup p1) { }
	}
	public partial class PivotCacheGroupingLevelDestination : DevExpress.Office.Destination {
		public PivotCacheGroupingLevelDestination() { }
		public PivotCacheGroupingLevelDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.PivotCacheGroupingLevel p1) { }
	}
	public partial class PivotCacheValueBaseCollectionDestination {
		public PivotCacheValueBaseCollectionDestination() { }
		public PivotCacheValueBaseCollectionDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0) { }
		public virtual void AddItem(DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue p0) { }
	}
	public partial class PivotTablePivotAreaDestination : DevExpress.Office.Destination {
		public PivotTablePivotAreaDestination() { }
		public PivotTablePivotAreaDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.PivotArea p1, object p2) { }
	}
	public partial class PivotTupleCacheSetDestination : DevExpress.Office.Destination {
		public PivotTupleCacheSetDestination() { }
		public PivotTupleCacheSetDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.PivotTupleCacheSet p1) { }
	}
	public partial class PivotTuplesDestination : DevExpress.Office.Destination {
		public PivotTuplesDestination() { }
		public PivotTuplesDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, object p1) { }
	}
	public partial class ShapePropertiesDestination : DevExpress.Office.Destination {
		public ShapePropertiesDestination() { }
		public ShapePropertiesDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.Office.Drawing.ShapeProperties p1) { }
	}
	public partial class SlicerStyleElementCollection {
		public SlicerStyleElementCollection() { }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.SlicerStyleElement p0) { }
		public virtual void ForEach(System.Action<DevExpress.XtraSpreadsheet.Model.SlicerStyleElement> p0) { }
		public virtual dynamic Count { get; set; }
	}
	public partial class SparklineDestination : DevExpress.Office.Destination {
		public SparklineDestination() { }
		public SparklineDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.SparklineCollection p1) { }
	}
	public partial class StringPoint {
		public StringPoint() { }
		public StringPoint(int p0, string p1) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class StringValueTagDestination : DevExpress.Office.Destination {
		public StringValueTagDestination() { }
		public StringValueTagDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, System.Func<string, bool> p1) { }
	}
	public partial class StyleSheetExtDestination : DevExpress.Office.Destination {
		public StyleSheetExtDestination() { }
		public StyleSheetExtDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0) { }
	}
	public partial class TextPropertiesDestination : DevExpress.Office.Destination {
		public TextPropertiesDestination() { }
		public TextPropertiesDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, object p1) { }
		public TextPropertiesDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.TextProperties p1) { }
	}
	public partial class VmlClientDataDestination : DevExpress.Office.Destination {
		public VmlClientDataDestination() { }
		public VmlClientDataDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.VmlClientData p1) { }
	}
	public partial class VmlDrawingShapeTypeDestination : DevExpress.Office.Destination {
		public VmlDrawingShapeTypeDestination() { }
		public VmlDrawingShapeTypeDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.VmlShapeTypeCollection p1) { }
	}
	public partial class VmlRectangleDestination : DevExpress.Office.Destination {
		public VmlRectangleDestination() { }
		public VmlRectangleDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.VmlShapeCollection p1, int p2) { }
	}
	public partial class VmlRoundRectangleDestination : DevExpress.Office.Destination {
		public VmlRoundRectangleDestination() { }
		public VmlRoundRectangleDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.VmlShapeCollection p1, int p2) { }
	}
	public partial class VmlShapeDestination : DevExpress.Office.Destination {
		public VmlShapeDestination() { }
		public VmlShapeDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.VmlShapeCollection p1, int p2) { }
	}
	public partial class XfrmDestination : DevExpress.Office.Destination {
		public XfrmDestination() { }
		public XfrmDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, object p1) { }
	}
	public partial class XlsCommandBase {
		public XlsCommandBase() { }
		protected virtual void ReadCore(DevExpress.XtraExport.Xls.XlsReader p0, DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p1) { }
		protected virtual void WriteCore(System.IO.BinaryWriter p0) { }
		public virtual int Size { get; set; }
	}
	public partial class XlsCommandRecordBase : DevExpress.XtraSpreadsheet.Import.IXlsCommand {
		public XlsCommandRecordBase() { }
		protected virtual void CheckPosition(DevExpress.XtraExport.Xls.XlsReader p0, DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p1, long p2, long p3) { }
		public virtual DevExpress.XtraSpreadsheet.Import.IXlsCommand GetInstance() { return default; }
		public virtual int GetMaxDataSize() { return default; }
		protected virtual short GetSize() { return default; }
		protected virtual void ReadCore(DevExpress.XtraExport.Xls.XlsReader p0, DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p1) { }
		protected virtual void WriteCore(System.IO.BinaryWriter p0) { }
		public virtual int Size { get; set; }
	}
	public partial class XlsCommandStream : System.IO.Stream, System.IDisposable {
		public XlsCommandStream() { }
		public XlsCommandStream(DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p0, DevExpress.XtraExport.Xls.XlsReader p1, short[] p2, object p3) { }
		public virtual void Dispose() { }
		public override void Flush() { }
		public override int Read(byte[] p0, int p1, int p2) { return default; }
		public override long Seek(long p0, System.IO.SeekOrigin p1) { return default; }
		public override void SetLength(long p0) { }
		public override void Write(byte[] p0, int p1, int p2) { }
		public override bool CanRead { get { return default; } }
		public override bool CanSeek { get { return default; } }
		public override bool CanWrite { get { return default; } }
		public override long Length { get { return default; } }
		public override long Position { get; set; }
	}
	public partial class XlsCommonLinkFormula {
		public XlsCommonLinkFormula() { }
		public virtual dynamic Formula { get; set; }
	}
	public partial class XlsContentBuilder {
		public XlsContentBuilder() { }
		public virtual void LogMessage(object p0, string p1) { }
		public virtual void ThrowInvalidFile(string p0) { }
		public virtual dynamic CommentObjects { get; set; }
		public virtual dynamic ContentType { get; set; }
		public virtual dynamic ControlStreamContent { get; set; }
		public virtual dynamic CoordinateSystems { get; set; }
		public virtual dynamic CurrentChartsheet { get; set; }
		public virtual dynamic CurrentDrawingObjectsContainer { get; set; }
		public virtual dynamic CurrentDrawingObjectsContainerStack { get; set; }
		public virtual dynamic CurrentSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic DrawingGroup { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtDrawingGroupContainer DrawingGroupHF { get; set; }
		public virtual DevExpress.Office.DrawingObjectsCollection DrawingObjects { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtDrawingObjectsContainer DrawingObjectsHF { get; set; }
		public virtual dynamic Options { get; set; }
		public virtual dynamic PrinterSettings { get; set; }
		public virtual dynamic RPNContext { get; set; }
	}
	public partial class XlsDrawingObjectsBuilderBase {
		public XlsDrawingObjectsBuilderBase() { }
		protected virtual DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtDrawingGroupContainer GetDrawingGroup(DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p0) { return default; }
		public virtual DevExpress.Office.Utils.OfficeImage GetImage(DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p0, DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtShapeContainer p1) { return default; }
		public virtual string GetImageUri(DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtShapeContainer p0) { return default; }
		public virtual void MergeDrawingGroupProperties(DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p0, DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtShapeContainer p1) { }
		public virtual dynamic ModelShapePathImportHelper { get; set; }
		public virtual dynamic OfficeArtPropertiesHelper { get; set; }
		public virtual dynamic UriBasedOfficeImageBase { get; set; }
		public virtual dynamic XlsListBehaviour { get; set; }
		public virtual dynamic XlsParsedThingConverter { get; set; }
	}
	public enum XlsDropDownStyle {
	}
	public partial class XlsFormatRun {
		public XlsFormatRun() { }
	}
	public partial class XlsObjCheckboxData {
		public XlsObjCheckboxData() { }
		public virtual dynamic State { get; set; }
		public virtual bool Without3dEffects { get; set; }
	}
	public partial class XlsObjCommon {
		public XlsObjCommon() { }
		public virtual dynamic Locked { get; set; }
		public virtual dynamic Print { get; set; }
	}
	public partial class XlsObjGroupboxData {
		public XlsObjGroupboxData() { }
		public virtual bool Without3dEffects { get; set; }
	}
	public enum XlsObjImageEnvironment {
		MicrosoftWindows,
	}
	public partial class XlsObjListData {
		public XlsObjListData() { }
		public virtual DevExpress.XtraSpreadsheet.Import.Xls.XlsObjDropData DropDownData { get; set; }
		public virtual dynamic Formula { get; set; }
		public virtual int LinesCount { get; set; }
		public virtual dynamic ListBehaviour { get; set; }
		public virtual dynamic Selected { get; set; }
		public virtual int SelectedIndex { get; set; }
		public virtual dynamic SelectionType { get; set; }
		public virtual bool UseBehaviourClass { get; set; }
		public virtual bool Without3dEffects { get; set; }
	}
	public partial class XlsObjMacro {
		public XlsObjMacro() { }
		public virtual dynamic Formula { get; set; }
	}
	public partial class XlsObjPictureFormula {
		public XlsObjPictureFormula() { }
		public virtual dynamic Formula { get; set; }
		public virtual dynamic LicenseKey { get; set; }
		public virtual dynamic LinkedCellFormula { get; set; }
		public virtual dynamic ListFillRangeFormula { get; set; }
		public virtual int PositionInControlStream { get; set; }
		public virtual int SizeInControlStream { get; set; }
	}
	public enum XlsObjPictureType {
		Bitmap,
	}
	public partial class XlsObjRadioButtonData {
		public XlsObjRadioButtonData() { }
		public virtual bool IsFirstButton { get; set; }
	}
	public partial class XlsObjScrollable {
		public XlsObjScrollable() { }
		public virtual int Inc { get; set; }
		public virtual int Max { get; set; }
		public virtual int Min { get; set; }
		public virtual int Page { get; set; }
		public virtual int Value { get; set; }
		public virtual int WidthInPixels { get; set; }
		public virtual bool Without3dEffects { get; set; }
	}
	public enum XlsObjType {
		Picture,
		Note,
		Chart,
		Group,
		Line,
		Rectangle,
		Arc,
		Text,
		Button,
		CheckBox,
		RadioButton,
		Label,
		SpinControl,
		ScrollBar,
		List,
		GroupBox,
		DropdownList,
		OfficeArtObject,
	}
	public partial class XlsTextObjData {
		public XlsTextObjData() { }
		public virtual DevExpress.Export.Xl.XlHorizontalAlignment HorizontalAlignment { get; set; }
		public virtual DevExpress.Export.Xl.XlVerticalAlignment VerticalAlignment { get; set; }
	}
	public partial class XlsTextRunsHelper {
		public XlsTextRunsHelper() { }
		public XlsTextRunsHelper(DevExpress.XtraSpreadsheet.Model.TextProperties p0) { }
		public virtual void AddTextRun(DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p0, string p1, int p2) { }
		public virtual void SetupTextRuns(DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p0, System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Import.XlsFormatRun> p1, string p2) { }
	}
}
