// Stand-in for namespace DevExpress.XtraSpreadsheet.Layout (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Layout {
	public partial interface IRowCellsFormat {
		DevExpress.XtraSpreadsheet.Layout.IRowFormatProviderEnumerator GetFormatProviderEnumerator();
	}
	public partial interface IRowCellsFormatEnumerator : System.Collections.IEnumerator {
		void Dispose();
		new bool MoveNext();
		new DevExpress.XtraSpreadsheet.Layout.IRowCellsFormat Current { get; }
		int RowIndex { get; }
	}
	public partial interface IRowFormatProviderEnumerator : System.Collections.IEnumerator {
		new bool MoveNext();
		int ColumnIndex { get; }
		new DevExpress.XtraSpreadsheet.Layout.FormatProvider Current { get; }
	}
	public partial interface IDrawingBoxVisitor {
		void Visit(DevExpress.XtraSpreadsheet.Layout.PictureBox p0);
		void Visit(DevExpress.XtraSpreadsheet.Layout.ChartBox p0);
		void Visit(DevExpress.XtraSpreadsheet.Layout.ShapeBox p0);
		void Visit(DevExpress.XtraSpreadsheet.Layout.GroupShapeBox p0);
		void Visit(DevExpress.XtraSpreadsheet.Layout.UnsupportedChartBox p0);
		void Visit(DevExpress.XtraSpreadsheet.Layout.SlicerBox p0);
		void Visit(DevExpress.XtraSpreadsheet.Layout.SimpleDrawingBox p0);
	}
	public partial class BorderLine {
		public BorderLine() { }
		public virtual void Draw(DevExpress.XtraSpreadsheet.Drawing.SpreadsheetHorizontalPatternLinePainter p0, System.Drawing.Point p1, System.Drawing.Point p2, System.Drawing.Color p3, int p4) { }
	}
	public partial class CancellableMouseHandlerStateBase {
		public virtual DevExpress.XtraSpreadsheet.ISpreadsheetControl Control { get; set; }
		public CancellableMouseHandlerStateBase() { }
		public CancellableMouseHandlerStateBase(DevExpress.XtraSpreadsheet.Mouse.SpreadsheetMouseHandler p0, DevExpress.XtraSpreadsheet.Layout.SpreadsheetHitTestResult p1) { }
		protected internal virtual DevExpress.XtraSpreadsheet.Layout.SpreadsheetCursor CalculateMouseCursor() { return default; }
		protected internal virtual void CommitChanges(System.Drawing.Point p0) { }
		protected internal virtual void HideVisualFeedback() { }
		public virtual void OnDragDrop(System.Windows.Forms.DragEventArgs p0) { }
		public virtual void OnDragLeave() { }
		public virtual void OnDragOver(System.Windows.Forms.DragEventArgs p0) { }
		public virtual void OnMouseMove(System.Windows.Forms.MouseEventArgs p0) { }
		public virtual void OnMouseWheel(System.Windows.Forms.MouseEventArgs p0) { }
		public virtual bool OnPopupMenu(System.Windows.Forms.MouseEventArgs p0) { return default; }
		public virtual void OnQueryContinueDrag(System.Windows.Forms.QueryContinueDragEventArgs p0) { }
		protected internal virtual void SetMouseCursor(DevExpress.XtraSpreadsheet.Layout.SpreadsheetCursor p0) { }
		protected internal virtual void ShowVisualFeedback() { }
		protected internal virtual void StartCore() { }
		protected internal virtual DevExpress.XtraSpreadsheet.Commands.DocumentLayoutDetailsLevel HitTestDetailsLevel { get; set; }
		public virtual dynamic MouseHandler { get; set; }
		public virtual dynamic SpreadsheetCursors { get; set; }
	}
	public partial class CellForegroundDisplayFormat {
		public CellForegroundDisplayFormat() { }
		public virtual System.Drawing.Rectangle Bounds { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DisplayDiagonalBorders DiagonalBorders { get; set; }
		public virtual DevExpress.Office.Drawing.FontInfo FontInfo { get; set; }
		public virtual dynamic Hyperlink { get; set; }
		public virtual dynamic IsText { get; set; }
		public virtual string Text { get; set; }
		public virtual System.Drawing.Color TextColor { get; set; }
	}
	public partial class CellTextBoxBase {
		public CellTextBoxBase() { }
		public CellTextBoxBase(DevExpress.XtraSpreadsheet.Layout.FormatProvider p0, DevExpress.XtraSpreadsheet.Model.DisplayFormat p1) { }
		public virtual System.Drawing.Rectangle GetBounds(DevExpress.XtraSpreadsheet.Layout.Page p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition GetCellPosition(DevExpress.XtraSpreadsheet.Layout.Page p0) { return default; }
		public virtual dynamic GetCellValue(DevExpress.XtraSpreadsheet.Layout.Page p0) { return default; }
		public virtual System.Drawing.Rectangle GetClipBounds(DevExpress.XtraSpreadsheet.Layout.Page p0) { return default; }
		public virtual System.Drawing.Rectangle GetFillBounds(DevExpress.XtraSpreadsheet.Layout.Page p0) { return default; }
		public virtual System.Drawing.Rectangle GetTextBounds(DevExpress.XtraSpreadsheet.Layout.Page p0) { return default; }
		public virtual short ClipFirstColumnIndex { get; set; }
		public virtual short ClipLastColumnIndex { get; set; }
		public virtual dynamic DisplayFormat { get; set; }
		public virtual dynamic FormatProvider { get; set; }
		public virtual bool HasPivotExpandCollapseButton { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DisplayTextIndentType TextIndentType { get; set; }
		public virtual int TextWidth { get; set; }
	}
	public partial class ConditionalFormattingFormulaInspector {
		public ConditionalFormattingFormulaInspector() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IModelErrorInfo Process(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0, bool p1) { return default; }
	}
	public partial class DocumentLayout {
		public DocumentLayout() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual int FourPixelsPadding { get; set; }
		public virtual dynamic Pages { get; set; }
		public virtual dynamic ScrollInfo { get; set; }
		public virtual int TwoPixelsPadding { get; set; }
		public virtual DevExpress.Office.Layout.DocumentLayoutUnitConverter UnitConverter { get; set; }
	}
	public partial class DocumentLayoutCalculatorBase {
		public DocumentLayoutCalculatorBase() { }
		public virtual bool CheckVisibleFormat(DevExpress.XtraSpreadsheet.Model.DisplayFormat p0) { return default; }
		public virtual dynamic Layout { get; set; }
		public virtual dynamic VerticalBorderBreaks { get; set; }
	}
	public partial class FinalDocumentLayoutCalculatorBase {
		public FinalDocumentLayoutCalculatorBase() { }
		public virtual void ProcessChart(DevExpress.XtraSpreadsheet.Layout.PageGrid p0, DevExpress.XtraSpreadsheet.Layout.PageGrid p1, DevExpress.XtraSpreadsheet.Layout.Page p2, DevExpress.XtraSpreadsheet.Model.Chart p3) { }
		public virtual void ProcessChartEx(DevExpress.XtraSpreadsheet.Layout.PageGrid p0, DevExpress.XtraSpreadsheet.Layout.PageGrid p1, DevExpress.XtraSpreadsheet.Layout.Page p2, DevExpress.XtraSpreadsheet.Model.ChartEx p3) { }
		public virtual void ProcessFormControl(DevExpress.XtraSpreadsheet.Layout.PageGrid p0, DevExpress.XtraSpreadsheet.Layout.PageGrid p1, DevExpress.XtraSpreadsheet.Layout.Page p2, DevExpress.XtraSpreadsheet.Model.FormControlBase p3) { }
		public virtual void ProcessGroupShape(DevExpress.XtraSpreadsheet.Layout.PageGrid p0, DevExpress.XtraSpreadsheet.Layout.PageGrid p1, DevExpress.XtraSpreadsheet.Layout.Page p2, DevExpress.XtraSpreadsheet.Model.GroupShape p3) { }
		public virtual void ProcessPicture(DevExpress.XtraSpreadsheet.Layout.PageGrid p0, DevExpress.XtraSpreadsheet.Layout.PageGrid p1, DevExpress.XtraSpreadsheet.Layout.Page p2, DevExpress.XtraSpreadsheet.Model.Picture p3) { }
		public virtual void ProcessShape(DevExpress.XtraSpreadsheet.Layout.PageGrid p0, DevExpress.XtraSpreadsheet.Layout.PageGrid p1, DevExpress.XtraSpreadsheet.Layout.Page p2, DevExpress.XtraSpreadsheet.Model.ModelShape p3) { }
		public virtual void ProcessShape(DevExpress.XtraSpreadsheet.Layout.PageGrid p0, DevExpress.XtraSpreadsheet.Layout.PageGrid p1, DevExpress.XtraSpreadsheet.Layout.Page p2, DevExpress.XtraSpreadsheet.Model.ConnectionShape p3) { }
		public virtual void ProcessSlicer(DevExpress.XtraSpreadsheet.Layout.PageGrid p0, DevExpress.XtraSpreadsheet.Layout.PageGrid p1, DevExpress.XtraSpreadsheet.Layout.Page p2, DevExpress.XtraSpreadsheet.Model.SlicerFloatingObject p3) { }
		public virtual void ProcessSmartArt(DevExpress.XtraSpreadsheet.Layout.PageGrid p0, DevExpress.XtraSpreadsheet.Layout.PageGrid p1, DevExpress.XtraSpreadsheet.Layout.Page p2, DevExpress.XtraSpreadsheet.Model.SmartArtDiagram p3) { }
	}
	public partial class GroupItemsPage {
		public GroupItemsPage() { }
		public GroupItemsPage(object p0, System.Drawing.Size p1) { }
		public static int CalculateGroupHeightInPixels(object p0) { return default; }
		public static int CalculateGroupWidthInPixels(object p0) { return default; }
		public virtual bool ContainsPoint(System.Drawing.Point p0) { return default; }
	}
	public partial class HeaderBoxSelectType {
		public HeaderBoxSelectType() { }
	}
	public enum HeaderBoxType {
		ColumnHeader,
		RowHeader,
		FakeLastRow,
		FakeLastColumn,
	}
	public partial class HeaderFooter {
		public HeaderFooter() { }
	}
	public partial class HeaderFooterFormatTagProvider : DevExpress.XtraSpreadsheet.Layout.IHeaderFooterFormatTagProvider {
		public HeaderFooterFormatTagProvider() { }
		public HeaderFooterFormatTagProvider(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0) { }
	}
	public enum HeaderFooterLayoutItemType {
		FirstHeader,
		FirstFooter,
		EvenHeader,
		EvenFooter,
		OddHeader,
		OddFooter,
	}
	public partial class HeaderPage {
		public HeaderPage() { }
		public HeaderPage(object p0) { }
		public virtual bool ContainsPoint(System.Drawing.Point p0) { return default; }
	}
	public partial interface IGroupShapeHitTestProcessor {
		System.Drawing.Rectangle GetInnerDrawingBounds(int p0);
		int GetInnerDrawingIndex(System.Drawing.Point p0);
	}
	public partial interface IHeaderFooterFormatTagProvider {
	}
	public partial class IndicatorType {
		public IndicatorType() { }
	}
	public partial interface IPageClientSizeCalculator {
	}
	public partial interface ISelectionLayoutItem {
	}
	public partial interface ISelectionPainter {
		void Draw(DevExpress.XtraSpreadsheet.Layout.SparklineSelectionLayoutSubItem p0);
	}
	public partial interface IShapeHitTestProcessor {
		void Dispose();
		bool HitTest(System.Drawing.Point p0);
	}
	public partial interface IShapeLayoutInfo {
		void Dispose();
		System.Drawing.Rectangle GetBounds();
		bool HitTest(System.Drawing.Point p0);
		bool SelectionHitTest(System.Drawing.Point p0);
		void SetSelectionMargin(int p0);
		void SetupHitTestPen(float p0);
		System.Drawing.Rectangle InitialBounds { get; }
		dynamic ShapeTransform { get; }
	}
	public partial class ModelWorksheetView {
		public ModelWorksheetView() { }
		public static dynamic DefaultItem { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition FrozenCell { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition TopLeftCell { get; set; }
		public virtual int ZoomScale { get; set; }
		public virtual dynamic ZoomScaleNormal { get; set; }
	}
	public partial class Page {
		public Page() { }
		public Page(DevExpress.XtraSpreadsheet.Layout.DocumentLayout p0, DevExpress.XtraSpreadsheet.Model.Chartsheet p1, DevExpress.XtraSpreadsheet.Layout.PageGrid p2, DevExpress.XtraSpreadsheet.Layout.PageGrid p3) { }
		public virtual System.Drawing.Rectangle Bounds { get; set; }
		public virtual System.Drawing.Rectangle ClientBounds { get; set; }
		public virtual int ClientLeft { get; set; }
		public virtual int ClientTop { get; set; }
		public virtual dynamic DocumentLayout { get; set; }
		public virtual dynamic DrawingBoxes { get; set; }
		public virtual dynamic GridColumns { get; set; }
		public virtual dynamic GridRows { get; set; }
		public virtual dynamic ScaleFactor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Sheet { get; set; }
	}
	public partial class PageGrid {
		public PageGrid() { }
		public virtual DevExpress.XtraSpreadsheet.Layout.PageGridItem this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Layout.PageGridItem p0) { }
		public virtual int LookupNearItem(object p0) { return default; }
		public virtual int ActualExtent { get; set; }
		public virtual dynamic ActualFirst { get; set; }
		public virtual dynamic ActualFirstIndex { get; set; }
		public virtual dynamic ActualLast { get; set; }
		public virtual int ActualLastIndex { get; set; }
		public virtual int Count { get; set; }
		public virtual dynamic First { get; set; }
		public virtual dynamic Last { get; set; }
	}
	public partial class PageInfo {
		public PageInfo() { }
		public static System.Drawing.Size Size { get; set; }
	}
	public partial class Pages {
		public Pages() { }
		public static void Add(DevExpress.XtraSpreadsheet.TileLayout.Print.Page p0) { }
	}
	public partial class Panes : System.Collections.Generic.List<DevExpress.XtraSpreadsheet.TileLayout.View.Pane> {
		public Panes() { }
	}
	public partial class ParsedThingVariantValue {
		public ParsedThingVariantValue() { }
		public ParsedThingVariantValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
	}
	public partial class PreliminaryGridInfo {
		public PreliminaryGridInfo() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange PrintRange { get; set; }
	}
	public partial class PreliminaryPage {
		public PreliminaryPage() { }
		public virtual void RemoveLongTextBoxes(object p0, int p1, int p2) { }
		public virtual dynamic Boxes { get; set; }
		public virtual dynamic GridColumns { get; set; }
		public virtual dynamic GridRows { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Sheet { get; set; }
	}
	public partial class PrintRangeCalculator {
		public PrintRangeCalculator() { }
		public PrintRangeCalculator(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange CalculateWithoutDefinedName() { return default; }
	}
	public partial class RangeSelectionLayoutItem {
		public RangeSelectionLayoutItem() { }
		public RangeSelectionLayoutItem(DevExpress.XtraSpreadsheet.Layout.SelectionLayout p0, object p1, object p2) { }
		public virtual void Draw(DevExpress.XtraSpreadsheet.Layout.ISelectionPainter p0) { }
		public virtual void Update(DevExpress.XtraSpreadsheet.Layout.Page p0) { }
	}
	public partial class ScaleFactor {
		public ScaleFactor() { }
	}
	public partial class ScrollInfo {
		public ScrollInfo() { }
		public ScrollInfo(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, int p2, System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Layout.Page> p3, object p4, int p5, int p6) { }
	}
	public partial class SelectionLayout {
		public SelectionLayout() { }
	}
	public partial class SpreadsheetCursor {
		public SpreadsheetCursor() { }
	}
	public partial class SpreadsheetHitTestResult {
		public SpreadsheetHitTestResult() { }
		public SpreadsheetHitTestResult(object p0) { }
		public virtual bool IsValid(object p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition CellPosition { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Layout.HeaderTextBox HeaderBox { get; set; }
	}
	public partial class VerticalBorderBreaksCalculator {
		public VerticalBorderBreaksCalculator() { }
		public virtual void CalculateBreaks(DevExpress.XtraSpreadsheet.Layout.DocumentLayoutCalculatorBase p0, DevExpress.XtraSpreadsheet.Layout.Engine.PreliminaryRowCellsController p1) { }
	}
}
