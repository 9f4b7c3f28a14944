// Stand-in for namespace DevExpress.XtraSpreadsheet.Internal (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Internal {
	public partial class BarSparklineView : DevExpress.XtraSpreadsheet.Internal.SparklineViewBase {
		public BarSparklineView() { }
		public virtual int BarDistance { get; set; }
		public virtual dynamic HighlightNegativePoints { get; set; }
	}
	public partial class BaseSparklinePainter {
		public BaseSparklinePainter() { }
		public virtual void Draw(System.Drawing.Graphics p0, DevExpress.Office.Layout.IGraphicsCache p1) { }
		public virtual void Initialize(DevExpress.XtraSpreadsheet.Internal.SparklineDataProvider p0, DevExpress.XtraSpreadsheet.Internal.SparklineSettingsProvider p1, System.Drawing.Rectangle p2, object p3, object p4) { }
	}
	public partial class CellRangeExistingVisibleCellsEnumerator : System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICellBase> {
		public CellRangeExistingVisibleCellsEnumerator() { }
		public CellRangeExistingVisibleCellsEnumerator(object p0, object p1, object p2) { }
		public virtual void Dispose() { }
		public virtual bool MoveNext() { return default; }
		public virtual void Reset() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ICellBase Current { get; set; }
		object System.Collections.IEnumerator.Current { get { return Current; } }
	}
	public partial class CustomCellInplaceEditorAddEventArgs : System.EventArgs {
		public CustomCellInplaceEditorAddEventArgs() { }
		public CustomCellInplaceEditorAddEventArgs(DevExpress.XtraSpreadsheet.Internal.CustomCellInplaceEditorInfo p0) { }
		public virtual DevExpress.XtraSpreadsheet.Internal.CustomCellInplaceEditorInfo EditorInfo { get; set; }
	}
	public delegate void CustomCellInplaceEditorAddEventHandler(object sender, DevExpress.XtraSpreadsheet.Internal.CustomCellInplaceEditorAddEventArgs e);
	public enum CustomCellInplaceEditorExpressionType {
		Formula,
		Value,
		Array,
	}
	public partial class CustomCellInplaceEditorRemoveEventArgs : System.EventArgs {
		public CustomCellInplaceEditorRemoveEventArgs() { }
		public CustomCellInplaceEditorRemoveEventArgs(System.Collections.Generic.List<int> p0) { }
		public virtual System.Collections.Generic.List<int> RemovedIndexes { get; set; }
	}
	public delegate void CustomCellInplaceEditorRemoveEventHandler(object sender, DevExpress.XtraSpreadsheet.Internal.CustomCellInplaceEditorRemoveEventArgs e);
	public enum CustomCellInplaceEditorType {
		ComboBox,
	}
	public partial class HotZone {
		public HotZone() { }
		public HotZone(DevExpress.XtraSpreadsheet.Internal.InnerSpreadsheetControl p0) { }
		public virtual void Activate(DevExpress.XtraSpreadsheet.Mouse.SpreadsheetMouseHandler p0, DevExpress.XtraSpreadsheet.Layout.SpreadsheetHitTestResult p1) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Internal.IHotZoneVisitor p0) { }
		public virtual System.Drawing.Rectangle Bounds { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Layout.SpreadsheetCursor Cursor { get; set; }
		public virtual dynamic SpreadsheetCursors { get; set; }
	}
	public partial interface ICellInplaceEditorCommitControllerOwner {
	}
	public partial interface ICellStyleBarItemOwner {
		void AddItem(DevExpress.XtraSpreadsheet.Model.CellStyleBase p0);
		void BeginUpdate();
		void ClearItems();
		void EndUpdate();
		bool IsDesignMode { get; }
	}
	public partial interface IFilterHotZone {
	}
	public partial interface IHotZoneVisitor {
		void Visit(DevExpress.XtraSpreadsheet.Layout.PivotTableExpandCollapseHotZone p0);
		void Visit(DevExpress.XtraSpreadsheet.Internal.IFilterHotZone p0);
	}
	public partial class InnerSpreadsheetControl {
		public InnerSpreadsheetControl() { }
		public virtual event System.EventHandler DocumentLoaded;
		public virtual event System.EventHandler EmptyDocumentCreated;
		public virtual dynamic ActiveView { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IErrorHandler ErrorHandler { get; set; }
		public virtual bool AllowShowingForms { get; set; }
		public virtual dynamic Options { get; set; }
		public virtual dynamic Owner { get; set; }
		public virtual void CorruptDocumentLayout() { }
		public virtual void RaiseUpdateUI() { }
	}
	public partial interface ISparklineColors {
		dynamic First { get; }
		dynamic Highest { get; }
		dynamic Last { get; }
		dynamic Lowest { get; }
		dynamic Negative { get; }
		dynamic Series { get; }
	}
	public partial interface ISparklineExtendedData {
	}
	public partial interface ISparklineSettings {
	}
	public partial class LineSparklineView : DevExpress.XtraSpreadsheet.Internal.SparklineViewBase {
		public LineSparklineView() { }
		public virtual int EndPointMarkerSize { get; set; }
		public virtual dynamic HighlightNegativePoints { get; set; }
		public virtual int LineWidth { get; set; }
		public virtual dynamic MarkerColor { get; set; }
		public virtual int MarkerSize { get; set; }
		public virtual int MaxPointMarkerSize { get; set; }
		public virtual int MinPointMarkerSize { get; set; }
		public virtual int NegativePointMarkerSize { get; set; }
		public virtual dynamic ShowMarkers { get; set; }
		public virtual int StartPointMarkerSize { get; set; }
	}
	public partial class Sheet {
		public Sheet() { }
	}
	public enum SparklineAxisScaling {
		Individual,
		Group,
		Custom,
	}
	public partial class SparklineDataCalculator : DevExpress.XtraSpreadsheet.Internal.SparklineDataCalculatorBase {
		public SparklineDataCalculator() { }
		public SparklineDataCalculator(DevExpress.XtraSpreadsheet.Model.SparklineGroup p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1) { }
	}
	public partial class SparklineDataCalculatorBase {
		public SparklineDataCalculatorBase() { }
		public SparklineDataCalculatorBase(DevExpress.XtraSpreadsheet.Model.SparklineGroup p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1) { }
		public virtual DevExpress.XtraSpreadsheet.Internal.SparklineDataProvider Calculate() { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Internal.SparklineExtendedData CreateExtendedData() { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICellBase> GetArgumentCellsEnumerator() { return default; }
		public virtual double GetCellValue(DevExpress.XtraSpreadsheet.Model.ICellBase p0) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICellBase> GetValueCellsEnumerator(bool p0, bool p1) { return default; }
		public virtual void UpdateMinMax(double p0) { }
		public virtual bool CurrentCellIsVisible { get; set; }
		public virtual bool DisplayBlanksAsSpan { get; set; }
		public virtual dynamic Group { get; set; }
		public virtual double MaxValue { get; set; }
		public virtual double MinValue { get; set; }
	}
	public partial class SparklineDataProvider {
		public SparklineDataProvider() { }
		public virtual DevExpress.XtraSpreadsheet.Internal.SparklineRangeData DataArgumentRange { get; set; }
		public virtual dynamic SortedPoints { get; set; }
	}
	public enum SparklineGroupType {
		Line,
		Column,
		Stacked,
	}
	public partial class SparklinePaintersCache {
		public SparklinePaintersCache() { }
		public virtual DevExpress.XtraSpreadsheet.Internal.BaseSparklinePainter GetPainter(DevExpress.XtraSpreadsheet.Internal.SparklineViewBase p0) { return default; }
	}
	public partial class SparklinePoint {
		public SparklinePoint() { }
		public SparklinePoint(double p0, double p1) { }
		public SparklinePoint(double p0, int p1) { }
	}
	public partial class SparklineRange {
		public SparklineRange() { }
		public SparklineRange(double p0, double p1) { }
	}
	public partial class SparklineRangeData {
		public SparklineRangeData() { }
		public virtual dynamic Max { get; set; }
		public virtual dynamic Min { get; set; }
	}
	public partial class SparklineViewBase {
		public SparklineViewBase() { }
		public virtual dynamic Color { get; set; }
		public virtual dynamic EndPointColor { get; set; }
		public virtual dynamic HighlightEndPoint { get; set; }
		public virtual dynamic HighlightMaxPoint { get; set; }
		public virtual dynamic HighlightMinPoint { get; set; }
		public virtual dynamic HighlightStartPoint { get; set; }
		public virtual dynamic MaxPointColor { get; set; }
		public virtual dynamic MinPointColor { get; set; }
		public virtual dynamic NegativePointColor { get; set; }
		public virtual dynamic StartPointColor { get; set; }
	}
	public partial class SpreadsheetAPIStructures {
		public SpreadsheetAPIStructures() { }
	}
	public partial class SpreadsheetMLBaseImporter {
		public SpreadsheetMLBaseImporter() { }
		public virtual dynamic PeekDestination() { return default; }
		public virtual void ThrowInvalidFile() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDrawingObjectsContainer CurrentDrawingObjectsContainer { get; set; }
		public virtual dynamic CurrentSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
	}
	public partial class WinLossSparklineView : DevExpress.XtraSpreadsheet.Internal.SparklineViewBase {
		public WinLossSparklineView() { }
		public virtual int BarDistance { get; set; }
		public virtual dynamic HighlightNegativePoints { get; set; }
	}
	public partial class XlsImportStyleSheet {
		public XlsImportStyleSheet() { }
		public virtual dynamic ConvertFontAutomaticColor(DevExpress.Office.Model.ColorModelInfo p0) { return default; }
		public virtual dynamic RegisterColor(object p0) { return default; }
		public virtual void RegisterFont(DevExpress.XtraSpreadsheet.Model.RunFontInfo p0) { }
	}
	public partial class XlsLimits {
		public XlsLimits() { }
		public static bool OutOfLimits(object p0) { return default; }
	}
	public partial class XlsParsedExpressionValidator {
		public XlsParsedExpressionValidator() { }
		public static bool IsValidExpression(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0, DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p1) { return default; }
	}
}
