// Stand-in for namespace DevExpress.SyvoRia.Internal (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Internal {
	public partial class BarSparklineView : DevExpress.SyvoRia.Internal.SparklineViewBase {
		public BarSparklineView() { }
		public virtual int BarDistance { get; set; }
		public virtual dynamic HighlightNegativePoints { get; set; }
	}
	public partial class BaseSparklinePainter {
		public BaseSparklinePainter() { }
		public virtual void Draw(System.Drawing.Graphics p0, DevExpress.Office.Layout.IGraphicsCache p1) { }
		public virtual void Initialize(DevExpress.SyvoRia.Internal.SparklineDataProvider p0, DevExpress.SyvoRia.Internal.SparklineSettingsProvider p1, System.Drawing.Rectangle p2, object p3, object p4) { }
	}
	public partial class CellRangeExistingVisibleCellsEnumerator : System.Collections.Generic.IEnumerator<DevExpress.SyvoRia.Model.ICellBase> {
		public CellRangeExistingVisibleCellsEnumerator() { }
		public CellRangeExistingVisibleCellsEnumerator(object p0, object p1, object p2) { }
		public virtual void Dispose() { }
		public virtual bool MoveNext() { return default; }
		public virtual void Reset() { }
		public virtual DevExpress.SyvoRia.Model.ICellBase Current { get; set; }
		object System.Collections.IEnumerator.Current { get { return Current; } }
	}
	public partial class CustomCellInplaceEditorAddEventArgs : System.EventArgs {
		public CustomCellInplaceEditorAddEventArgs() { }
		public CustomCellInplaceEditorAddEventArgs(DevExpress.SyvoRia.Internal.CustomCellInplaceEditorInfo p0) { }
		public virtual DevExpress.SyvoRia.Internal.CustomCellInplaceEditorInfo EditorInfo { get; set; }
	}
	public delegate void CustomCellInplaceEditorAddEventHandler(object sender, DevExpress.SyvoRia.Internal.CustomCellInplaceEditorAddEventArgs e);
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
	public delegate void CustomCellInplaceEditorRemoveEventHandler(object sender, DevExpress.SyvoRia.Internal.CustomCellInplaceEditorRemoveEventArgs e);
	public enum CustomCellInplaceEditorType {
		ComboBox,
	}
	public partial class HotZone {
		public HotZone() { }
		public HotZone(DevExpress.SyvoRia.Internal.InnerSpreadsheetControl p0) { }
		public virtual void Activate(DevExpress.SyvoRia.Mouse.SpreadsheetMouseHandler p0, DevExpress.SyvoRia.Layout.SpreadsheetHitTestResult p1) { }
		public virtual void Visit(DevExpress.SyvoRia.Internal.IHotZoneVisitor p0) { }
		public virtual System.Drawing.Rectangle Bounds { get; set; }
		public virtual DevExpress.SyvoRia.Layout.SpreadsheetCursor Cursor { get; set; }
		public virtual dynamic SpreadsheetCursors { get; set; }
	}
	public partial interface ICellInplaceEditorCommitControllerOwner {
	}
	public partial interface ICellStyleBarItemOwner {
		void AddItem(DevExpress.SyvoRia.Model.CellStyleBase p0);
		void BeginUpdate();
		void ClearItems();
		void EndUpdate();
		bool IsDesignMode { get; }
	}
	public partial interface IFilterHotZone {
	}
	public partial interface IHotZoneVisitor {
		void Visit(DevExpress.SyvoRia.Layout.PivotTableExpandCollapseHotZone p0);
		void Visit(DevExpress.SyvoRia.Internal.IFilterHotZone p0);
	}
	public partial class InnerSpreadsheetControl {
		public InnerSpreadsheetControl() { }
		public virtual event System.EventHandler DocumentLoaded;
		public virtual event System.EventHandler EmptyDocumentCreated;
		public virtual dynamic ActiveView { get; set; }
		public virtual DevExpress.SyvoRia.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.SyvoRia.Model.IErrorHandler ErrorHandler { get; set; }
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
	public partial class LineSparklineView : DevExpress.SyvoRia.Internal.SparklineViewBase {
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
	public partial class SparklineDataCalculator : DevExpress.SyvoRia.Internal.SparklineDataCalculatorBase {
		public SparklineDataCalculator() { }
		public SparklineDataCalculator(DevExpress.SyvoRia.Model.SparklineGroup p0, DevExpress.SyvoRia.Model.CellRangeBase p1) { }
	}
	public partial class SparklineDataCalculatorBase {
		public SparklineDataCalculatorBase() { }
		public SparklineDataCalculatorBase(DevExpress.SyvoRia.Model.SparklineGroup p0, DevExpress.SyvoRia.Model.CellRangeBase p1) { }
		public virtual DevExpress.SyvoRia.Internal.SparklineDataProvider Calculate() { return default; }
		protected virtual DevExpress.SyvoRia.Internal.SparklineExtendedData CreateExtendedData() { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.SyvoRia.Model.ICellBase> GetArgumentCellsEnumerator() { return default; }
		public virtual double GetCellValue(DevExpress.SyvoRia.Model.ICellBase p0) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.SyvoRia.Model.ICellBase> GetValueCellsEnumerator(bool p0, bool p1) { return default; }
		public virtual void UpdateMinMax(double p0) { }
		public virtual bool CurrentCellIsVisible { get; set; }
		public virtual bool DisplayBlanksAsSpan { get; set; }
		public virtual dynamic Group { get; set; }
		public virtual double MaxValue { get; set; }
		public virtual double MinValue { get; set; }
	}
	public partial class SparklineDataProvider {
		public SparklineDataProvider() { }
		public virtual DevExpress.SyvoRia.Internal.SparklineRangeData DataArgumentRange { get; set; }
		public virtual dynamic SortedPoints { get; set; }
	}
	public enum SparklineGroupType {
		Line,
		Column,
		Stacked,
	}
	public partial class SparklinePaintersCache {
		public SparklinePaintersCache() { }
		public virtual DevExpress.SyvoRia.Internal.BaseSparklinePainter GetPainter(DevExpress.SyvoRia.Internal.SparklineViewBase p0) { return default; }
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
		public virtual DevExpress.SyvoRia.Model.IDrawingObjectsContainer CurrentDrawingObjectsContainer { get; set; }
		public virtual dynamic CurrentSheet { get; set; }
		public virtual DevExpress.SyvoRia.Model.DocumentModel DocumentModel { get; set; }
	}
	public partial class WinLossSparklineView : DevExpress.SyvoRia.Internal.SparklineViewBase {
		public WinLossSparklineView() { }
		public virtual int BarDistance { get; set; }
		public virtual dynamic HighlightNegativePoints { get; set; }
	}
	public partial class XlsImportStyleSheet {
		public XlsImportStyleSheet() { }
		public virtual dynamic ConvertFontAutomaticColor(DevExpress.Office.Model.ColorModelInfo p0) { return default; }
		public virtual dynamic RegisterColor(object p0) { return default; }
		public virtual void RegisterFont(DevExpress.SyvoRia.Model.RunFontInfo p0) { }
	}
	public partial class XlsLimits {
		public XlsLimits() { }
		public static bool OutOfLimits(object p0) { return default; }
	}
	public partial class XlsParsedExpressionValidator {
		public XlsParsedExpressionValidator() { }
		public static bool IsValidExpression(DevExpress.SyvoRia.Model.ParsedExpression p0, DevExpress.SyvoRia.Import.XlsContentBuilder p1) { return default; }
	}
}
