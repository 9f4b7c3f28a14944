// Stand-in for namespace DevExpress.Office (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office {
	public enum AdjustablePointType {
		Polar,
		XY,
	}
	public partial class AdjustableRect {
		public AdjustableRect() { }
		public virtual void FromString(string p0, string p1, string p2, string p3) { }
		public virtual bool IsEmpty() { return default; }
		public virtual dynamic Bottom { get; set; }
		public virtual dynamic Left { get; set; }
		public virtual dynamic Right { get; set; }
		public virtual dynamic Top { get; set; }
	}
	public partial class BatchInitAdapter : DevExpress.Utils.IBatchUpdateHandler {
		public BatchInitAdapter() { }
		public BatchInitAdapter(DevExpress.Office.IBatchInitHandler p0) { }
		public virtual DevExpress.Office.IBatchInitHandler BatchInitHandler { get; set; }
	}
	public partial class BinaryBooleanParsedThing {
		public BinaryBooleanParsedThing() { }
		public virtual dynamic EvaluateSimpleOperands(object p0, object p1, object p2) { return default; }
		public virtual dynamic GetOperatorText(object p0) { return default; }
	}
	public partial class BlipDib {
		public virtual DevExpress.Office.Utils.OfficeImage Image { get; set; }
		public BlipDib() { }
		public BlipDib(DevExpress.Office.Utils.OfficeImage p0) { }
		public BlipDib(System.IO.BinaryReader p0, DevExpress.Office.Utils.OfficeArtRecordHeader p1) { }
		protected virtual System.IO.Stream CreateImageBytesStream() { return default; }
		public virtual DevExpress.Office.Utils.OfficeArtRecordHeader CreateRecordHeader() { return default; }
		public virtual dynamic DibHelper { get; set; }
		public virtual int ImageBytesLength { get; set; }
		public virtual byte TagValue { get; set; }
	}
	public partial class ColorDestination : DevExpress.Office.Destination {
		public ColorDestination() { }
		public ColorDestination(object p0, DevExpress.Office.Model.ColorModelInfo p1) { }
	}
	public partial class ColorTransformCollection : DevExpress.Office.UndoableCollection<DevExpress.Office.Drawing.ColorTransformBase> {
		public ColorTransformCollection() { }
		public virtual void Add(DevExpress.Office.Drawing.ShadeColorTransform p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.Office.Drawing.ColorTransformBase> GetEnumerator() { return default; }
		public virtual dynamic Count { get; set; }
	}
	public enum ColorType {
		Automatic,
		PredefinedRgb,
		Rgb,
		SchemeIndex,
		Index,
		Theme,
	}
	public partial class CompressedStream {
		public CompressedStream() { }
	}
	public enum CompressionState {
	}
	public partial class DefaultCommandUIState : DevExpress.Utils.Commands.ICommandUIState {
		public DefaultCommandUIState() { }
		public virtual bool Checked { get; set; }
		public virtual dynamic Enabled { get; set; }
		public virtual bool Visible { get; set; }
	}
	public partial class Destination {
		public Destination() { }
		public virtual void ProcessElementOpen(System.Xml.XmlReader p0) { }
	}
	public partial class DibHeader {
		public DibHeader() { }
		public static DevExpress.Office.DibHeader FromStream(System.IO.BinaryReader p0) { return default; }
		public virtual dynamic BitCount { get; set; }
		public virtual dynamic Height { get; set; }
		public virtual dynamic Width { get; set; }
	}
	public partial class DocumentModelUnitConverter {
		public DocumentModelUnitConverter() { }
		public virtual float CentimetersToModelUnitsF(float p0) { return default; }
		public virtual int DegreeToModelUnits(float p0) { return default; }
		public virtual dynamic EmuToModelUnits(object p0) { return default; }
		public virtual float EmuToModelUnitsD(double p0) { return default; }
		public virtual float EmuToModelUnitsF(int p0) { return default; }
		public virtual dynamic EmuToModelUnitsF(object p0) { return default; }
		public virtual float InchesToModelUnitsF(float p0) { return default; }
		public virtual float MillimetersToModelUnitsF(float p0) { return default; }
		public virtual dynamic ModelUnitsToAdjAngle(object p0) { return default; }
		public virtual int ModelUnitsToDegree(int p0) { return default; }
		public virtual int ModelUnitsToDegree(dynamic p0) { return default; }
		public virtual float ModelUnitsToDegreeF(int p0) { return default; }
		public virtual float ModelUnitsToDocumentsF(float p0) { return default; }
		public virtual dynamic ModelUnitsToDocumentsF(int p0) { return default; }
		public virtual int ModelUnitsToEmu(int p0) { return default; }
		public virtual double ModelUnitsToEmuD(float p0) { return default; }
		public virtual int ModelUnitsToEmuF(object p0) { return default; }
		public virtual int ModelUnitsToEmuF(float p0) { return default; }
		public virtual float PicasToModelUnitsF(float p0) { return default; }
		public virtual float PixelsToModelUnits(int p0) { return default; }
		public virtual int PixelsToModelUnits(int p0, object p1) { return default; }
		public virtual float PointsToModelUnitsF(float p0) { return default; }
		public virtual dynamic TwipsToModelUnits(int p0) { return default; }
	}
	public partial class DocumentModelUnitToLayoutUnitConverter {
		public DocumentModelUnitToLayoutUnitConverter() { }
		public virtual dynamic ToLayoutUnits(int p0) { return default; }
		public virtual int ToLayoutUnits(object p0) { return default; }
		public virtual dynamic ToLayoutUnits(float p0) { return default; }
		public virtual dynamic ToModelUnits(int p0) { return default; }
	}
	public enum DrawingBulletType {
		AutoNumbered,
		Character,
		None,
		Picture,
		Automatic,
	}
	public partial class DrawingColor : DevExpress.Office.IDrawingBullet {
		public DrawingColor() { }
		public DrawingColor(object p0) { }
		public static dynamic Create(object p0, object p1) { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic FinalColor { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsEmpty { get; set; }
		public virtual DevExpress.Office.ColorTransformCollection Transforms { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public partial class DrawingColorModelInfo {
		public DrawingColorModelInfo() { }
		public static dynamic CreateScheme(object p0) { return default; }
		public virtual dynamic SchemeColor { get; set; }
	}
	public enum DrawingEffectContainerType {
	}
	public partial class DrawingEffectStyle {
		public DrawingEffectStyle() { }
		public virtual DevExpress.Office.Drawing.ContainerEffect ContainerEffect { get; set; }
		public virtual DevExpress.Office.Scene3DProperties Scene3DProperties { get; set; }
		public virtual DevExpress.Office.Utils.Shape3DProperties Shape3DProperties { get; set; }
	}
	public partial class DrawingObjectMovedEventArgs {
		public DrawingObjectMovedEventArgs() { }
		public virtual float RealOffsetX { get; set; }
		public virtual float RealOffsetY { get; set; }
	}
	public partial class DrawingObjectsCollection : DevExpress.Office.UndoableCollection<DevExpress.XtraSpreadsheet.Model.IDrawingObject> {
		public virtual dynamic SolverContainer { get; set; }
		public DrawingObjectsCollection() { }
		public virtual event System.EventHandler<DevExpress.Office.Drawing.DrawingObjectsCollectionChangedEventArgs> DrawingAdded;
		public virtual event System.EventHandler<DevExpress.Office.Drawing.DrawingInsertedEventArgs> DrawingInserted;
		public virtual event System.EventHandler<DevExpress.Office.Drawing.DrawingObjectsCollectionChangedEventArgs> DrawingRemoved;
		public virtual void ForEach(System.Action<DevExpress.XtraSpreadsheet.Model.IDrawingObject> p0) { InnerList.ForEach(p0); }
		public virtual void Insert(int p0, DevExpress.XtraSpreadsheet.Model.IDrawingObject p1, int p2) { InsertCore(p0, p1); }
		public virtual int GetMaxDrawingId() { return default; }
		public virtual void RegisterConnectionShapes() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDrawingObject GetDrawingObjectById(int p0) { return default; }
	}
	public enum DrawingPatternType {
		LightUpwardDiagonal,
	}
	public enum DrawingStrokeUnderlineType {
		Automatic,
		FollowsText,
		Outline,
	}
	public enum DrawingText3DType {
		Automatic,
		Flat,
		Box3D,
	}
	public enum DrawingTextAutoFitType {
		Automatic,
		None,
		ShapeAutoFit,
		NormalAutoFit,
	}
	public enum DrawingTextAutoNumberSchemeType {
	}
	public partial class DrawingTextBodyInfo {
		public DrawingTextBodyInfo() { }
		public virtual dynamic HorizontalOverflow { get; set; }
		public virtual dynamic VerticalOverflow { get; set; }
	}
	public partial class DrawingTextCapsType {
		public DrawingTextCapsType() { }
	}
	public partial class DrawingTextFont : DevExpress.Office.IDrawingBullet {
		public DrawingTextFont() { }
		public DrawingTextFont(object p0) { }
		public virtual void Visit(object p0) { }
		public virtual byte Charset { get; set; }
		public virtual string Panose { get; set; }
		public virtual byte PitchFamily { get; set; }
		public virtual dynamic Type { get; set; }
		public virtual string Typeface { get; set; }
	}
	public partial class DrawingTextListStyles {
		public DrawingTextListStyles() { }
		public virtual DevExpress.Office.Drawing.DrawingTextParagraphProperties this[int p0] { get { return default; } set { } }
		public virtual DevExpress.Office.Drawing.DrawingTextParagraphProperties DefaultParagraphStyle { get; set; }
	}
	public partial class DrawingTextParagraphCollection : DevExpress.Office.UndoableCollection<DevExpress.Office.Drawing.DrawingTextParagraph> {
		public DrawingTextParagraphCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.Office.Drawing.DrawingTextParagraph p0) { }
		public virtual void Insert(int p0, DevExpress.Office.Drawing.DrawingTextParagraph p1) { }
		public virtual void RemoveAt(int p0) { }
		public virtual int Count { get; set; }
	}
	public partial class DrawingTextRunCollection {
		public DrawingTextRunCollection() { }
		public virtual DevExpress.Office.Drawing.IDrawingTextRun this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.Office.Drawing.IDrawingTextRun p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
	}
	public enum DrawingTextTabAlignmentType {
	}
	public partial class DrawingTextTabStopCollection {
		public DrawingTextTabStopCollection() { }
		public virtual DevExpress.Office.Drawing.DrawingTextTabStop this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.Office.Drawing.DrawingTextTabStop p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
	}
	public enum DrawingUnderlineFillType {
		FollowsText,
		FillClone,
	}
	public partial class ElementDestination<T> : DevExpress.Office.Destination {
		public ElementDestination() { }
		public ElementDestination(object p0) { }
		protected virtual DevExpress.Office.Destination ProcessCurrentElement(System.Xml.XmlReader p0) { return default; }
		public virtual void ProcessElementClose(System.Xml.XmlReader p0) { }
		public virtual void ProcessElementOpen(System.Xml.XmlReader p0) { }
		public virtual bool ProcessText(System.Xml.XmlReader p0) { return default; }
		protected virtual DevExpress.Office.ElementHandlerTable<DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter> ElementHandlerTable { get; set; }
		public virtual dynamic Importer { get; set; }
		public virtual dynamic OpenXmlImportRelationHelper { get; set; }
	}
	public partial class ElementHandlerTable<T> {
		public ElementHandlerTable() { }
		public virtual void Add(string p0, System.Func<object, System.Xml.XmlReader, DevExpress.Office.Destination> p1) { }
		public virtual void Add(string p0, object p1) { }
		public virtual dynamic Keys { get; set; }
	}
	public partial class GradientStopInfoCache {
		public GradientStopInfoCache() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual int AddItem(object p0) { return default; }
	}
	public enum GradientType {
	}
	public partial class HistoryTransaction : System.IDisposable {
		public HistoryTransaction() { }
		public HistoryTransaction(object p0) { }
		public virtual void Dispose() { }
	}
	public partial interface IBatchInitHandler {
	}
	public partial interface ICancellationTokenProvider {
		void ThrowIfCancellationRequested();
	}
	public partial interface ICloneable<T> {
		T Clone();
	}
	public partial interface IDocumentModel {
		void BeginUpdate();
		DevExpress.Office.Utils.OfficeReferenceImage CreateImage(System.IO.Stream p0);
		void EndUpdate();
		dynamic History { get; }
		DevExpress.Office.IDocumentModelPart MainPart { get; }
		dynamic ToDocumentLayoutUnitConverter { get; }
		dynamic UnitConverter { get; }
	}
	public partial interface IDocumentModelPart {
		TArg GetService<TArg>();
		DevExpress.XtraSpreadsheet.Model.Worksheet ActiveSheet { get; }
		dynamic DataContext { get; }
		DevExpress.Office.IDocumentModel DocumentModel { get; }
		dynamic History { get; }
		dynamic PivotTables { get; }
		DevExpress.XtraSpreadsheet.Model.SharedStringTable SharedStringTable { get; }
		int SheetId { get; }
		DevExpress.XtraSpreadsheet.Model.TableCollection Tables { get; }
		DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; }
	}
	public partial interface IDocumentModelUnitConverter {
		int PointsToModelUnits(int p0);
	}
	public partial interface IDrawingBullet {
		void Visit(object p0);
		dynamic Type { get; }
	}
	public partial interface IDrawingMLTextShape {
		DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; }
		DevExpress.Office.Drawing.Transform2D Transform2D { get; }
		bool UseShapeTextRectangle { get; }
	}
	public partial interface IDrawingRemovedNotifier {
		void OnDrawingRemoved();
	}
	public partial interface IDrawingText3D {
		void Visit(object p0);
		dynamic Type { get; }
	}
	public partial interface IDrawingTextAutoFit {
		void Visit(object p0);
		dynamic Type { get; }
	}
	public partial interface IIndexAccessor<T1, T2, T3> {
	}
	public partial interface IOfficeShape {
		DevExpress.XtraSpreadsheet.Model.ModelShapeCustomGeometry GetCalculatedGeometry();
		DevExpress.Office.Drawing.IDrawingLocks Locks { get; }
	}
	public partial interface ISupportsBinaryReadWrite {
		void Read(System.IO.BinaryReader p0);
		void Write(System.IO.BinaryWriter p0);
	}
	public partial interface ISupportsCopyFrom<T> {
		void CopyFrom(T p0);
	}
	public partial interface ISupportsSizeOf {
		int SizeOf();
	}
	public partial class LeafElementDestination<T> : DevExpress.Office.Destination {
		public LeafElementDestination() { }
		public LeafElementDestination(object p0) { }
		protected virtual DevExpress.Office.Destination ProcessCurrentElement(System.Xml.XmlReader p0) { return default; }
		public virtual void ProcessElementClose(System.Xml.XmlReader p0) { }
		public virtual void ProcessElementOpen(System.Xml.XmlReader p0) { }
		public virtual bool ProcessText(System.Xml.XmlReader p0) { return default; }
		public virtual dynamic Importer { get; set; }
		public virtual dynamic StringValueParser { get; set; }
	}
	public partial class MultiIndexBatchUpdateHelper {
		public MultiIndexBatchUpdateHelper() { }
		public MultiIndexBatchUpdateHelper(DevExpress.Utils.IBatchUpdateHandler p0) { }
		public virtual dynamic BatchUpdateHandler { get; set; }
	}
	public partial class OfficeDataController {
		public OfficeDataController() { }
		protected virtual System.Collections.IList GetListSource() { return default; }
		public virtual dynamic DataMember { get; set; }
		public virtual dynamic DataSource { get; set; }
	}
	public partial class OfficeImageFormat {
		public OfficeImageFormat() { }
		public static dynamic Dib { get; set; }
	}
	public partial class OfficePackageBuilder {
		public OfficePackageBuilder() { }
		public virtual void GenerateRelationsContent(System.Xml.XmlWriter p0, object p1) { }
		public virtual dynamic OverriddenContentTypes { get; set; }
		public virtual dynamic UsedContentTypes { get; set; }
	}
	public partial class OfficePropertyChangedEventArgs {
		public OfficePropertyChangedEventArgs() { }
		public virtual dynamic PropertyKey { get; set; }
	}
	public enum PresetBevelType {
	}
	public enum PresetMaterialType {
	}
	public enum PresetShadowType {
	}
	public partial class ReflectionOpacityInfo {
		public ReflectionOpacityInfo() { }
		public ReflectionOpacityInfo(int p0, int p1, int p2, int p3, int p4) { }
		public virtual dynamic EndOpacity { get; set; }
		public virtual dynamic EndPosition { get; set; }
		public virtual dynamic FadeDirection { get; set; }
		public virtual dynamic StartOpacity { get; set; }
		public virtual dynamic StartPosition { get; set; }
	}
	public partial class Scene3DProperties {
		public Scene3DProperties() { }
		public virtual void AssignCameraRotationInfoIndex(int p0) { }
		public virtual void AssignInfoIndex(int p0) { }
		public virtual void AssignLightRigRotationInfoIndex(int p0) { }
		public virtual dynamic BackdropPlane { get; set; }
		public virtual dynamic CameraRotationInfoIndex { get; set; }
		public virtual dynamic InfoIndex { get; set; }
		public virtual dynamic LightRigRotationInfoIndex { get; set; }
	}
	public partial class Scene3DVector {
		public Scene3DVector() { }
		public virtual long X { get; set; }
		public virtual long Y { get; set; }
		public virtual long Z { get; set; }
	}
	public partial class SimpleCollection<T> : System.Collections.Generic.IEnumerable<T> {
		public virtual System.Collections.Generic.List<T> InnerList { get; } = new System.Collections.Generic.List<T>();
		public SimpleCollection() { }
		public virtual T this[int p0] { get { return InnerList[p0]; } set { InnerList[p0] = value; } }
		public virtual int Add(T p0) { InnerList.Add(p0); return InnerList.Count - 1; }
		public virtual void Clear() { InnerList.Clear(); }
		public System.Collections.Generic.IEnumerator<T> GetEnumerator() { return InnerList.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public virtual void Insert(int p0, T p1) { InnerList.Insert(p0, p1); }
		public virtual void RemoveAt(int p0) { InnerList.RemoveAt(p0); }
		public virtual int Count { get { return InnerList.Count; } }
	}
	public static partial class Spreadsheet {
		// The date systems under the name Office's callers use: values of the one DateSystem enum of the
		// calculation context (WorkbookDataContext.DateSystem).
		public static class DateSystem {
			public const DevExpress.XtraSpreadsheet.Model.DateSystem Date1900 = DevExpress.XtraSpreadsheet.Model.DateSystem.Date1900;
			public const DevExpress.XtraSpreadsheet.Model.DateSystem Date1904 = DevExpress.XtraSpreadsheet.Model.DateSystem.Date1904;
		}
	}
	public partial class TextBoundaries {
		public TextBoundaries() { }
	}
	public partial class ThemesExporter {
		public ThemesExporter() { }
		public ThemesExporter(DevExpress.Office.IDocumentModel p0, System.Xml.XmlWriter p1, object p2) { }
		public virtual void GenerateDrawingNamespaceAttributes() { }
		public virtual void GenerateThemeElementsContent() { }
		public virtual void GenerateThemesContent() { }
		public virtual void WriteEndElement() { }
		public virtual void WriteStartElement(string p0, string p1, string p2) { }
	}
	public abstract partial class UndoableClonableCollection<T> : DevExpress.Office.UndoableCollection<T> {
		public UndoableClonableCollection(object p0) : base(p0) { }
		public abstract DevExpress.Office.UndoableClonableCollection<T> GetNewCollection(DevExpress.Office.IDocumentModelPart p0);
		public abstract T GetCloneItem(T p0, DevExpress.Office.IDocumentModelPart p1);
	}
	public partial class UndoableCollection<T> : DevExpress.Office.SimpleCollection<T> {
		public UndoableCollection() { }
		public UndoableCollection(object p0) { DocumentModelPart = p0 as DevExpress.Office.IDocumentModelPart; }
		public virtual event DevExpress.Office.Model.UndoableCollectionAddEventHandler OnAdd;
		public virtual event DevExpress.Office.Model.UndoableCollectionAddRangeEventHandler OnAddRange;
		public virtual event DevExpress.Office.Model.UndoableCollectionClearEventHandler OnClear;
		public virtual event DevExpress.Office.Model.UndoableCollectionInsertEventHandler OnInsert;
		public virtual event DevExpress.Office.Model.UndoableCollectionRemoveAtEventHandler OnRemoveAt;
		public override int Add(T p0) { return AddCore(p0); }
		public virtual int AddCore(T p0) { InnerList.Add(p0); return InnerList.Count - 1; }
		public virtual void AddInternal(T p0) { AddCore(p0); }
		public virtual void AddRange(System.Collections.Generic.IEnumerable<T> p0) { AddRangeCore(p0); }
		public virtual void AddRangeCore(System.Collections.Generic.IEnumerable<T> p0) { InnerList.AddRange(p0); }
		public virtual void AddWithoutHistoryAndNotifications(T p0) { InnerList.Add(p0); }
		public override void Clear() { ClearCore(); }
		public virtual void ClearCore() { InnerList.Clear(); }
		public virtual T DeserializeItem(DevExpress.Office.History.IHistoryReader p0) { return default; }
		public virtual int IndexOf(T p0) { return InnerList.IndexOf(p0); }
		public virtual bool Contains(T p0) { return InnerList.Contains(p0); }
		public override void Insert(int p0, T p1) { InsertCore(p0, p1); }
		public virtual void InsertCore(int p0, T p1) { InnerList.Insert(p0, p1); }
		public virtual void Move(int p0, int p1) { }
		protected virtual void RegisterItem(DevExpress.Office.History.IHistoryWriter p0, T p1) { }
		public virtual bool Remove(T p0) { int i = IndexOf(p0); if (i < 0) return false; RemoveAt(i); return true; }
		public override void RemoveAt(int p0) { RemoveAtCore(p0); }
		public virtual void RemoveAtCore(int p0) { InnerList.RemoveAt(p0); }
		protected virtual void SerializeItem(DevExpress.Office.History.IHistoryWriter p0, T p1) { }
		public virtual int Capacity { get { return InnerList.Capacity; } set { InnerList.Capacity = value; } }
		public virtual dynamic DocumentModel { get { return DocumentModelPart != null ? DocumentModelPart.DocumentModel : null; } }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
		public virtual T First { get { return InnerList.Count > 0 ? InnerList[0] : default(T); } }
		public virtual T Last { get { return InnerList.Count > 0 ? InnerList[InnerList.Count - 1] : default(T); } }
		protected virtual bool SupportsHistoryObjects { get; set; }
	}
	public partial class UndoableStringCollection {
		public UndoableStringCollection() { }
		public UndoableStringCollection(object p0) { }
		public virtual int AddCore(string p0) { return default; }
		public virtual void AddRangeCore(System.Collections.Generic.IEnumerable<string> p0) { }
		public virtual void ClearCore() { }
		public virtual void RemoveAtCore(int p0) { }
	}
	public partial class UniqueItemsCache<T> {
		public UniqueItemsCache() { }
		public UniqueItemsCache(DevExpress.Office.IDocumentModelUnitConverter p0) { }
		public UniqueItemsCache(DevExpress.Office.IDocumentModelUnitConverter p0, DevExpress.Office.IDocumentModel p1) { }
		public UniqueItemsCache(DevExpress.Office.IDocumentModelUnitConverter p0, object p1) { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual int AddItem(object p0) { return default; }
		public virtual int AppendItem(object p0) { return default; }
		protected virtual T CreateDefaultItem(DevExpress.Office.IDocumentModelUnitConverter p0) { return default; }
		public virtual int GetItemIndex(object p0) { return default; }
		protected virtual void InitItems(DevExpress.Office.IDocumentModelUnitConverter p0) { }
		public virtual int Count { get; set; }
		public virtual dynamic DefaultItem { get; set; }
		public virtual dynamic ItemDictionary { get; set; }
		public virtual dynamic Items { get; set; }
		public virtual dynamic UniquenessProviderType { get; set; }
		public virtual dynamic workbook { get; set; }
	}
}
