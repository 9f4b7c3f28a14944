// Stand-in for namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm {
	public partial class AnchorDataInvalidatorBase {
		public AnchorDataInvalidatorBase() { }
	}
	public partial class AnchorDataInvalidatorByColumn : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.AnchorDataInvalidatorBase {
		public AnchorDataInvalidatorByColumn() { }
		public AnchorDataInvalidatorByColumn(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, int p2) { }
	}
	public partial class AnchorDataInvalidatorByRow : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.AnchorDataInvalidatorBase {
		public AnchorDataInvalidatorByRow() { }
		public AnchorDataInvalidatorByRow(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, int p2) { }
	}
	public enum AnchorInvalidateType {
		FromColumn,
		FromRow,
		ToColumn,
		ToRow,
	}
	public partial class Area3DChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public Area3DChartView() { }
		public Area3DChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetGapDepthCore(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties DropLinesProperties { get; set; }
		public virtual dynamic GapDepth { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class AreaChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public AreaChartView() { }
		public AreaChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties DropLinesProperties { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class ArrayFormulaRangeChainPrecedent : DevExpress.XtraSpreadsheet.Model.IChainPrecedent {
		public ArrayFormulaRangeChainPrecedent() { }
		public ArrayFormulaRangeChainPrecedent(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public virtual void AddItemsTo(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ICell> p0, DevExpress.XtraSpreadsheet.Model.ISheetPosition p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ToRange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Range { get; set; }
	}
	public partial class ArrayFormulaRangesCollection : System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRange> {
		public ArrayFormulaRangesCollection() { }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.CellRange p0) { Add(p0); }
		public virtual bool CheckMultiCellArrayFormulasInRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ArrayFormula GetArrayFormulaOrPartByRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual int FindArrayFormulaIndexExactRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ArrayFormula GetArrayFormulaByRangeIndex(int p0) { return default; }
	}
	public partial class BandFormatCollection {
		public BandFormatCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.BandFormat this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.BandFormat p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
	}
	public partial class Bar3DChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public Bar3DChartView() { }
		public Bar3DChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetGapDepthCore(int p0) { }
		public virtual void SetGapWidthCore(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetShapeCore(DevExpress.XtraSpreadsheet.Model.BarShape p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual dynamic GapDepth { get; set; }
		public virtual dynamic GapWidth { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic Shape { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public enum BlendMode {
	}
	public partial class BlueColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public BlueColorTransform() { }
		public BlueColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class BlueModulationColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public BlueModulationColorTransform() { }
		public BlueModulationColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class BlueOffsetColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public BlueOffsetColorTransform() { }
		public BlueOffsetColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class BorderInfoCache {
		public BorderInfoCache() { }
		public virtual DevExpress.XtraSpreadsheet.Model.BorderInfo this[int p0] { get { return default; } set { } }
		public virtual void AddItem(DevExpress.XtraSpreadsheet.Model.BorderInfo p0) { }
		public virtual int Count { get; set; }
	}
	public partial class BubbleChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public BubbleChartView() { }
		public BubbleChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetBubbleScaleCore(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual dynamic BubbleScale { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class BuiltInCellStyle : DevExpress.XtraSpreadsheet.Model.CellStyleBase {
		public BuiltInCellStyle() { }
		public BuiltInCellStyle(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, int p1, DevExpress.XtraSpreadsheet.Model.CellStyleFormat p2) { }
		public virtual void AssignCellStyleFormatIndex(int p0) { }
		public virtual void AssignStyleIndex(int p0) { }
		public virtual void SetCustomBuiltInCore(bool p0) { }
		public virtual dynamic BuiltInId { get; set; }
		public virtual dynamic CustomBuiltIn { get; set; }
	}
	public enum CalendarType {
	}
	public partial class CellAlignmentInfoCache {
		public CellAlignmentInfoCache() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellAlignmentInfo this[int p0] { get { return default; } set { } }
		public virtual void AddItem(DevExpress.XtraSpreadsheet.Model.CellAlignmentInfo p0) { }
		public virtual int Count { get; set; }
	}
	public partial class ChainPrecedentList : DevExpress.XtraSpreadsheet.Model.IChainPrecedent {
		public ChainPrecedentList() { }
		public virtual void AddItemsTo(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ICell> p0, DevExpress.XtraSpreadsheet.Model.ISheetPosition p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ToRange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic InnerList { get; set; }
	}
	public enum ChartAntialiasing {
	}
	public partial class ChartPivotFormatCollection {
		public ChartPivotFormatCollection() { }
	}
	public partial class ChartPivotSource {
		public ChartPivotSource() { }
	}
	public partial class ChartTitleAutoText : DevExpress.XtraSpreadsheet.Model.IChartText {
		public ChartTitleAutoText() { }
		public ChartTitleAutoText(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IChartTextVisitor p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartAutoTextType AutoTextType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartTextType TextType { get; set; }
	}
	public partial class ChartUpDownBars {
		public ChartUpDownBars() { }
		public virtual void SetGapWidthCore(int p0) { }
		public virtual DevExpress.Office.Drawing.ShapeProperties DownBarsProperties { get; set; }
		public virtual dynamic GapWidth { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties UpBarsProperties { get; set; }
	}
	public partial class CommentAuthorCollection {
		public CommentAuthorCollection() { }
		public virtual string this[int p0] { get { return default; } set { } }
		public virtual void AddCore(string p0) { }
		public virtual int Count { get; set; }
	}
	public partial class ComplementColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public ComplementColorTransform() { }
	}
	public partial class ConditionalFormattingInfoCache {
		public ConditionalFormattingInfoCache() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddItem(DevExpress.XtraSpreadsheet.Model.ConditionalFormattingInfo p0) { }
		public virtual int Count { get; set; }
	}
	public partial class ConditionalFormattingValueInfo {
		public ConditionalFormattingValueInfo() { }
		public virtual void Read(System.IO.BinaryReader p0) { }
	}
	public partial class ConditionalFormattingValueInfoCache {
		public ConditionalFormattingValueInfoCache() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddItem(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ConditionalFormattingValueInfo p0) { }
		public virtual int Count { get; set; }
	}
	public partial class CoordinateShiftInfo {
		public CoordinateShiftInfo() { }
		public CoordinateShiftInfo(long p0, long p1) { }
	}
	public partial class CustomCellStyle : DevExpress.XtraSpreadsheet.Model.CellStyleBase {
		public CustomCellStyle() { }
		public CustomCellStyle(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, string p1, DevExpress.XtraSpreadsheet.Model.CellStyleFormat p2) { }
	}
	public partial class DataLabelCollection {
		public DataLabelCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabel this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.DataLabel p0) { }
		public virtual void ClearCore() { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.DataLabel> GetEnumerator() { return default; }
		public virtual int Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
	}
	public partial class DataReference {
		public DataReference() { }
		public static dynamic Empty { get; set; }
	}
	public partial class DataTableOptions {
		public DataTableOptions() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; set; }
	}
	public partial class DataValidationInfo {
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual void Write(DevExpress.Office.History.IHistoryWriter p0) { }
		public DataValidationInfo() { }
		public virtual void Read(System.IO.BinaryReader p0) { }
		public virtual string Error { get; set; }
		public virtual string ErrorTitle { get; set; }
		public virtual string Prompt { get; set; }
		public virtual string PromptTitle { get; set; }
	}
	public partial class DataValidationInfoCache {
		public DataValidationInfoCache() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.DataValidationInfo this[int p0] { get { return default; } set { } }
		public virtual void AddItem(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.DataValidationInfo p0) { }
		public virtual int Count { get; set; }
	}
	public partial class DdeExternalWorksheet {
		public DdeExternalWorksheet() { }
		public DdeExternalWorksheet(DevExpress.XtraSpreadsheet.Model.DdeExternalWorkbook p0, int p1, string p2) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ICellBase TryGetCell(int p0, int p1) { return default; }
		public virtual bool Advise { get; set; }
		public virtual int ColumnCount { get; set; }
		public virtual bool IsDataImage { get; set; }
		public virtual bool IsOleLink { get; set; }
		public virtual bool IsUsesOLE { get; set; }
		public virtual string Name { get; set; }
		public virtual int RowCount { get; set; }
		public virtual dynamic Rows { get; set; }
		public virtual dynamic SheetId { get; set; }
	}
	public partial class DisplayUnitOptions {
		public DisplayUnitOptions() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetTextCore(DevExpress.XtraSpreadsheet.Model.IChartText p0) { }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.LayoutOptions Layout { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; set; }
	}
	public partial class DoughnutChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public DoughnutChartView() { }
		public DoughnutChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetFirstSliceAngleCore(int p0) { }
		public virtual void SetHoleSizeCore(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual dynamic FirstSliceAngle { get; set; }
		public virtual dynamic HoleSize { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class ExternalCell {
		public ExternalCell() { }
		public virtual dynamic ColumnIndex { get; set; }
		public virtual dynamic RowIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue Value { get; set; }
	}
	public partial class ExternalDefinedNameCollection {
		public ExternalDefinedNameCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DefinedNameBase this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.ExternalDefinedName p0) { }
		public virtual int Count { get; set; }
	}
	public partial class ExternalRow {
		public ExternalRow() { }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ExternalCell> Cells { get; set; }
	}
	public partial class FillInfoCache {
		public FillInfoCache() { }
		public virtual DevExpress.XtraSpreadsheet.Model.FillInfo this[int p0] { get { return default; } set { } }
		public virtual void AddItem(DevExpress.XtraSpreadsheet.Model.FillInfo p0) { }
		public virtual int Count { get; set; }
	}
	public partial class GammaColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public GammaColorTransform() { }
	}
	public partial class GrayscaleColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public GrayscaleColorTransform() { }
	}
	public partial class GreenColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public GreenColorTransform() { }
		public GreenColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class GreenModulationColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public GreenModulationColorTransform() { }
		public GreenModulationColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class GreenOffsetColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public GreenOffsetColorTransform() { }
		public GreenOffsetColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public enum HashAlgorithmType {
	}
	public partial interface IChainPrecedentVisitor {
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ChainPrecedentList p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SharedFormulaEnlargedRangeChainPrecedent p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ArrayFormulaRangeChainPrecedent p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.RangeChainPrecedent p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ICell p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.SharedFormula p0);
	}
	public partial interface IChartViewVisitor {
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Area3DChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.AreaChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Bar3DChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.BarChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.BubbleChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.DoughnutChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Line3DChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.LineChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.OfPieChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Pie3DChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.PieChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.RadarChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ScatterChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.StockChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Surface3DChartView p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SurfaceChartView p0);
	}
	public partial class IgnoredErrorCollection {
		public IgnoredErrorCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IgnoredError this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.IgnoredError p0) { }
		public virtual void Clear(dynamic p0) { }
		public virtual int Count { get; set; }
	}
	public partial class InvalidateAnchorDataBaseHistoryItem : DevExpress.Office.History.HistoryItem {
		public InvalidateAnchorDataBaseHistoryItem() { }
		public InvalidateAnchorDataBaseHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, int p2) { }
		protected virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.AnchorDataInvalidatorBase CreateInvalidator(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, int p2) { return default; }
	}
	public partial class InverseColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public InverseColorTransform() { }
	}
	public partial class InverseGammaColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public InverseGammaColorTransform() { }
	}
	public partial interface IPivotCacheRecordValueVisitor {
	}
	public partial interface IStrokeUnderline {
		dynamic Type { get; }
	}
	public partial interface IUnderlineFill {
		dynamic Type { get; }
	}
	public enum LayoutMode {
	}
	public partial class LayoutOptions {
		public LayoutOptions() { }
		public virtual void SetHeightCore(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ManualLayoutPosition p0) { }
		public virtual void SetLeftCore(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ManualLayoutPosition p0) { }
		public virtual void SetTargetCore(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.LayoutTarget p0) { }
		public virtual void SetTopCore(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ManualLayoutPosition p0) { }
		public virtual void SetWidthCore(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ManualLayoutPosition p0) { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ManualLayoutPosition Height { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ManualLayoutPosition Left { get; set; }
		public virtual dynamic Target { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ManualLayoutPosition Top { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ManualLayoutPosition Width { get; set; }
	}
	public enum LayoutTarget {
	}
	public partial class Line3DChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public Line3DChartView() { }
		public Line3DChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetGapDepthCore(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties DropLinesProperties { get; set; }
		public virtual dynamic GapDepth { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class LineChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public LineChartView() { }
		public LineChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties DropLinesProperties { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties HiLowLinesProperties { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ChartUpDownBars UpDownBars { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class ManageDataSourcesHistoryItem : DevExpress.Office.History.HistoryItem {
		public ManageDataSourcesHistoryItem() { }
	}
	public partial class ManageQueriesHistoryItem : DevExpress.Office.History.HistoryItem {
		public ManageQueriesHistoryItem() { }
	}
	public partial class ManageRelationsHistoryItem : DevExpress.Office.History.HistoryItem {
		public ManageRelationsHistoryItem() { }
	}
	public partial class ManualLayoutPosition {
		public ManualLayoutPosition() { }
		public ManualLayoutPosition(object p0, DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.LayoutMode p1) { }
		public ManualLayoutPosition(double p0, DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.LayoutMode p1) { }
		public virtual dynamic Mode { get; set; }
		public virtual dynamic Value { get; set; }
	}
	public partial class Marker {
		public Marker() { }
		public virtual void SetSizeCore(int p0) { }
		public virtual void SetSymbolCore(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.MarkerStyle p0) { }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual dynamic Size { get; set; }
		public virtual dynamic Symbol { get; set; }
	}
	public enum MarkerStyle {
	}
	public partial class MemberPropertiesCollection {
		public MemberPropertiesCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.MemberProperty this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.MemberProperty p0) { }
		public virtual int Count { get; set; }
	}
	public partial class ModelAdjustablePointsList {
		public ModelAdjustablePointsList() { }
		public virtual DevExpress.Office.Drawing.AdjustablePoint this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.Office.Drawing.AdjustablePoint p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
	}
	public partial class ModelAdjustHandlesList {
		public ModelAdjustHandlesList() { }
		public virtual DevExpress.Office.Drawing.AdjustablePoint this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.Office.Drawing.AdjustablePoint p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
	}
	public partial class ModelDocumentApplicationProperties {
		public ModelDocumentApplicationProperties() { }
		public virtual string Application { get; set; }
		public virtual string Company { get; set; }
		public virtual string Manager { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelDocumentSecurity Security { get; set; }
		public virtual string Version { get; set; }
	}
	public partial class ModelDocumentCoreProperties {
		public ModelDocumentCoreProperties() { }
		public virtual string Category { get; set; }
		public virtual string ContentStatus { get; set; }
		public virtual System.DateTime Created { get; set; }
		public virtual string Creator { get; set; }
		public virtual string Description { get; set; }
		public virtual string Keywords { get; set; }
		public virtual string LastModifiedBy { get; set; }
		public virtual System.DateTime LastPrinted { get; set; }
		public virtual System.DateTime Modified { get; set; }
		public virtual string Revision { get; set; }
		public virtual string Subject { get; set; }
		public virtual string Title { get; set; }
		public virtual string Version { get; set; }
	}
	public enum ModelDocumentSecurity {
	}
	public enum ModelEncryptionType {
	}
	public partial class ModelHyperlinkCollection {
		public ModelHyperlinkCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelHyperlink this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.ModelHyperlink p0) { }
		public virtual dynamic TryGetHyperlink(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual int Count { get; set; }
	}
	public partial class ModelPathInstructionList {
		public ModelPathInstructionList() { }
		public virtual DevExpress.Office.Drawing.IPathInstruction this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.Office.Drawing.IPathInstruction p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
	}
	public partial class ModelProtectedRange {
		public ModelProtectedRange() { }
		public ModelProtectedRange(string p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase CellRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ProtectionCredentials Credentials { get; set; }
		public virtual bool? InnerAccessGranted { get; set; }
		public virtual string Name { get; set; }
		public virtual string SecurityDescriptor { get; set; }
	}
	public partial class ModelProtectedRangeCollection {
		public ModelProtectedRangeCollection() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelProtectedRange this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelProtectedRange p0) { }
		public virtual int Count { get; set; }
	}
	public partial class ModelShapeConnectionList {
		public ModelShapeConnectionList() { }
		public virtual DevExpress.Office.Drawing.ModelShapeConnection this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.Office.Drawing.ModelShapeConnection p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
	}
	public partial class ModelShapePathsList {
		public ModelShapePathsList() { }
		public virtual DevExpress.Office.Drawing.ModelShapePath this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.Office.Drawing.ModelShapePath p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
	}
	public partial class OffsetShadowInfo {
		public OffsetShadowInfo() { }
		public OffsetShadowInfo(long p0, int p1) { }
		public virtual dynamic Direction { get; set; }
		public virtual dynamic Distance { get; set; }
	}
	public partial class OfPieChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public OfPieChartView() { }
		public OfPieChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetGapWidthCore(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetSecondPieSizeCore(int p0) { }
		public virtual void SetSplitPosCore(double p0) { }
		public virtual void SetSplitTypeCore(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.OfPieSplitType p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual dynamic GapWidth { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SecondPiePointCollection SecondPiePoints { get; set; }
		public virtual dynamic SecondPieSize { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SeriesLinesCollection SeriesLines { get; set; }
		public virtual dynamic SplitPos { get; set; }
		public virtual dynamic SplitType { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public enum OfPieSplitType {
	}
	public partial class OuterShadowEffectInfo {
		public OuterShadowEffectInfo() { }
		public OuterShadowEffectInfo(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.OffsetShadowInfo p0, DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ScalingFactorInfo p1, DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SkewAnglesInfo p2, DevExpress.Office.Drawing.RectangleAlignType p3, long p4, bool p5) { }
		public virtual dynamic BlurRadius { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.OffsetShadowInfo OffsetShadow { get; set; }
		public virtual dynamic RotateWithShape { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ScalingFactorInfo ScalingFactor { get; set; }
		public virtual dynamic ShadowAlignment { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SkewAnglesInfo SkewAngles { get; set; }
	}
	public partial class OutlineCellStyle : DevExpress.XtraSpreadsheet.Model.CellStyleBase {
		public OutlineCellStyle() { }
		public OutlineCellStyle(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, bool p1, int p2, DevExpress.XtraSpreadsheet.Model.CellStyleFormat p3) { }
		public virtual dynamic BuiltInId { get; set; }
		public virtual bool CustomBuiltIn { get; set; }
	}
	public partial class PathArc : DevExpress.Office.Drawing.IPathInstruction {
		public PathArc() { }
		public PathArc(string p0, string p1, string p2, string p3) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
		public virtual dynamic HeightRadius { get; set; }
		public virtual dynamic StartAngle { get; set; }
		public virtual dynamic SwingAngle { get; set; }
		public virtual dynamic WidthRadius { get; set; }
	}
	public partial class PathClose : DevExpress.Office.Drawing.IPathInstruction {
		public PathClose() { }
		public virtual void Visit(object p0) { }
	}
	public partial class PathCubicBezier : DevExpress.Office.Drawing.IPathInstruction {
		public PathCubicBezier() { }
		public PathCubicBezier(DevExpress.Office.IDocumentModelPart p0) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelAdjustablePointsList Points { get; set; }
	}
	public enum PathFillMode {
	}
	public partial class PathLine : DevExpress.Office.Drawing.IPathInstruction {
		public PathLine() { }
		public PathLine(string p0, string p1) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
		public virtual dynamic Point { get; set; }
	}
	public partial class PathMove : DevExpress.Office.Drawing.IPathInstruction {
		public PathMove() { }
		public PathMove(string p0, string p1) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
		public virtual dynamic Point { get; set; }
	}
	public partial class PathQuadraticBezier : DevExpress.Office.Drawing.IPathInstruction {
		public PathQuadraticBezier() { }
		public PathQuadraticBezier(DevExpress.Office.IDocumentModelPart p0) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelAdjustablePointsList Points { get; set; }
	}
	public partial class PictureOptions {
		public PictureOptions() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetPictureStackUnitCore(double p0) { }
		public virtual dynamic Index { get; set; }
		public virtual dynamic PictureStackUnit { get; set; }
	}
	public partial class Pie3DChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public Pie3DChartView() { }
		public Pie3DChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class PivotAreaCollection {
		public PivotAreaCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotArea this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotArea p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotAutoFilter : DevExpress.XtraSpreadsheet.Model.AutoFilterBase {
		public PivotAutoFilter() { }
	}
	public partial class PivotCacheDimension {
		public PivotCacheDimension() { }
		public virtual string Caption { get; set; }
		public virtual bool Measure { get; set; }
		public virtual string Name { get; set; }
		public virtual string UniqueName { get; set; }
	}
	public partial class PivotCacheDimensionCollection {
		public PivotCacheDimensionCollection() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheDimension this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheDimension p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheDimensionMap {
		public PivotCacheDimensionMap() { }
		public virtual int Dimension { get; set; }
		public virtual int MeasureGroup { get; set; }
	}
	public partial class PivotCacheDimensionMapCollection {
		public PivotCacheDimensionMapCollection() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheDimensionMap this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheDimensionMap p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheHierarchyCollection {
		public PivotCacheHierarchyCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheHierarchy this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.PivotCacheHierarchy p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheKpi {
		public PivotCacheKpi() { }
		public virtual string Caption { get; set; }
		public virtual string DisplayFolder { get; set; }
		public virtual string GoalUniqueName { get; set; }
		public virtual string MeasureGroupName { get; set; }
		public virtual string Parent { get; set; }
		public virtual string StatusUniqueName { get; set; }
		public virtual string TimeMemberUniqueName { get; set; }
		public virtual string TrendUniqueName { get; set; }
		public virtual string UniqueName { get; set; }
		public virtual string ValueUniqueName { get; set; }
		public virtual string WeightUniqueName { get; set; }
	}
	public partial class PivotCacheKpiCollection {
		public PivotCacheKpiCollection() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheKpi this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheKpi p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheMeasureGroup {
		public PivotCacheMeasureGroup() { }
		public virtual string Caption { get; set; }
		public virtual string Name { get; set; }
	}
	public partial class PivotCacheMeasureGroupCollection {
		public PivotCacheMeasureGroupCollection() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheMeasureGroup this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheMeasureGroup p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheMemberPropertiesMap {
		public PivotCacheMemberPropertiesMap() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void Add(int p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheRecord : DevExpress.XtraSpreadsheet.Model.IPivotCacheRecord {
		public PivotCacheRecord() { }
		public PivotCacheRecord(int p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue this[int p0] { get { return default; } set { } }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheRecordBooleanValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordValueBase, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordBooleanValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual dynamic Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordCollection {
		public PivotCacheRecordCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IPivotCacheRecord this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.IPivotCacheRecord p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheRecordDateTimeValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordValueBase, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordDateTimeValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual dynamic Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordEmptyValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordFormattedValue, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordEmptyValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordErrorValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordFormattedValue, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordErrorValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ICellError Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordFormattedValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordValueBase {
		public PivotCacheRecordFormattedValue() { }
		public virtual System.Drawing.Color BackgroundColor { get; set; }
		public virtual bool Bold { get; set; }
		public virtual System.Drawing.Color ForegroundColor { get; set; }
		public virtual int? FormatIndex { get; set; }
		public virtual bool Italic { get; set; }
		public virtual bool Strikethrough { get; set; }
		public virtual dynamic Tuples { get; set; }
		public virtual bool Underline { get; set; }
	}
	public partial class PivotCacheRecordNumericValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordFormattedValue, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordNumericValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual dynamic Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordOrdinalBooleanValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordOrdinalValueBase, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordOrdinalBooleanValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual bool Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordOrdinalDateTimeValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordOrdinalValueBase, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordOrdinalDateTimeValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual double Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordOrdinalEmptyValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordOrdinalValueBase, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordOrdinalEmptyValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public static DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordOrdinalEmptyValue Instance { get; set; }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordOrdinalErrorValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordOrdinalValueBase, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordOrdinalErrorValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ICellError Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordOrdinalNumericValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordOrdinalValueBase, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordOrdinalNumericValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual double Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordOrdinalValueBase {
		public PivotCacheRecordOrdinalValueBase() { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
	}
	public partial class PivotCacheRecordValueBase : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordOrdinalValueBase {
		public PivotCacheRecordValueBase() { }
		public virtual string Caption { get; set; }
		public virtual System.Collections.Generic.List<int> MemberPropertyIndexes { get; set; }
	}
	public enum PivotCacheSharedItemsCollectionFlags {
	}
	public partial class PivotCacheSourceConsolidation : DevExpress.XtraSpreadsheet.Model.IPivotCacheSource {
		public PivotCacheSourceConsolidation() { }
		public virtual dynamic AutoPage { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheSourceConsolidationPage> Pages { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheSourceConsolidationRangeSet> RangeSets { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheType Type { get; set; }
	}
	public partial class PivotCacheSourceConsolidationPage {
		public PivotCacheSourceConsolidationPage() { }
		public virtual System.Collections.Generic.List<string> ItemNames { get; set; }
	}
	public partial class PivotCacheSourceConsolidationRangeSet {
		public PivotCacheSourceConsolidationRangeSet() { }
		public PivotCacheSourceConsolidationRangeSet(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheSourceWorksheet p0, int p1, int p2, int p3, int p4) { }
		public virtual dynamic PageFieldItemIndex1 { get; set; }
		public virtual dynamic PageFieldItemIndex2 { get; set; }
		public virtual dynamic PageFieldItemIndex3 { get; set; }
		public virtual dynamic PageFieldItemIndex4 { get; set; }
		public virtual dynamic SourceReference { get; set; }
	}
	public partial class PivotCacheSourceExternal : DevExpress.XtraSpreadsheet.Model.IPivotCacheSource {
		public PivotCacheSourceExternal() { }
		public virtual dynamic ConnectionId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheType Type { get; set; }
	}
	public partial class PivotCacheSourceScenario : DevExpress.XtraSpreadsheet.Model.IPivotCacheSource {
		public PivotCacheSourceScenario() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheType Type { get; set; }
	}
	public partial class PivotCacheSourceWorksheet : DevExpress.XtraSpreadsheet.Model.IPivotCacheSource {
		public PivotCacheSourceWorksheet() { }
		public static DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheSourceWorksheet CreateInstanceCore(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression Expression { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheType Type { get; set; }
	}
	public enum PivotCacheType {
		Worksheet,
		External,
		Consolidation,
		Scenario,
	}
	public partial class PivotCalculationInfo {
		public PivotCalculationInfo() { }
		public virtual void SetCalculatedCacheCore(DevExpress.XtraSpreadsheet.Model.PivotCalculatedCache p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCalculatedCache CalculatedCache { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotLayoutItems ColumnItems { get; set; }
		public virtual bool ManualUpdate { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable PivotTable { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotLayoutItems RowItems { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTableOutOfDateState State { get; set; }
	}
	public partial class PivotChartFormatsCollection {
		public PivotChartFormatsCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotChartFormat this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotChartFormat p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotConditionalFormatCollection {
		public PivotConditionalFormatCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotConditionalFormat this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotConditionalFormat p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotFormatCollection {
		public PivotFormatCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotFormat this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotFormat p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotPageFieldCollection {
		public PivotPageFieldCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotPageField this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotPageField p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotTableUISettings {
		public PivotTableUISettings() { }
		public virtual dynamic Entities { get; set; }
		public virtual bool RelNeededHidden { get; set; }
		public virtual string SourceDataName { get; set; }
	}
	public partial class PivotTuple {
		public PivotTuple() { }
		public virtual int FieldIndex { get; set; }
		public virtual int HierarchyIndex { get; set; }
		public virtual int ItemIndex { get; set; }
	}
	public partial class PivotTupleCache {
		public PivotTupleCache() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTupleCacheEntries Entries { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTupleCacheQueries QueryCache { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTupleCacheServerFormats ServerFormats { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTupleCacheSets Sets { get; set; }
	}
	public enum PivotTupleCacheSetSortOrder {
	}
	public partial class PivotTupleCollection {
		public PivotTupleCollection() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotTuple this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotTuple p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PlainTextStringItem {
		public PlainTextStringItem() { }
		public virtual string Content { get; set; }
	}
	public partial class PlotArea {
		public PlotArea() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.LayoutOptions Layout { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
	}
	public partial class PolarAdjustHandle : DevExpress.Office.Drawing.AdjustablePoint {
		public PolarAdjustHandle() { }
		public PolarAdjustHandle(string p0, string p1, string p2, string p3, string p4, string p5, string p6, string p7) { }
		public virtual string AngleGuide { get; set; }
		public virtual dynamic MaximumAngle { get; set; }
		public virtual dynamic MaximumRadial { get; set; }
		public virtual dynamic MinimumAngle { get; set; }
		public virtual dynamic MinimumRadial { get; set; }
		public virtual string RadialGuide { get; set; }
	}
	public partial class RadarChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public RadarChartView() { }
		public RadarChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetRadarStyleCore(DevExpress.XtraSpreadsheet.Model.RadarChartStyle p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic RadarStyle { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class RangeChainPrecedent : DevExpress.XtraSpreadsheet.Model.IChainPrecedent {
		public RangeChainPrecedent() { }
		public RangeChainPrecedent(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public virtual void AddItemsTo(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ICell> p0, DevExpress.XtraSpreadsheet.Model.ISheetPosition p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ToRange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Range { get; set; }
	}
	public partial class RedColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public RedColorTransform() { }
		public RedColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class RedModulationColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public RedModulationColorTransform() { }
		public RedModulationColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class RedOffsetColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public RedOffsetColorTransform() { }
		public RedOffsetColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class RTree2D<T> {
		public RTree2D() { }
		public virtual int Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Utils.Trees.Node Root { get; set; }
	}
	public partial class SaturationColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public SaturationColorTransform() { }
		public SaturationColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class SaturationModulationColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public SaturationModulationColorTransform() { }
		public SaturationModulationColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class SaturationOffsetColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public SaturationOffsetColorTransform() { }
		public SaturationOffsetColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class ScalingFactorInfo {
		public ScalingFactorInfo() { }
		public ScalingFactorInfo(int p0, int p1) { }
		public virtual dynamic Horizontal { get; set; }
		public virtual dynamic Vertical { get; set; }
	}
	public partial class ScatterChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public ScatterChartView() { }
		public ScatterChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetScatterStyleCore(DevExpress.XtraSpreadsheet.Model.ScatterChartStyle p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic ScatterStyle { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class SecondPiePointCollection {
		public SecondPiePointCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(int p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
	}
	public partial class SeriesCollection {
		public SeriesCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.ISeries p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
	}
	public partial class SeriesLinesCollection {
		public SeriesLinesCollection() { }
		public virtual DevExpress.Office.Drawing.ShapeProperties this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.Office.Drawing.ShapeProperties p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
	}
	public partial class ShapeBevel3DProperties {
		public ShapeBevel3DProperties() { }
		public virtual long Height { get; set; }
		public virtual DevExpress.Office.PresetBevelType PresetType { get; set; }
		public virtual long Width { get; set; }
	}
	public partial class SharedFormulaCollection {
		public SharedFormulaCollection() { }
		public virtual void AddInternal(int p0, DevExpress.XtraSpreadsheet.Model.SharedFormula p1) { }
		public virtual dynamic Count { get; set; }
		public virtual dynamic InnerCollection { get; set; }
	}
	public partial class SharedFormulaEnlargedRangeChainPrecedent : DevExpress.XtraSpreadsheet.Model.IChainPrecedent {
		public SharedFormulaEnlargedRangeChainPrecedent() { }
		public SharedFormulaEnlargedRangeChainPrecedent(DevExpress.XtraSpreadsheet.Model.SharedFormula p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public virtual void AddItemsTo(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ICell> p0, DevExpress.XtraSpreadsheet.Model.ISheetPosition p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ToRange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic HostSharedFormula { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange SourceRange { get; set; }
	}
	public partial class SheetDefinitionCollection {
		public SheetDefinitionCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.SheetDefinition this[int p0] { get { return default; } set { } }
		public virtual void AddIndexed(DevExpress.XtraSpreadsheet.Model.SheetDefinition p0, bool p1) { }
		public virtual void Clear() { }
		public virtual dynamic Contains(DevExpress.XtraSpreadsheet.Model.SheetDefinition p0) { return default; }
		public virtual int Count { get; set; }
	}
	public partial class SkewAnglesInfo {
		public SkewAnglesInfo() { }
		public SkewAnglesInfo(int p0, int p1) { }
		public virtual dynamic Horizontal { get; set; }
		public virtual dynamic Vertical { get; set; }
	}
	public partial class SlicerCollection {
		public SlicerCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.Slicer this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.Slicer p0) { }
		public virtual int Count { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.Slicer> InnerList { get; } = new System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.Slicer>();
	}
	public enum SqlDataType {
	}
	public partial class StockChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public StockChartView() { }
		public StockChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties DropLinesProperties { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties HiLowLinesProperties { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ChartUpDownBars UpDownBars { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class Surface3DChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public Surface3DChartView() { }
		public Surface3DChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.BandFormatCollection BandFormats { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class SurfaceChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public SurfaceChartView() { }
		public SurfaceChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.BandFormatCollection BandFormats { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class SurfaceOptions {
		public SurfaceOptions() { }
		public virtual void SetThicknessCore(int p0) { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PictureOptions PictureOptions { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual dynamic Thickness { get; set; }
	}
	public partial class TableInfoCache {
		public TableInfoCache() { }
		public virtual DevExpress.XtraSpreadsheet.Model.TableInfo this[int p0] { get { return default; } set { } }
		public virtual void AddItem(DevExpress.XtraSpreadsheet.Model.TableInfo p0) { }
		public virtual int Count { get; set; }
	}
	public partial class TableStyleElementFormat {
		public TableStyleElementFormat() { }
		public TableStyleElementFormat(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void AssignDifferentialFormatIndex(int p0) { }
		public virtual void AssignStripeSizeInfoIndex(int p0) { }
		public virtual dynamic DifferentialFormatIndex { get; set; }
		public virtual dynamic StripeSizeInfoIndex { get; set; }
	}
	public partial class TableStyleElementFormatCache {
		public TableStyleElementFormatCache() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.TableStyleElementFormat this[int p0] { get { return default; } set { } }
		public virtual void AddItem(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.TableStyleElementFormat p0) { }
		public virtual int Count { get; set; }
	}
	public partial class TitleOptions {
		public TitleOptions() { }
		public virtual void SetOverlayCore(bool p0) { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.LayoutOptions Layout { get; set; }
		public virtual dynamic Overlay { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; set; }
	}
	public partial class TrendlineCollection {
		public TrendlineCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.Trendline this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.Trendline p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
	}
	public partial class VbaProjectItem {
		public VbaProjectItem() { }
		public VbaProjectItem(string p0, byte[] p1) { }
		public virtual dynamic Data { get; set; }
		public virtual string StreamName { get; set; }
	}
	public enum VmlBlackAndWhiteMode {
	}
	public enum VmlConnectType {
	}
	public enum VmlFillMethod {
	}
	public enum VmlImageAspect {
	}
	public partial class VmlIntermediateColors {
		public VmlIntermediateColors() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void Add(object p0) { }
		public virtual void Clear() { }
		public virtual int Count { get; set; }
	}
	public partial class VmlMatrix {
		public VmlMatrix() { }
		public virtual float Px { get; set; }
		public virtual float Py { get; set; }
		public virtual float Sxx { get; set; }
		public virtual float Sxy { get; set; }
		public virtual float Syx { get; set; }
		public virtual float Syy { get; set; }
	}
	public partial class VmlShadowEffect {
		public VmlShadowEffect() { }
		public VmlShadowEffect(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual System.Drawing.Color Color { get; set; }
		public virtual System.Drawing.Color Color2 { get; set; }
		public virtual bool IsDefault { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlMatrix Matrix { get; set; }
		public virtual bool Obscured { get; set; }
		public virtual DevExpress.Office.Drawing.VmlCoordUnit Offset { get; set; }
		public virtual DevExpress.Office.Drawing.VmlCoordUnit Offset2 { get; set; }
		public virtual bool On { get; set; }
		public virtual float Opacity { get; set; }
		public virtual float OriginX { get; set; }
		public virtual float OriginY { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlShadowType ShadowType { get; set; }
	}
	public enum VmlShadowType {
	}
	public partial class VmlShapeFillProperties {
		public VmlShapeFillProperties() { }
		public VmlShapeFillProperties(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual float Angle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlImageAspect Aspect { get; set; }
		public virtual System.Drawing.Color Color { get; set; }
		public virtual System.Drawing.Color Color2 { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlIntermediateColors Colors { get; set; }
		public virtual DevExpress.Office.Utils.OfficeImage EmbeddedImage { get; set; }
		public virtual bool? Filled { get; set; }
		public virtual float Focus { get; set; }
		public virtual dynamic FocusPosition { get; set; }
		public virtual dynamic FocusSize { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlFillMethod Method { get; set; }
		public virtual float Opacity { get; set; }
		public virtual float Opacity2 { get; set; }
		public virtual float OriginX { get; set; }
		public virtual float OriginY { get; set; }
		public virtual float PositionX { get; set; }
		public virtual float PositionY { get; set; }
		public virtual bool Recolor { get; set; }
		public virtual bool Rotate { get; set; }
		public virtual float SizeX { get; set; }
		public virtual float SizeY { get; set; }
		public virtual string Title { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VmlFillType Type { get; set; }
	}
	public partial class VmlShapeImageData {
		public VmlShapeImageData() { }
		public virtual string AlternateRef { get; set; }
		public virtual bool? BiLevel { get; set; }
		public virtual string BlackLevel { get; set; }
		public virtual System.Drawing.Color ChromaKey { get; set; }
		public virtual string CropBottom { get; set; }
		public virtual string CropLeft { get; set; }
		public virtual string CropRight { get; set; }
		public virtual string CropTop { get; set; }
		public virtual bool? DetectMouseClick { get; set; }
		public virtual System.Drawing.Color EmbossColor { get; set; }
		public virtual string Gain { get; set; }
		public virtual string Gamma { get; set; }
		public virtual bool? Grayscale { get; set; }
		public virtual string Href { get; set; }
		public virtual string Id { get; set; }
		public virtual DevExpress.Office.Utils.OfficeImage Image { get; set; }
		public virtual float? Movie { get; set; }
		public virtual float? OleId { get; set; }
		public virtual System.Drawing.Color RecolorTarget { get; set; }
		public virtual string Src { get; set; }
		public virtual string Title { get; set; }
	}
	public partial class VmlShapePath {
		public VmlShapePath() { }
		public virtual string ConnectionAngles { get; set; }
		public virtual string ConnectionSites { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlConnectType ConnectType { get; set; }
		public virtual bool ExtrusionOk { get; set; }
		public virtual bool FillOk { get; set; }
		public virtual bool GradientShapeOk { get; set; }
		public virtual int LimoX { get; set; }
		public virtual int LimoY { get; set; }
		public virtual string Path { get; set; }
		public virtual bool ShadowOk { get; set; }
		public virtual bool StrokeOk { get; set; }
		public virtual string TextboxRect { get; set; }
	}
	public partial class VmlShapeProtections {
		public VmlShapeProtections() { }
		public virtual bool? AdjustHandles { get; set; }
		public virtual bool? AspectRatio { get; set; }
		public virtual bool? Cropping { get; set; }
		public virtual DevExpress.Office.Drawing.VmlExtensionHandlingBehavior Ext { get; set; }
		public virtual bool? Grouping { get; set; }
		public virtual bool? Position { get; set; }
		public virtual bool? Rotation { get; set; }
		public virtual bool? Selection { get; set; }
		public virtual bool? ShapeType { get; set; }
		public virtual bool? Text { get; set; }
		public virtual bool? Ungrouping { get; set; }
		public virtual bool? Vertices { get; set; }
	}
	public partial class VmlSingleFormula {
		public VmlSingleFormula() { }
		public VmlSingleFormula(string p0) { }
		public virtual string Equation { get; set; }
	}
	public partial class VmlSingleFormulasCollection {
		public VmlSingleFormulasCollection() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlSingleFormula this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlSingleFormula p0) { }
		public virtual int Count { get; set; }
	}
	public enum VmlStrokeJoinStyle {
	}
	public partial class WorkbookProperties {
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual void Write(DevExpress.Office.History.IHistoryWriter p0) { }
		public WorkbookProperties() { }
		public virtual void Read(System.IO.BinaryReader p0) { }
		public virtual dynamic CalculationOptions { get; set; }
		public virtual string CodeName { get; set; }
		public virtual dynamic Encryption { get; set; }
		public virtual dynamic FileVersion { get; set; }
		public virtual dynamic WorkbookWindowPropertiesList { get; set; }
	}
	public partial class WorksheetProperties {
		public WorksheetProperties() { }
		public static implicit operator DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.WorksheetProperties(DevExpress.XtraSpreadsheet.Model.ChartsheetProperties p0) { return default; }
		public virtual string CodeName { get; set; }
		public virtual dynamic FormatProperties { get; set; }
		public virtual dynamic GroupAndOutlineProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.HeaderFooterOptions HeaderFooter { get; set; }
		public virtual bool IsDialog { get; set; }
		public virtual dynamic Margins { get; set; }
		public virtual byte[] PrinterSettings { get; set; }
		public virtual dynamic PrintSetup { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual int TabColorIndex { get; set; }
		public virtual dynamic TransitionOptions { get; set; }
	}
	public partial class WorksheetProtectionInfoCache {
		public WorksheetProtectionInfoCache() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddItem(DevExpress.XtraSpreadsheet.Model.WorksheetProtectionInfo p0) { }
		public virtual int Count { get; set; }
	}
	public partial class XlsThemeImporter {
		public XlsThemeImporter() { }
		public XlsThemeImporter(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void Import(System.IO.MemoryStream p0) { }
	}
	public partial class XlsThemesExporter {
		public XlsThemesExporter() { }
		public XlsThemesExporter(System.IO.BinaryWriter p0, DevExpress.XtraSpreadsheet.Model.DocumentModel p1) { }
		public virtual void CreateInternalZipArchive(System.IO.MemoryStream p0) { }
		public virtual void Export() { }
	}
	public partial class XYAdjustHandle : DevExpress.Office.Drawing.AdjustablePoint {
		public XYAdjustHandle() { }
		public XYAdjustHandle(string p0, string p1, string p2, string p3, string p4, string p5, string p6, string p7) { }
		public virtual string HorizontalGuide { get; set; }
		public virtual dynamic MaxX { get; set; }
		public virtual dynamic MaxY { get; set; }
		public virtual dynamic MinX { get; set; }
		public virtual dynamic MinY { get; set; }
		public virtual string VerticalGuide { get; set; }
	}
	public partial class ZOrderRange {
		public ZOrderRange() { }
		public ZOrderRange(object p0, object p1, object p2) { }
		public virtual dynamic End { get; set; }
		public virtual dynamic Start { get; set; }
		public virtual dynamic Value { get; set; }
	}
}
