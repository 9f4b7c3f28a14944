// Stand-in for namespace DevExpress.XtraSpreadsheet.Model (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Model {
	public enum ActiveXPersistenceStyle {
		PersistPropertyBag,
		PersistStreamInit,
		NotSet,
	}
	public partial class ActualBorderElementInfo {
		public ActualBorderElementInfo() { }
		public ActualBorderElementInfo(DevExpress.Export.Xl.XlBorderLineStyle p0, int p1, object p2) { }
		public ActualBorderElementInfo(object p0, object p1) { }
		public static DevExpress.XtraSpreadsheet.Model.ActualBorderElementInfo CreateDefault(DevExpress.Export.Xl.XlBorderLineStyle p0) { return default; }
		public virtual int ColorIndex { get; set; }
		public virtual bool IsConditionalFormat { get; set; }
		public virtual bool IsEmpty { get; set; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle LineStyle { get; set; }
	}
	public partial class ActualBorderInfo {
		public ActualBorderInfo() { }
	}
	public partial class ActualCellBorderAccessor {
		public ActualCellBorderAccessor() { }
		public virtual dynamic CheckEmptyBorder(DevExpress.XtraSpreadsheet.Model.BorderInfo p0) { return default; }
		public virtual bool CheckInsideBorder(object p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, DevExpress.XtraSpreadsheet.Model.CellPosition p2) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ActualBorderElementInfo CreateActualBorder(DevExpress.XtraSpreadsheet.Model.CellFormat p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ActualBorderElementInfo CreateActualBorder(DevExpress.XtraSpreadsheet.Model.IActualBorderInfo p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ActualBorderElementInfo CreateBorderElement(DevExpress.XtraSpreadsheet.Model.CellPositionWithActualBorderBase p0, DevExpress.XtraSpreadsheet.Model.ActualBorderInfo p1) { return default; }
		public virtual int GetLineColorIndex(DevExpress.XtraSpreadsheet.Model.BorderInfo p0) { return default; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle GetLineStyle(DevExpress.XtraSpreadsheet.Model.BorderInfo p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.ActualCellBorderAccessor Bottom { get; set; }
		public virtual dynamic Descriptor { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.ActualCellBorderAccessor Left { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.ActualCellBorderAccessor Right { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.ActualCellBorderAccessor Top { get; set; }
	}
	public partial class ActualTableStyleCellFormatting {
		public ActualTableStyleCellFormatting() { }
		public virtual void RegisterCellFormatting(object p0, DevExpress.XtraSpreadsheet.Model.TableStyleFormatBordersOutlineInfo p1) { }
		public virtual void Update(DevExpress.XtraSpreadsheet.Model.DisplayFormatAccumulator p0, DevExpress.XtraSpreadsheet.Model.DisplayFormatOptions p1, object p2) { }
	}
	public enum AffectedItemsAction {
		Paste,
	}
	public enum AffectedItemsType {
		Cell,
		RowColumn,
	}
	public partial class AnchorData {
		public virtual DevExpress.XtraSpreadsheet.Model.InternalSheetBase Sheet { get; set; }
		public AnchorData() { }
		public AnchorData(DevExpress.XtraSpreadsheet.Model.Chartsheet p0, object p1) { }
		public static DevExpress.XtraSpreadsheet.Model.AnchorPoint AnchorPointCalculator(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0, DevExpress.XtraSpreadsheet.Model.AnchorPoint p1, float p2, float p3) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.AnchorPoint CalculateAnchorPoint(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.AnchorPoint p1, float p2, float p3) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.AnchorPoint CalculateAnchorPoint(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.AnchorPoint p1, object p2, object p3) { return default; }
		public static dynamic CalculateAnchorPoint(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0, DevExpress.XtraSpreadsheet.Model.AnchorPoint p1, float p2, float p3) { return default; }
		public static float CalculateHeightByWidth(float p0, float p1, float p2) { return default; }
		public static float CalculateWidthByHeight(float p0, float p1, float p2) { return default; }
		public virtual void CheckAnchorPoints() { }
		public virtual void CopyFrom(object p0) { }
		public virtual System.Drawing.RectangleF GetDraggingBox(float p0) { return default; }
		public virtual dynamic GetResizingAnchorType() { return default; }
		public virtual void Move(float p0, float p1) { }
		public static bool NeedToSwap(object p0) { return default; }
		public static bool NeedToSwap(int p0) { return default; }
		public static DevExpress.Office.Drawing.PointD RotatePoint(DevExpress.Office.Drawing.PointD p0, double p1, double p2, float p3) { return default; }
		public virtual void SetAnchorTypeCore(DevExpress.XtraSpreadsheet.Model.AnchorType p0) { }
		public virtual void SetCoordinateXCore(float p0) { }
		public virtual void SetCoordinateYCore(float p0) { }
		public virtual void SetEndingPosition(object p0) { }
		public virtual void SetExtentCore(float p0, float p1) { }
		public virtual void SetIndependentHeightCore(float p0) { }
		public virtual void SetIndependentWidthCore(float p0) { }
		public virtual void SetResizingBehaviorCore(DevExpress.XtraSpreadsheet.Model.AnchorType p0) { }
		public virtual void SetStartingPosition(object p0) { }
		public virtual void ValidateCoordinateX() { }
		public virtual void ValidateCoordinateY() { }
		public virtual void ValidateHeight() { }
		public virtual void ValidateWidth() { }
		public virtual dynamic AnchorType { get; set; }
		public virtual float CoordinateX { get; set; }
		public virtual float CoordinateY { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic From { get; set; }
		public virtual float Height { get; set; }
		public virtual bool InvalidFromColumn { get; set; }
		public virtual bool InvalidFromRow { get; set; }
		public virtual bool InvalidToColumn { get; set; }
		public virtual bool InvalidToRow { get; set; }
		public virtual dynamic ResizingBehavior { get; set; }
		public virtual dynamic To { get; set; }
		public virtual float Width { get; set; }
	}
	public partial class AnchorPoint {
		public AnchorPoint() { }
		public AnchorPoint(object p0, object p1, object p2, object p3, object p4) { }
		public AnchorPoint(object p0, object p1, object p2, float p3, float p4) { }
		public AnchorPoint(object p0, int p1, int p2, float p3, float p4) { }
		public AnchorPoint(DevExpress.XtraSpreadsheet.Model.CellKey p0) { }
		public AnchorPoint(object p0) { }
		public AnchorPoint(object p0, int p1, int p2, int p3, int p4) { }
		public AnchorPoint(object p0, int p1, int p2, object p3, object p4) { }
		public virtual dynamic CellKey { get; set; }
		public virtual dynamic Col { get; set; }
		public virtual dynamic ColOffset { get; set; }
		public virtual dynamic Row { get; set; }
		public virtual dynamic RowOffset { get; set; }
	}
	public partial class AnchorPointPair {
		public AnchorPointPair() { }
		public AnchorPointPair(object p0, object p1) { }
		public AnchorPointPair(DevExpress.XtraSpreadsheet.Model.AnchorPoint p0, DevExpress.XtraSpreadsheet.Model.AnchorPoint p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
	}
	public partial class AnchorReadingHelper {
		public AnchorReadingHelper() { }
		public virtual float ColOffset { get; set; }
		public virtual float RowOffset { get; set; }
	}
	public enum AnchorType {
		TwoCell,
		Absolute,
		OneCell,
	}
	public enum AngleQuarter {
		FirstQuarter,
		LastQuarter,
		First,
		FourthPlus,
		Fourth,
	}
	public partial class AreaSeries : DevExpress.XtraSpreadsheet.Model.SeriesBase, DevExpress.XtraSpreadsheet.Model.ISeries {
		public AreaSeries() { }
		public AreaSeries(DevExpress.XtraSpreadsheet.Model.IChartView p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Arguments { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataPointCollection DataPoints { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ErrorBarsCollection ErrorBars { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual int Order { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PictureOptions PictureOptions { get; set; }
		public virtual dynamic SeriesType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.TrendlineCollection Trendlines { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Values { get; set; }
		public virtual dynamic View { get; set; }
	}
	public partial class ArrayFormula : DevExpress.XtraSpreadsheet.Model.FormulaBase {
		public virtual string GetBody(DevExpress.XtraSpreadsheet.Model.ICell p0) { return default; }
		public ArrayFormula() { }
		public ArrayFormula(DevExpress.XtraSpreadsheet.Model.CellRange p0, string p1) { }
		public ArrayFormula(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Range { get; set; }
	}
	public partial class ArrayFormulaPart : DevExpress.XtraSpreadsheet.Model.FormulaBase {
		public ArrayFormulaPart() { }
		public ArrayFormulaPart(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
	}
	public partial class ArrayFormulaRangeAndExpressionChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ArrayFormulaRangeAndExpressionChangedHistoryItem() { }
	}
	public partial class ArrayFormulaRangeChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ArrayFormulaRangeChangedHistoryItem() { }
	}
	public partial class AssertingErrorHandler : DevExpress.XtraSpreadsheet.Model.IErrorHandler {
		public AssertingErrorHandler() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ErrorHandlingResult HandleError(DevExpress.XtraSpreadsheet.Model.IModelErrorInfo p0) { return default; }
	}
	public enum AutoCompleteSuggestedObjectType {
		Function,
		Table,
		DefinedName,
	}
	public enum AutoCompleteSuggestionStyle {
		Excel,
		VS,
	}
	public partial class AutoFilterBase {
		public AutoFilterBase() { }
		public virtual void ClearFilter() { }
		public virtual void ReApplyFilter() { }
		public virtual void SetRange(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public virtual void SetRangeCore(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public virtual bool Enabled { get; set; }
		public virtual dynamic FilterColumns { get; set; }
		public virtual dynamic Range { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual dynamic SortState { get; set; }
	}
	public partial class AutoFilterColumn : DevExpress.Spreadsheet.AutoFilterColumn {
		public AutoFilterColumn() { }
		public AutoFilterColumn(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public virtual void AssignFormatIndex(int p0) { }
		public virtual void AssignInfoIndex(int p0) { }
		public virtual dynamic GetBatchUpdateChangeActions() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetColumnRange(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual bool ReplaceInfo(DevExpress.XtraSpreadsheet.Model.AutoFilterColumnDifferentialFormatIndexAccessor p0, DevExpress.XtraSpreadsheet.Model.DifferentialFormat p1, object p2) { return default; }
		public virtual void SetColumnIdCore(int p0) { }
		public virtual DevExpress.Office.MultiIndexBatchUpdateHelper BatchUpdateHelper { get; set; }
		public virtual dynamic ColumnId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CustomFilterCollection CustomFilters { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic FilterByTopOrder { get; set; }
		public virtual dynamic FilterCriteria { get; set; }
		public virtual dynamic FormatIndex { get; set; }
		public virtual bool HasFilter { get; set; }
		public virtual bool HiddenAutoFilterButton { get; set; }
		public virtual dynamic InfoIndex { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Top10FilterType Top10FilterType { get; set; }
		public virtual dynamic Top10FilterValue { get; set; }
		public virtual int TopOrBottomDoubleValue { get; set; }
	}
	public partial class AverageFormulaConditionalFormatting : DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting {
		public AverageFormulaConditionalFormatting() { }
		public AverageFormulaConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingAverageCondition p2, int p3) { }
		public virtual dynamic Condition { get; set; }
		public virtual dynamic StdDev { get; set; }
	}
	public partial class AxisBase {
		public virtual DevExpress.XtraSpreadsheet.Model.AxisBase CloneTo(object p0) { return default; }
		public AxisBase() { }
		public virtual void OnRangeInserting(DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext p0) { }
		public virtual void OnRangeRemoving(DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p0) { }
		public virtual void OnSheetRemoving(DevExpress.XtraSpreadsheet.Model.SheetRemovedFormulaWalker p0) { }
		public virtual void SetCrossesValueCore(double p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetPositionCore(DevExpress.XtraSpreadsheet.Model.AxisPosition p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AxisDataType AxisType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AxisBase CrossesAxis { get; set; }
		public virtual dynamic CrossesValue { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties MajorGridlines { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties MinorGridlines { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatOptions NumberFormat { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual dynamic Position { get; set; }
		public virtual dynamic Scaling { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; set; }
		public virtual dynamic Title { get; set; }
	}
	public partial class AxisDataType {
		public AxisDataType() { }
	}
	public enum AxisPosition {
		Left,
		Bottom,
	}
	public partial class BandFormat {
		public BandFormat() { }
		public BandFormat(DevExpress.XtraSpreadsheet.Model.IChart p0, int p1) { }
		public virtual dynamic BandId { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
	}
	public enum BarChartDirection {
		Column,
		Bar,
	}
	public partial class BarChartGrouping {
		public BarChartGrouping() { }
		public static DevExpress.XtraSpreadsheet.Model.BarChartGrouping Clustered { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.BarChartGrouping PercentStacked { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.BarChartGrouping Stacked { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.BarChartGrouping Standard { get; set; }
	}
	public partial class BarChartView : DevExpress.XtraSpreadsheet.Model.IChartView {
		public BarChartView() { }
		public BarChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetGapWidthCore(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetOverlapCore(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.BarChartDirection BarDirection { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual dynamic GapWidth { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.BarChartGrouping Grouping { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual dynamic Overlap { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SeriesLinesCollection SeriesLines { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class BarSeries : DevExpress.XtraSpreadsheet.Model.SeriesBase, DevExpress.XtraSpreadsheet.Model.ISeries {
		public BarSeries() { }
		public BarSeries(DevExpress.XtraSpreadsheet.Model.IChartView p0) { }
		public virtual void SetInvertIfNegativeCore(bool p0) { }
		public virtual void SetShapeCore(DevExpress.XtraSpreadsheet.Model.BarShape p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Arguments { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataPointCollection DataPoints { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ErrorBarsCollection ErrorBars { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic InvertIfNegative { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties InvertSolidFillFormat { get; set; }
		public virtual int Order { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PictureOptions PictureOptions { get; set; }
		public virtual dynamic SeriesType { get; set; }
		public virtual dynamic Shape { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.TrendlineCollection Trendlines { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Values { get; set; }
		public virtual dynamic View { get; set; }
	}
	public enum BarShape {
		Pyramid,
		Cylinder,
		Cone,
		Box,
	}
	public partial class BaseOptionChangedEventArgs : System.EventArgs {
		public BaseOptionChangedEventArgs() { }
		public BaseOptionChangedEventArgs(string p0, object p1, object p2) { }
	}
	public delegate void BaseOptionChangedEventHandler(object sender, DevExpress.XtraSpreadsheet.Model.BaseOptionChangedEventArgs e);
	public partial class BasicExpressionCreator {
		public BasicExpressionCreator() { }
		public static void CreateCellRangeExpression(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.BasicExpressionCreatorParameter p2, object p3, object p4) { }
		public static dynamic CreateExpressionForVariantValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0, object p1, object p2) { return default; }
		public static dynamic CreateExpressionForVariantValue(object p0, object p1, object p2) { return default; }
	}
	public enum BasicExpressionCreatorParameter {
		IgnoreAbsoluteReference,
		CreateConstantExpression,
		SameSheet,
		OtherSheet,
		CreatedExpressionContextSameAsCurrentWorksheet,
		CreatedExpressionContextIsNotInCurrentWorksheet,
	}
	public partial class BorderElementInfo {
		public BorderElementInfo() { }
		public static DevExpress.XtraSpreadsheet.Model.BorderElementInfo Create(object p0, object p1) { return default; }
	}
	public enum BorderIndex {
		Bottom,
		Right,
		Top,
		Left,
		Horizontal,
		Vertical,
	}
	public partial class BorderInfo {
		public BorderInfo() { }
		public virtual DevExpress.XtraSpreadsheet.Model.BorderInfo Clone() { return default; }
		public static bool CompareLineWeight(DevExpress.Export.Xl.XlBorderLineStyle p0, DevExpress.Export.Xl.XlBorderLineStyle p1) { return default; }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.IActualBorderInfo p0) { }
		public static bool EqualsBorder(DevExpress.XtraSpreadsheet.Model.BorderInfo p0, DevExpress.XtraSpreadsheet.Model.BorderInfo p1, object p2) { return default; }
		public static bool EqualsDiagonalBorders(DevExpress.XtraSpreadsheet.Model.BorderInfo p0, DevExpress.XtraSpreadsheet.Model.BorderInfo p1) { return default; }
		public static void SetEmptyBorder(DevExpress.XtraSpreadsheet.Model.BorderInfo p0, object p1) { }
		public static void SetEmptyDiagonalBorders(DevExpress.XtraSpreadsheet.Model.BorderInfo p0) { }
		public static dynamic BottomBorderAccessor { get; set; }
		public virtual int BottomColorIndex { get; set; }
		public virtual dynamic BottomLineStyle { get; set; }
		public virtual int DiagonalColorIndex { get; set; }
		public virtual bool DiagonalDown { get; set; }
		public virtual dynamic DiagonalLineStyle { get; set; }
		public virtual bool DiagonalUp { get; set; }
		public static dynamic HorizontalBorderAccessor { get; set; }
		public virtual int HorizontalColorIndex { get; set; }
		public virtual dynamic HorizontalLineStyle { get; set; }
		public static dynamic LeftBorderAccessor { get; set; }
		public virtual int LeftColorIndex { get; set; }
		public virtual dynamic LeftLineStyle { get; set; }
		public static dynamic LinePixelThicknessTable { get; set; }
		public static dynamic LineWeightTable { get; set; }
		public virtual bool Outline { get; set; }
		public virtual byte PackedOptions { get; set; }
		public static dynamic RightBorderAccessor { get; set; }
		public virtual int RightColorIndex { get; set; }
		public virtual dynamic RightLineStyle { get; set; }
		public static dynamic TopBorderAccessor { get; set; }
		public virtual int TopColorIndex { get; set; }
		public virtual dynamic TopLineStyle { get; set; }
		public static dynamic VerticalBorderAccessor { get; set; }
		public virtual int VerticalColorIndex { get; set; }
		public virtual dynamic VerticalLineStyle { get; set; }
	}
	public partial class BorderInfoBorderAccessor {
		public BorderInfoBorderAccessor() { }
		public virtual void SetColorIndex(DevExpress.XtraSpreadsheet.Model.BorderInfo p0, int p1) { }
		public virtual void SetLineStyle(DevExpress.XtraSpreadsheet.Model.BorderInfo p0, DevExpress.Export.Xl.XlBorderLineStyle p1) { }
	}
	public enum BorderLineStyle {
		None,
	}
	public partial class BorderOptionsBorderAccessor {
		public BorderOptionsBorderAccessor() { }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.BorderOptionsBorderAccessor(DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags p0) { return default; }
		public virtual void SetApplyColor(ref DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags p0, bool p1) { }
		public virtual void SetApplyLineStyle(ref DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags p0, bool p1) { }
	}
	public partial class BorderSideAccessor {
		public BorderSideAccessor() { }
		public virtual System.Drawing.Color GetLineColor(DevExpress.XtraSpreadsheet.Model.IActualBorderInfo p0) { return default; }
		public virtual int GetLineColorIndex(DevExpress.XtraSpreadsheet.Model.IActualBorderInfo p0) { return default; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle GetLineStyle(DevExpress.XtraSpreadsheet.Model.IActualBorderInfo p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.BorderSideAccessor Bottom { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.BorderSideAccessor Left { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.BorderSideAccessor Right { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.BorderSideAccessor Top { get; set; }
	}
	public partial class BrickStringFormat {
		public BrickStringFormat() { }
		public static dynamic Create(DevExpress.XtraPrinting.TextAlignment p0, bool p1) { return default; }
	}
	public partial class BrushInfo {
		public BrushInfo() { }
		public BrushInfo(System.Drawing.Brush p0, bool p1) { }
		public BrushInfo(object p0, object p1) { }
		public virtual System.Drawing.Brush Brush { get; set; }
		public virtual dynamic IsPermanent { get; set; }
	}
	public partial class BTreeSorter<T> : System.Collections.Generic.IEnumerable<T> {
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public BTreeSorter() { }
		public BTreeSorter(System.Collections.Generic.IComparer<T> p0, bool p1) { }
		public BTreeSorter(System.Collections.Generic.IComparer<T> p0) { }

		public virtual System.Collections.Generic.IEnumerator<T> GetEnumerator() { return default; }
		public virtual void Insert(T p0) { }

		public virtual System.Collections.Generic.Dictionary<int, int> OldToNewIndexesTable { get; set; }
	}
	public partial class BubbleSeries : DevExpress.XtraSpreadsheet.Model.SeriesBase, DevExpress.XtraSpreadsheet.Model.ISeries {
		public BubbleSeries() { }
		public BubbleSeries(DevExpress.XtraSpreadsheet.Model.IChartView p0) { }
		public virtual void SetBubble3DCore(bool p0) { }
		public virtual void SetBubbleSizeCore(DevExpress.XtraSpreadsheet.Model.IDataReference p0) { }
		public virtual void SetInvertIfNegativeCore(bool p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Arguments { get; set; }
		public virtual dynamic Bubble3D { get; set; }
		public virtual dynamic BubbleSize { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataPointCollection DataPoints { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ErrorBarsCollection ErrorBars { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic InvertIfNegative { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties InvertSolidFillFormat { get; set; }
		public virtual int Order { get; set; }
		public virtual dynamic SeriesType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.TrendlineCollection Trendlines { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Values { get; set; }
		public virtual dynamic View { get; set; }
	}
	public partial class CacheObjectIdTable {
		public CacheObjectIdTable() { }
		public static dynamic AdjustablePointObjectId { get; set; }
		public static dynamic AutoFilterColumnObjectId { get; set; }
		public static dynamic AxisObjectId { get; set; }
		public static dynamic BandFormatObjectId { get; set; }
		public static dynamic CellObjectId { get; set; }
		public static dynamic CellRangeObjectId { get; set; }
		public static dynamic ChartPivotFormatId { get; set; }
		public static dynamic ChartTextObjectId { get; set; }
		public static dynamic ChartTextParagraphTableId { get; set; }
		public static dynamic ChartViewObjectId { get; set; }
		public static dynamic ColorTransformObjectId { get; set; }
		public static dynamic ColumnObjectId { get; set; }
		public static dynamic CommentObjectId { get; set; }
		public static dynamic CommentRunObjectId { get; set; }
		public static dynamic ConditionalFormattingObjectId { get; set; }
		public static dynamic ConnectionObjectId { get; set; }
		public static dynamic CustomFilterObjectId { get; set; }
		public static dynamic DataLabelObjectId { get; set; }
		public static dynamic DataPointObjectId { get; set; }
		public static dynamic DataValidationObjectId { get; set; }
		public static dynamic DrawingBulletObjectId { get; set; }
		public static dynamic DrawingEffectObjectId { get; set; }
		public static dynamic DrawingFillObjectId { get; set; }
		public static dynamic DrawingStrokeUnderlineObjectId { get; set; }
		public static dynamic DrawingText3DObjectId { get; set; }
		public static dynamic DrawingTextAutoFitObjectId { get; set; }
		public static dynamic DrawingTextRunObjectId { get; set; }
		public static dynamic DrawingTextTabStopObjectId { get; set; }
		public static dynamic DrawingUnderlineFillObjectId { get; set; }
		public static dynamic ErrorBarsObjectId { get; set; }
		public static dynamic ExternalLinkObjectId { get; set; }
		public static dynamic FloatingObjectBaseObjectId { get; set; }
		public static dynamic GradientStopObjectId { get; set; }
		public static dynamic GuideObjectId { get; set; }
		public static dynamic HFPictureObjectId { get; set; }
		public static dynamic HyperlinkObjectId { get; set; }
		public static dynamic IgnoredErrorObjectId { get; set; }
		public static dynamic ImageObjectId { get; set; }
		public static dynamic InputCellObjectId { get; set; }
		public static dynamic LegendEntryObjectId { get; set; }
		public static dynamic MemberPropertyObjectId { get; set; }
		public static dynamic PathInstructionObjectId { get; set; }
		public static dynamic PathObjectId { get; set; }
		public static dynamic PivotAreaObjectId { get; set; }
		public static dynamic PivotAreaReferenceObjectId { get; set; }
		public static dynamic PivotCacheCalculatedItemId { get; set; }
		public static dynamic PivotCacheFieldObjectId { get; set; }
		public static dynamic PivotCacheObjectId { get; set; }
		public static dynamic PivotCacheRecordObjectId { get; set; }
		public static dynamic PivotChartFormatObjectId { get; set; }
		public static dynamic PivotConditionalFormatObjectId { get; set; }
		public static dynamic PivotDataFieldObjectId { get; set; }
		public static dynamic PivotFieldObjectId { get; set; }
		public static dynamic PivotFieldReferenceObjectId { get; set; }
		public static dynamic PivotFormatObjectId { get; set; }
		public static dynamic PivotHierarchyObjectId { get; set; }
		public static dynamic PivotItemObjectId { get; set; }
		public static dynamic PivotPageFieldObjectId { get; set; }
		public static dynamic PivotTableFilterObjectId { get; set; }
		public static dynamic PivotTableObjectId { get; set; }
		public static dynamic ReferenceObjectId { get; set; }
		public static dynamic RowObjectId { get; set; }
		public static dynamic ScenarioObjectId { get; set; }
		public static dynamic SeriesObjectId { get; set; }
		public static dynamic ShapePropertiesObjectId { get; set; }
		public static dynamic SharedFormulaObjectId { get; set; }
		public static dynamic SlicerCacheItemObjectId { get; set; }
		public static dynamic SlicerCacheObjectId { get; set; }
		public static dynamic SlicerObjectId { get; set; }
		public static dynamic SortConditionObjectId { get; set; }
		public static dynamic SparklineGroupObjectId { get; set; }
		public static dynamic SparklineObjectId { get; set; }
		public static dynamic TableColumnObjectId { get; set; }
		public static dynamic TableObjectId { get; set; }
		public static dynamic TableStyleObjectId { get; set; }
		public static dynamic TrendlineObjectId { get; set; }
	}
	public partial class CalculateNewPositionPairResult {
		public CalculateNewPositionPairResult() { }
		public CalculateNewPositionPairResult(DevExpress.XtraSpreadsheet.Model.PositionPair p0, int p1) { }
	}
	public delegate void CalculateStyleProperties();
	public partial class CalculationChain {
		public CalculationChain() { }
		public virtual void CalculateCell(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
		public virtual dynamic CellsChain { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
	}
	public partial class CategoryAxis : DevExpress.XtraSpreadsheet.Model.AxisBase {
		public CategoryAxis() { }
		public CategoryAxis(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual void SetTickLabelSkipCore(int p0) { }
		public virtual void SetTickMarkSkipCore(int p0) { }
		public virtual dynamic TickLabelSkip { get; set; }
		public virtual dynamic TickMarkSkip { get; set; }
	}
	public partial class Cell : DevExpress.XtraSpreadsheet.Model.CellBase {
		public Cell() { }
		public Cell(DevExpress.XtraSpreadsheet.Model.CellPosition p0, DevExpress.XtraSpreadsheet.Model.Worksheet p1) { }
		protected virtual int GetActualBorderBottomColorIndex() { return default; }
		protected virtual DevExpress.Export.Xl.XlBorderLineStyle GetActualBorderBottomLineStyle() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ActualBorderElementInfo GetActualBorderElement(DevExpress.XtraSpreadsheet.Model.ActualCellBorderAccessor p0) { return default; }
		protected virtual int GetActualBorderLeftColorIndex() { return default; }
		protected virtual DevExpress.Export.Xl.XlBorderLineStyle GetActualBorderLeftLineStyle() { return default; }
		protected virtual int GetActualBorderRightColorIndex() { return default; }
		protected virtual DevExpress.Export.Xl.XlBorderLineStyle GetActualBorderRightLineStyle() { return default; }
		protected virtual int GetActualBorderTopColorIndex() { return default; }
		protected virtual DevExpress.Export.Xl.XlBorderLineStyle GetActualBorderTopLineStyle() { return default; }
		public virtual bool IsIntersecting(dynamic p0) { return default; }
		public virtual dynamic ConditionalFormatAccumulator { get; set; }
		public virtual dynamic DifferentialFormatPropertyDescriptor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual bool HasContent { get; set; }
		public virtual bool HasFormula { get; set; }
		public virtual dynamic Position { get; set; }
		public virtual int StyleIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public partial class CellAlignmentInfo {
		public CellAlignmentInfo() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellAlignmentInfo Clone() { return default; }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.IActualCellAlignmentInfo p0) { }
		public virtual DevExpress.Export.Xl.XlHorizontalAlignment HorizontalAlignment { get; set; }
		public virtual byte Indent { get; set; }
		public virtual bool JustifyLastLine { get; set; }
		public virtual dynamic ReadingOrder { get; set; }
		public virtual int RelativeIndent { get; set; }
		public virtual bool ShrinkToFit { get; set; }
		public virtual int TextRotation { get; set; }
		public virtual DevExpress.Export.Xl.XlVerticalAlignment VerticalAlignment { get; set; }
		public virtual bool WrapText { get; set; }
	}
	public partial class CellBase {
		public CellBase() { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue Value { get; set; }
	}
	public partial class CellContentSnapshot : DevExpress.XtraSpreadsheet.Model.IAffectedItem {
		public CellContentSnapshot() { }
		public CellContentSnapshot(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
		public CellContentSnapshot(object p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IAffectedItemsVisitor p0) { }
	}
	public enum CellCycleCheckState {
		CycleDetected,
	}
	public partial class CellErrorFactory {
		public CellErrorFactory() { }
		public static dynamic GetErrorName(DevExpress.XtraSpreadsheet.Model.ICellError p0, DevExpress.XtraSpreadsheet.Model.NumberFormatContext p1) { return default; }
		public static dynamic GetErrorName(DevExpress.XtraSpreadsheet.Model.ICellError p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public static string GetErrorName(object p0, object p1) { return default; }
		public static bool TryCreateErrorByInvariantName(string p0, out DevExpress.XtraSpreadsheet.Model.ICellError p1) { p1 = default; return default; }
	}
	public partial class CellFormat : DevExpress.XtraSpreadsheet.Model.CellFormatBase {
		public CellFormat() { }
		public CellFormat(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void AssignBorderIndex(int p0) { }
		public virtual void AssignFontIndex(int p0) { }
		public virtual void AssignStyleIndex(int p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.BorderInfo ActualBorderInfo { get; set; }
		public virtual dynamic AlignmentIndex { get; set; }
		public virtual bool ApplyBorder { get; set; }
		public virtual bool ApplyFont { get; set; }
		public virtual dynamic BorderIndex { get; set; }
		public virtual dynamic BorderInfo { get; set; }
		public virtual dynamic FillIndex { get; set; }
		public virtual dynamic Flags { get; set; }
		public virtual int FontIndex { get; set; }
		public virtual dynamic FontInfo { get; set; }
		public virtual bool HasVisibleActualFill { get; set; }
		public virtual int NumberFormatIndex { get; set; }
		public virtual dynamic Style { get; set; }
		public virtual dynamic StyleIndex { get; set; }
	}
	public partial class CellFormatBase : DevExpress.XtraSpreadsheet.Model.IActualBorderInfo {
		public CellFormatBase() { }
		public virtual void AssignAlignmentIndex(int p0) { }
		public virtual void AssignAlignmentIndex(object p0) { }
		public virtual void AssignBorderIndex(int p0) { }
		public virtual void AssignBorderIndex(object p0) { }
		public virtual void AssignFillIndex(int p0) { }
		public virtual void AssignFontIndex(int p0) { }
		public virtual void AssignFontIndex(object p0) { }
		public virtual void AssignGradientFillInfoIndex(int p0) { }
		public virtual void AssignGradientFillInfoIndex(object p0) { }
		public virtual void AssignGradientStopInfoCollection(DevExpress.XtraSpreadsheet.Model.IGradientStopCollection p0) { }
		public virtual void AssignGradientStopInfoCollection(object p0) { }
		public virtual void AssignNumberFormatIndex(int p0) { }
		public virtual void AssignNumberFormatIndex(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellFormatBase Clone() { return default; }
		public virtual dynamic GetBatchUpdateChangeActions() { return default; }
		public virtual bool ReplaceInfo(object p0, object p1, object p2) { return default; }
		public virtual void Update(DevExpress.XtraSpreadsheet.Model.DisplayFormatAccumulator p0, DevExpress.XtraSpreadsheet.Model.DisplayFormatOptions p1, int p2, int p3) { }
		public virtual DevExpress.XtraSpreadsheet.Export.ICellAlignmentInfo Alignment { get; set; }
		public virtual dynamic AlignmentIndex { get; set; }
		public virtual dynamic AlignmentInfoAccessor { get; set; }
		public virtual DevExpress.Office.MultiIndexBatchUpdateHelper BatchUpdateHelper { get; set; }
		public virtual dynamic Border { get; set; }
		public virtual dynamic BorderIndex { get; set; }
		public static dynamic BorderIndexAccessor { get; set; }
		public virtual dynamic BorderInfoAccessor { get; set; }
		public virtual System.Drawing.Color BottomColor { get; set; }
		public virtual int BottomColorIndex { get; set; }
		public virtual dynamic BottomLineStyle { get; set; }
		public virtual System.Drawing.Color DiagonalColor { get; set; }
		public virtual dynamic DiagonalDownLineStyle { get; set; }
		public virtual dynamic DiagonalUpLineStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IFillInfo Fill { get; set; }
		public virtual dynamic FillChanger { get; set; }
		public virtual dynamic FillIndex { get; set; }
		public virtual dynamic FillInfoAccessor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags Flags { get; set; }
		public virtual dynamic FlagsIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IRunFontInfo Font { get; set; }
		public virtual dynamic FontIndex { get; set; }
		public virtual dynamic FontInfoAccessor { get; set; }
		public virtual string FormatString { get; set; }
		public virtual dynamic GradientFillInfoAccessor { get; set; }
		public virtual dynamic GradientFillInfoIndex { get; set; }
		public virtual System.Drawing.Color LeftColor { get; set; }
		public virtual int LeftColorIndex { get; set; }
		public virtual dynamic LeftLineStyle { get; set; }
		public virtual dynamic NumberFormatIndex { get; set; }
		public virtual dynamic NumberFormatInfoAccessor { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual System.Drawing.Color RightColor { get; set; }
		public virtual int RightColorIndex { get; set; }
		public virtual dynamic RightLineStyle { get; set; }
		public virtual System.Drawing.Color TopColor { get; set; }
		public virtual int TopColorIndex { get; set; }
		public virtual dynamic TopLineStyle { get; set; }
	}
	public partial class CellFormatCache {
		public CellFormatCache() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellFormatBase this[int p0] { get { return default; } set { } }
		public virtual int AddItem(DevExpress.XtraSpreadsheet.Model.CellFormatBase p0) { return default; }
		public virtual void Append(DevExpress.XtraSpreadsheet.Model.CellFormatBase p0) { }
		public virtual void Clear() { }
		public virtual int Count { get; set; }
		public virtual dynamic DefaultItem { get; set; }
	}
	public partial class CellIntervalRange : DevExpress.XtraSpreadsheet.Model.CellRange {
		public CellIntervalRange() { }
		public static dynamic CreateAllWorksheetRange(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellIntervalRange CreateColumnInterval(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, object p2, int p3, object p4) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellRange CreateColumnInterval(DevExpress.XtraSpreadsheet.Model.Worksheet p0, object p1, object p2, object p3, object p4) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellIntervalRange CreateColumnInterval(object p0, int p1, object p2, int p3, object p4) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellIntervalRange CreateRowInterval(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, object p2, int p3, object p4) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellRange CreateRowInterval(DevExpress.XtraSpreadsheet.Model.Worksheet p0, object p1, object p2, object p3, object p4) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellIntervalRange CreateRowInterval(object p0, int p1, object p2, int p3, object p4) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellRangeBase CreateRowInterval(object p0, object p1, object p2, object p3, object p4) { return default; }
		public virtual dynamic GetWithModifiedPositionType(object p0, object p1) { return default; }
		public virtual bool IsWholeWorksheetRange() { return default; }
		public virtual bool IsColumnInterval { get; set; }
		public virtual bool IsRowInterval { get; set; }
	}
	public partial class CellKey : DevExpress.XtraSpreadsheet.Model.ISheetPosition {
		public CellKey() { }
		public CellKey(long p0) { }
		public CellKey(object p0, object p1, object p2) { }
		public CellKey(object p0, int p1, int p2) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition GetPosition() { return default; }
		public virtual long ToLong() { return default; }
		public virtual int BottomRowIndex { get; set; }
		public virtual int LeftColumnIndex { get; set; }
		public virtual int RightColumnIndex { get; set; }
		public virtual int SheetId { get; set; }
		public virtual int TopRowIndex { get; set; }
	}
	public partial class CellOffset {
		public CellOffset() { }
		public CellOffset(int p0, int p1, DevExpress.XtraSpreadsheet.Model.CellOffsetType p2, DevExpress.XtraSpreadsheet.Model.CellOffsetType p3) { }
	}
	public enum CellOffsetType {
		Offset,
		Specific,
	}
	public partial class CellPosition {
		public virtual bool OutOfLimits() { return default; }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual void Write(DevExpress.Office.History.IHistoryWriter p0) { }
		public CellPosition() { }
		public CellPosition(int p0, object p1) { }
		public CellPosition(object p0, object p1) { }
		public CellPosition(int p0, int p1) { }
		public CellPosition(object p0, int p1) { }
		public CellPosition(int p0, ushort p1) { }
		public CellPosition(int p0, int p1, object p2, object p3) { }
		public CellPosition(int p0, int p1, DevExpress.XtraSpreadsheet.Model.PositionType p2, DevExpress.XtraSpreadsheet.Model.PositionType p3) { }
		public virtual dynamic AsAbsolute() { return default; }
		public virtual bool EqualsPosition(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual bool EqualsPosition(object p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellPosition Read(DevExpress.Office.History.IHistoryReader p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellPosition Read(dynamic p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellPosition Read(System.IO.BinaryReader p0) { return default; }
		public virtual dynamic ToKey(object p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellPosition UnionPosition(DevExpress.XtraSpreadsheet.Model.CellPosition p0, object p1, bool p2) { return default; }
		public virtual int Column { get; set; }
		public virtual dynamic ColumnType { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.CellPosition InvalidValue { get; set; }
		public virtual bool IsRelative { get; set; }
		public virtual bool IsValid { get; set; }
		public virtual int Row { get; set; }
		public virtual dynamic RowType { get; set; }
	}
	public partial class CellPositionOffset {
		public CellPositionOffset() { }
		public CellPositionOffset(int p0, int p1) { }
		public virtual dynamic ColumnOffset { get; set; }
		public static dynamic None { get; set; }
		public virtual dynamic RowOffset { get; set; }
	}
	public partial class CellPositionWithActualBorderFactory {
		public CellPositionWithActualBorderFactory() { }
		public static DevExpress.XtraSpreadsheet.Model.ICell CreateCellOverriddenBorder(DevExpress.XtraSpreadsheet.Model.ICell p0, DevExpress.XtraSpreadsheet.Model.CellRangesCachedRTree p1) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.ICell CreateFakeCellWithActualBorder(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, int p2, DevExpress.XtraSpreadsheet.Model.CellRangesCachedRTree p3, DevExpress.XtraSpreadsheet.Model.IActualBorderInfo p4) { return default; }
	}
	public partial class CellRange : DevExpress.XtraSpreadsheet.Model.CellRangeBase, DevExpress.XtraSpreadsheet.Model.ISheetPosition {
		public virtual DevExpress.XtraSpreadsheet.Model.CellPositionOffset GetCellPositionOffsetReverse(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public CellRange() { }
		public CellRange(DevExpress.XtraSpreadsheet.Model.ICellTable p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, DevExpress.XtraSpreadsheet.Model.CellPosition p2) { }
		public CellRange(DevExpress.XtraSpreadsheet.Model.ICellTable p0, dynamic p1, DevExpress.XtraSpreadsheet.Model.CellPosition p2) { }
		public CellRange(DevExpress.XtraSpreadsheet.Model.ICellTable p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, dynamic p2) { }
		public CellRange(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, dynamic p2) { }
		public CellRange(DevExpress.XtraSpreadsheet.Model.Worksheet p0, dynamic p1, dynamic p2) { }
		public CellRange(dynamic p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, DevExpress.XtraSpreadsheet.Model.CellPosition p2) { }
		public CellRange(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, DevExpress.XtraSpreadsheet.Model.CellPosition p2) { }
		public CellRange(object p0, object p1, object p2, object p3, object p4) { }
		public virtual void AddItemsTo(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ICell> p0, DevExpress.XtraSpreadsheet.Model.ISheetPosition p1) { }
		public virtual void ApplyFormat(DevExpress.XtraSpreadsheet.Model.CellFormatBase p0) { }
		public virtual void ApplyFormatIndex(int p0) { }
		public virtual void AssignValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void AssignValue(double p0) { }
		public virtual void BeginUpdate() { }
		public virtual void ChangeFormatIndex(int p0, object p1) { }
		public virtual void ClearContent() { }
		public virtual dynamic Clone() { return default; }
		public virtual dynamic Clone(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { return default; }
		public virtual bool ContainsCell(int p0, int p1) { return default; }
		public virtual bool ContainsCell(DevExpress.XtraSpreadsheet.Model.ICell p0) { return default; }
		public virtual bool ContainsCell(object p0, object p1) { return default; }
		public virtual bool ContainsMergedCells() { return default; }
		public virtual bool ContainsRange(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual void EndUpdate() { }
		public virtual bool EqualsPosition(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual bool EqualsPosition(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ExcludeRange(DevExpress.XtraSpreadsheet.Model.CellUnion p0) { return default; }
		public virtual dynamic ExcludeRange(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual dynamic ExcludeRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ExcludeRange(object p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Expand(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ExtractValue() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ExtractValueWithPrecision() { return default; }
		public virtual dynamic GetAllCellKeysEnumerable() { return default; }
		public virtual dynamic GetAllCellsEnumerable() { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICellBase> GetAllCellsEnumerator() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Layout.Engine.Commands.CellPositionEnumerator GetAllPositionsEnumerator() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPositionOffset GetCellPositionOffset(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual dynamic GetCellRelative(int p0, int p1) { return default; }
		public virtual dynamic GetExistingCellsEnumerable() { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICellBase> GetExistingCellsEnumerator(bool p0) { return default; }
		public virtual dynamic GetFirstCellUnsafe() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatResult GetFormatResult(DevExpress.XtraSpreadsheet.Model.NumberFormatParameters p0) { return default; }
		public virtual dynamic GetFormatResultCore(DevExpress.XtraSpreadsheet.Model.NumberFormat p0, DevExpress.XtraSpreadsheet.Model.NumberFormatParameters p1) { return default; }
		public virtual dynamic GetFormula() { return default; }
		public virtual dynamic GetResized(int p0, int p1, int p2, int p3) { return default; }
		public virtual dynamic GetResized(int p0, int p1, int p2, object p3) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetSubColumnRange(int p0, int p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetSubRange(int p0, int p1, object p2, object p3) { return default; }
		public virtual dynamic GetSubRange(int p0, int p1, int p2, int p3) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetSubRowRange(int p0, int p1) { return default; }
		public virtual dynamic GetSubRowRange(object p0, object p1) { return default; }
		public virtual dynamic GetWithModifiedPositionType(object p0) { return default; }
		public virtual dynamic HasCircularReferences() { return default; }
		public virtual bool HasData() { return default; }
		public virtual bool Includes(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual bool Includes(object p0) { return default; }
		public virtual bool Includes(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Intersection(object p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Intersection(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual dynamic IntersectionWith(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue IntersectionWith(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual bool Intersects(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual bool Intersects(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual bool Intersects(object p0) { return default; }
		public virtual bool IsColumnRangeInterval() { return default; }
		public virtual bool IsRelative() { return default; }
		public virtual bool IsRowRangeInterval() { return default; }
		public virtual bool IsVisible() { return default; }
		public virtual bool IsWholeWorksheetRange() { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellRange PrepareCellRangeBaseValue(dynamic p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, DevExpress.XtraSpreadsheet.Model.CellPosition p2) { return default; }
		public virtual void ReplaceFormulaByValue(string p0) { }
		public virtual void ReplaceFormulaByValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void ReplaceValueByValueCore(string p0) { }
		public virtual void ReplaceValueByValueCore(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void Resize(int p0, int p1, int p2, int p3) { }
		public virtual void SetCellFormatIndex(short p0) { }
		public virtual void SetFormattedValueClearExistingFormatting(DevExpress.XtraSpreadsheet.Model.FormattedVariantValue p0, bool p1) { }
		public virtual void SetFormula(DevExpress.XtraSpreadsheet.Model.Formula p0) { }
		public virtual void SetFormulaBody(string p0) { }
		public virtual void SetTextSmart(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ToRange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual void TransactedSetFormula(DevExpress.XtraSpreadsheet.Model.ArrayFormula p0) { }
		public static dynamic TryCreate(DevExpress.XtraSpreadsheet.Model.ICellTable p0, string p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange TryExcludeSubtotalRow() { return default; }
		public virtual dynamic TryGetCellRelative(int p0, int p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic ActualAlignment { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IActualApplyInfo ActualApplyInfo { get; set; }
		public virtual System.Drawing.Color ActualBackgroundColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IActualBorderInfo ActualBorder { get; set; }
		public virtual dynamic ActualFill { get; set; }
		public virtual dynamic ActualFont { get; set; }
		public virtual dynamic ActualFormat { get; set; }
		public virtual string ActualFormatString { get; set; }
		public virtual dynamic ActualProtection { get; set; }
		public virtual dynamic Alignment { get; set; }
		public virtual bool ApplyAlignment { get; set; }
		public virtual bool ApplyBorder { get; set; }
		public virtual bool ApplyFill { get; set; }
		public virtual bool ApplyFont { get; set; }
		public virtual bool ApplyNumberFormat { get; set; }
		public virtual bool ApplyProtection { get; set; }
		public virtual dynamic Border { get; set; }
		public virtual System.Drawing.Color BottomColor { get; set; }
		public virtual int BottomColorIndex { get; set; }
		public virtual dynamic BottomLineStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition BottomRight { get; set; }
		public virtual int BottomRowIndex { get; set; }
		public virtual int CellCount { get; set; }
		public virtual dynamic ColumnIndex { get; set; }
		public virtual dynamic ConditionalFormatAccumulator { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.WorkbookDataContext Context { get; set; }
		public virtual System.Drawing.Color DiagonalColor { get; set; }
		public virtual dynamic DiagonalDownLineStyle { get; set; }
		public virtual dynamic DiagonalUpLineStyle { get; set; }
		public virtual string DisplayText { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic FillChanger { get; set; }
		public virtual dynamic Font { get; set; }
		public virtual short FormatIndex { get; set; }
		public virtual dynamic FormatInfo { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.FormulaBase Formula { get; set; }
		public virtual string FormulaBody { get; set; }
		public virtual dynamic FormulaInfo { get; set; }
		public virtual bool HasContent { get; set; }
		public virtual bool HasError { get; set; }
		public virtual bool HasFormula { get; set; }
		public virtual bool HasNoValue { get; set; }
		public virtual bool HasVisibleFill { get; set; }
		public virtual int Height { get; set; }
		public virtual bool IsDateTime { get; set; }
		public virtual bool IsMerged { get; set; }
		public virtual dynamic Key { get; set; }
		public virtual System.Drawing.Color LeftColor { get; set; }
		public virtual int LeftColorIndex { get; set; }
		public virtual int LeftColumnIndex { get; set; }
		public virtual dynamic LeftLineStyle { get; set; }
		public virtual int NumberFormatIndex { get; set; }
		public virtual uint PackedFormat { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition Position { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeType RangeType { get; set; }
		public virtual System.Drawing.Color RightColor { get; set; }
		public virtual int RightColorIndex { get; set; }
		public virtual int RightColumnIndex { get; set; }
		public virtual dynamic RightLineStyle { get; set; }
		public virtual int RowIndex { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual int SheetId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellStyleBase Style { get; set; }
		public virtual string Text { get; set; }
		public virtual System.Drawing.Color TopColor { get; set; }
		public virtual int TopColorIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition TopLeft { get; set; }
		public virtual dynamic TopLineStyle { get; set; }
		public virtual dynamic TopRight { get; set; }
		public virtual int TopRowIndex { get; set; }
		public virtual dynamic Value { get; set; }
		public virtual int Width { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public partial class CellRangeBase {
		public virtual string ToString(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
		public CellRangeBase() { }
		public virtual dynamic Clone() { return default; }
		public virtual bool ContainsCell(object p0, object p1) { return default; }
		public virtual bool ContainsCell(int p0, int p1) { return default; }
		public virtual void EnlargeByMergedRanges() { }
		public virtual bool EqualsPosition(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ExcludeRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ExcludeRange(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ExcludeRange(object p0) { return default; }
		public virtual bool ForAll(System.Predicate<DevExpress.XtraSpreadsheet.Model.CellRange> p0) { return default; }
		public virtual void ForEach(System.Action<dynamic> p0) { }
		public virtual dynamic GetAllCellKeysEnumerable() { return default; }
		public virtual dynamic GetAllCellsEnumerable() { return default; }
		public virtual dynamic GetAreasEnumerable() { return default; }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.ICellBase> GetCellsForReadingEnumerable() { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICellBase> GetCellsForReadingEnumerator() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue GetCellValueRelative(int p0, int p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetCoveredRange() { return default; }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.ICellBase> GetExistingCellsEnumerable() { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICellBase> GetExistingCellsEnumerator(bool p0) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.VariantValue> GetExistingValuesEnumerator() { return default; }
		public virtual dynamic GetFirstCellUnsafe() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue GetFirstCellValue() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetFirstInnerCellRange() { return default; }
		public virtual dynamic GetWithModifiedPositionType(object p0) { return default; }
		public virtual bool Includes(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual bool Includes(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue IntersectionWith(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual dynamic Intersects(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual bool Intersects(object p0) { return default; }
		public virtual bool IsColumnRangeInterval() { return default; }
		public virtual bool IsEqualSurfacesWith(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual bool IsRowRangeInterval() { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellRangeBase MergeRanges(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase MergeWithRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.CellRangeBase TryParse(string p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual dynamic AreasCount { get; set; }
		public virtual dynamic BottomLeft { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition BottomRight { get; set; }
		public virtual int BottomRowIndex { get; set; }
		public virtual int CellCount { get; set; }
		public virtual int Height { get; set; }
		public virtual int LeftColumnIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeType RangeType { get; set; }
		public virtual int RightColumnIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition TopLeft { get; set; }
		public virtual int TopRowIndex { get; set; }
		public virtual int Width { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public partial class CellRangeForReadingEnumerator : System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICellBase> {
		public CellRangeForReadingEnumerator() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ICellBase Current { get { return default; } }
		object System.Collections.IEnumerator.Current { get { return Current; } }
		public virtual bool MoveNext() { return default; }
		public virtual void Reset() { }
		public virtual void Dispose() { }
		public CellRangeForReadingEnumerator(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, DevExpress.XtraSpreadsheet.Model.CellPosition p2) { }
	}
	public partial class CellRangeProtectionValidator {
		public CellRangeProtectionValidator() { }
		public virtual bool Validate(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
	}
	public partial class CellRangesCachedRTree {
		public CellRangesCachedRTree() { }
		public virtual void InsertRange(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRange> p0) { }
		public virtual void InsertRange(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Search(int p0, int p1) { return default; }
	}
	public partial class CellRangeToString {
		public CellRangeToString() { }
		public static string GetReferenceCommon(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, dynamic p1, object p2, object p3, object p4, bool p5) { return default; }
	}
	public enum CellRangeType {
		IntervalRange,
		UnionRange,
		Range,
		CellRange,
		SingleRange,
		SimpleRange,
	}
	public partial class CellRangeWithUnionCachedRTreeBase<T> {
		public CellRangeWithUnionCachedRTreeBase() { }
		protected virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase GetItemRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
	}
	public partial class CellReferenceParser {
		public static string ToString(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public CellReferenceParser() { }
		public static dynamic ColumnIndexToString(int p0) { return default; }
	}
	public partial class CellsForCopyEnumerable {
		public CellsForCopyEnumerable() { }
		public CellsForCopyEnumerable(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.RowsForCopyEnumerable p2, DevExpress.XtraSpreadsheet.Model.ICellsStore p3, DevExpress.XtraSpreadsheet.Model.ICellsStore p4) { }
		public CellsForCopyEnumerable(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, bool p2, DevExpress.XtraSpreadsheet.Model.RowsForCopyEnumerable p3, DevExpress.XtraSpreadsheet.Model.ICellsStore p4, DevExpress.XtraSpreadsheet.Model.ICellsStore p5) { }
		protected virtual bool CalculateIsReversedHorizontalEnumerator(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.CellsInRowForCopyEnumerable GetCellsInRowForCopyEnumerable(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.Row p2, DevExpress.XtraSpreadsheet.Model.Row p3, bool p4) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICell> GetEnumerator() { return default; }
		public virtual dynamic CurrentSourceCellkey { get; set; }
		public virtual dynamic CurrentTargetCellKey { get; set; }
		public virtual dynamic CutMode { get; set; }
		public virtual bool IsReversedCellsEnumerator { get; set; }
		public virtual dynamic RowsEnumerable { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ICell SourceCell { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange SourceRange { get; set; }
		public virtual dynamic TargetCell { get; set; }
		public virtual dynamic TargetRange { get; set; }
		public virtual dynamic WorksheetSource { get; set; }
	}
	public partial class CellsInRowForCopyEnumerable {
		public CellsInRowForCopyEnumerable() { }
		public CellsInRowForCopyEnumerable(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.Row p2, DevExpress.XtraSpreadsheet.Model.Row p3, int p4, int p5, bool p6) { }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICell> GetEnumerator() { return default; }
		protected virtual bool ShouldDeleteSourceObject(DevExpress.XtraSpreadsheet.Model.ICell p0) { return default; }
		protected virtual bool ValidateTargetObject() { return default; }
		public virtual dynamic CurrentSourceCellkey { get; set; }
		public virtual dynamic CurrentTargetCellKey { get; set; }
		public virtual dynamic CutMode { get; set; }
		public virtual dynamic IsSheetProtected { get; set; }
		public virtual dynamic SourceObjectCurrent { get; set; }
		public virtual dynamic TargetFar { get; set; }
		public virtual dynamic TargetNear { get; set; }
		public virtual dynamic TargetObjectCurrent { get; set; }
		public virtual dynamic TargetObjectIndexCurrent { get; set; }
	}
	public partial class CellStyleBase {
		public CellStyleBase() { }
		public virtual void SetHiddenCore(bool p0) { }
		public virtual void Update(DevExpress.XtraSpreadsheet.Model.DisplayFormatAccumulator p0, DevExpress.XtraSpreadsheet.Model.DisplayFormatOptions p1) { }
		public virtual dynamic FormatIndex { get; set; }
		public virtual dynamic IsBuiltIn { get; set; }
		public virtual bool IsHidden { get; set; }
		public virtual dynamic Name { get; set; }
		public virtual dynamic OutlineLevel { get; set; }
	}
	public partial class CellStyleCollection {
		public CellStyleCollection() { }
		public virtual event System.EventHandler CollectionChanged;
		public virtual DevExpress.XtraSpreadsheet.Model.CellStyleBase this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.CellStyleBase p0) { }
		public virtual void ForEach(System.Action<DevExpress.XtraSpreadsheet.Model.CellStyleBase> p0) { }
		public virtual int Count { get; set; }
	}
	public partial class CellStyleFormat : DevExpress.XtraSpreadsheet.Model.CellFormatBase {
		public CellStyleFormat() { }
		public CellStyleFormat(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual dynamic FillIndex { get; set; }
		public virtual dynamic Flags { get; set; }
		public virtual int FontIndex { get; set; }
	}
	public partial class CellUnion : DevExpress.XtraSpreadsheet.Model.CellRangeBase {
		public CellUnion() { }
		public CellUnion(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRangeBase> p0) { }
		public CellUnion(object p0, System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRangeBase> p1) { }
		public virtual bool CheckSheetSameness() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ExcludeRange(object p0) { return default; }
		public virtual bool HasIntersectedRanges() { return default; }
		public virtual bool HasNonConsistentRanges() { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRangeBase> InnerCellRanges { get; set; }
		public virtual dynamic Worksheet { get; set; }
	}
	public partial class CellValueFormatter {
		public CellValueFormatter() { }
		public static DevExpress.XtraSpreadsheet.Model.FormattedVariantValue GetValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0, string p1, object p2, bool p3) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.FormattedVariantValue GetValueCore(string p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1, bool p2) { return default; }
	}
	public enum CellValueType {
		Empty,
		Text,
		None,
		Unknown,
		Boolean,
		Error,
		DateTime,
		Numeric,
	}
	public partial class ChainPrecedentCode {
		public ChainPrecedentCode() { }
		public static dynamic ArrayFormulaRangeChainPrecedent { get; set; }
		public static dynamic Cell { get; set; }
		public static dynamic PrecedentList { get; set; }
		public static dynamic RangeChainPrecedent { get; set; }
		public static dynamic SharedFormula { get; set; }
		public static dynamic SharedFormulaEnlargedRangeChainPrecedent { get; set; }
	}
	public partial class ChangeAllSeriesOrdersCommand {
		public ChangeAllSeriesOrdersCommand() { }
		public static void Execute(DevExpress.XtraSpreadsheet.Model.IErrorHandler p0, object p1) { }
	}
	public partial class ChangeChartSeriesHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeChartSeriesHistoryItem() { }
	}
	public partial class Chart : DevExpress.XtraSpreadsheet.Model.IDrawingObject, DevExpress.XtraSpreadsheet.Model.IChart {
		public Chart() { }
		public Chart(DevExpress.XtraSpreadsheet.Model.DrawingObject p0) { }
		public Chart(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public Chart(DevExpress.XtraSpreadsheet.Model.Chartsheet p0) { }
		public virtual void BeginUpdate() { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.Chart p0) { }
		public virtual void CopyFromCore(DevExpress.XtraSpreadsheet.Model.Chart p0, object p1) { }
		public virtual void Deactivate() { }
		public virtual void EndUpdate() { }
		public virtual void EnlargeHeight(float p0) { }
		public virtual void EnlargeWidth(float p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPointPair GetActualAnchorPoints() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartReferencedRanges GetReferencedRanges() { return default; }
		public virtual float GetRotationAngleInDegrees() { return default; }
		public virtual void Invalidate() { }
		public virtual void MoveOnDrag(float p0, float p1, float p2) { }
		public virtual void OnRangeInserting(DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext p0) { }
		public virtual void OnRangeRemoving(DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p0) { }
		public virtual void ReduceHeight(float p0) { }
		public virtual void ReduceWidth(float p0) { }
		public virtual void Rotate(int p0) { }
		public virtual void SetIndependentHeight(float p0) { }
		public virtual void SetIndependentWidth(float p0) { }
		public virtual void SetIndexInCollection(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetStyleCore(int p0) { }
		public virtual void UpdateDataReferences() { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IDrawingObjectVisitor p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Services.ChartsUpdateDataWalker p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType AnchorType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ChartAntialiasing Antialiasing { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SurfaceOptions BackWall { get; set; }
		public virtual dynamic ColorMapOverride { get; set; }
		public virtual DevExpress.Office.Drawing.IFloatingContainer Container { get; set; }
		public virtual dynamic Controller { get; set; }
		public virtual float CoordinateX { get; set; }
		public virtual float CoordinateY { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.DataTableOptions DataTable { get; set; }
		public virtual dynamic DispBlanksAs { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObject DrawingObject { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObjectType DrawingType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SurfaceOptions Floor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		public virtual float Height { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual int IndexInCollection { get; set; }
		public virtual bool Is3DChart { get; set; }
		public virtual bool IsSupported { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Legend Legend { get; set; }
		public virtual dynamic LocksWithSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.GroupShape ParentGroup { get; set; }
		public virtual dynamic PivotFormats { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ChartPivotSource PivotSource { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PlotArea PlotArea { get; set; }
		public virtual dynamic PlotVisibleOnly { get; set; }
		public virtual dynamic PrimaryAxes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PrintSettings PrintSettings { get; set; }
		public virtual dynamic PrintsWithSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType ResizingBehavior { get; set; }
		public virtual dynamic SecondaryAxes { get; set; }
		public virtual dynamic SeriesDirection { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SurfaceOptions SideWall { get; set; }
		public virtual dynamic Style { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.TitleOptions Title { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.View3DOptions View3D { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartViewCollection Views { get; set; }
		public virtual float Width { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
		public virtual int ZOrder { get; set; }
	}
	public partial class ChartAppearanceColorInfo {
		public ChartAppearanceColorInfo() { }
		public static DevExpress.XtraSpreadsheet.Model.ChartAppearanceColorInfo Create(object p0, float p1) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.ChartAppearanceColorInfo Create(object p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.ChartAppearanceColorInfo Create(int p0) { return default; }
	}
	public partial class ChartAppearanceMarkersForDataPointsBuilder {
		public virtual int Style { get; set; }
		public ChartAppearanceMarkersForDataPointsBuilder() { }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.ChartAppearanceColorInfo GetLineColorInfo() { return default; }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.StyleMatrixElementType GetThemedFill() { return default; }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.StyleMatrixElementType GetThemedLine() { return default; }
	}
	public enum ChartAutoTextType {
		None,
		Auto,
		Axis,
		Title,
	}
	public partial class ChartAxisHelper {
		public ChartAxisHelper() { }
		public static void CheckArgumentAxis(DevExpress.XtraSpreadsheet.Model.IChartView p0, DevExpress.XtraSpreadsheet.Model.IDataReference p1) { }
	}
	public partial class ChartDataReference : DevExpress.XtraSpreadsheet.Model.IDataReference {
		public ChartDataReference() { }
		public ChartDataReference(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.ChartViewSeriesDirection p1, bool p2) { }
		public virtual void SetFormatCodeCore(string p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IDataReferenceVisitor p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue CachedValue { get; set; }
		public virtual dynamic Expression { get; set; }
		public virtual bool FakeNotAllowed { get; set; }
		public virtual string FormatCode { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.FormulaData FormulaData { get; set; }
		public virtual dynamic IsNumber { get; set; }
		public virtual bool PlotVisibleOnly { get; set; }
		public virtual dynamic SeriesDirection { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataReferenceValueType ValueType { get; set; }
	}
	public partial class ChartEx : DevExpress.XtraSpreadsheet.Model.IDrawingObject {
		public ChartEx() { }
		public ChartEx(DevExpress.XtraSpreadsheet.Model.DrawingObject p0) { }
		public ChartEx(DevExpress.XtraSpreadsheet.Model.Chartsheet p0, object p1) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.ChartEx p0) { }
		public virtual void EnlargeHeight(float p0) { }
		public virtual void EnlargeWidth(float p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPointPair GetActualAnchorPoints() { return default; }
		public virtual float GetRotationAngleInDegrees() { return default; }
		public virtual void MoveOnDrag(float p0, float p1, float p2) { }
		public virtual void ReduceHeight(float p0) { }
		public virtual void ReduceWidth(float p0) { }
		public virtual void Rotate(int p0) { }
		public virtual void SetIndependentHeight(float p0) { }
		public virtual void SetIndependentWidth(float p0) { }
		public virtual void SetIndexInCollection(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IDrawingObjectVisitor p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType AnchorType { get; set; }
		public virtual string ChartPart { get; set; }
		public virtual string ColorsPart { get; set; }
		public virtual DevExpress.Office.Drawing.IFloatingContainer Container { get; set; }
		public virtual float CoordinateX { get; set; }
		public virtual float CoordinateY { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObject DrawingObject { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObjectType DrawingType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		public virtual float Height { get; set; }
		public virtual bool ImportedFromOldVersion { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual int IndexInCollection { get; set; }
		public virtual dynamic NamespaceTable { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.GroupShape ParentGroup { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType ResizingBehavior { get; set; }
		public virtual string StylesPart { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
		public virtual float Width { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
		public virtual int ZOrder { get; set; }
	}
	public partial class ChartGrouping {
		public ChartGrouping() { }
		public static DevExpress.XtraSpreadsheet.Model.ChartGrouping PercentStacked { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.ChartGrouping Stacked { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.ChartGrouping Standard { get; set; }
	}
	public partial class ChartPivotFormat {
		public ChartPivotFormat() { }
	}
	public partial class ChartReferencedRanges {
		public ChartReferencedRanges() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase GetDataRangeCore(bool p0) { return default; }
	}
	public partial class ChartRichText : DevExpress.XtraSpreadsheet.Model.IChartText {
		public ChartRichText() { }
		public ChartRichText(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IChartTextVisitor p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartAutoTextType AutoTextType { get; set; }
		public virtual dynamic Paragraphs { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual string PlainText { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartTextType TextType { get; set; }
	}
	public enum ChartSeriesType {
		Surface,
		Area,
		Bar,
		Bubble,
		Line,
		Pie,
		Radar,
		Scatter,
	}
	public partial class ChartTextRef : DevExpress.XtraSpreadsheet.Model.IChartText {
		public ChartTextRef() { }
		public ChartTextRef(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IChartTextVisitor p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartAutoTextType AutoTextType { get; set; }
		public virtual string CachedValue { get; set; }
		public virtual dynamic Expression { get; set; }
		public virtual dynamic FormulaBody { get; set; }
		public virtual dynamic FormulaData { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual string PlainText { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartTextType TextType { get; set; }
	}
	public enum ChartTextType {
		None,
		Auto,
		Value,
		Ref,
		Rich,
	}
	public enum ChartType {
		ColumnClustered, StockVolumeHighLowClose, StockVolumeOpenHighLowClose
	}
	public partial class ChartUndoableCollection<T> {
		public ChartUndoableCollection() { }
		public ChartUndoableCollection(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.LegendEntry this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.LegendEntry p0) { }
		public virtual void ClearCore() { }
		public virtual DevExpress.XtraSpreadsheet.Model.LegendEntry DeserializeItem(DevExpress.Office.History.IHistoryReader p0) { return default; }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.LegendEntry> GetEnumerator() { return default; }
		public virtual int Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
	}
	public partial class ChartUndoableCollectionSupportsCopyFrom<T> {
		public ChartUndoableCollectionSupportsCopyFrom() { }
		public ChartUndoableCollectionSupportsCopyFrom(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ErrorBars this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.ErrorBars p0) { }
		public virtual void ClearCore() { }
		protected virtual DevExpress.XtraSpreadsheet.Model.ErrorBars CreateNewItem(DevExpress.XtraSpreadsheet.Model.ErrorBars p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ErrorBars DeserializeItem(DevExpress.Office.History.IHistoryReader p0) { return default; }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ErrorBars> GetEnumerator() { return default; }
		public virtual int Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
	}
	public partial class ChartViewCollection {
		public ChartViewCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartView this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.IChartView p0) { }
		public virtual void ClearCore() { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.IChartView> GetEnumerator() { return default; }
		public virtual int GetMaxSeriesIndex() { return default; }
		public virtual int GetSeriesCount() { return default; }
		public virtual int Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
	}
	public enum ChartViewSeriesDirection {
		Columns,
		Rows,
	}
	public enum ChartViewType {
		Surface,
		Surface3D,
		Area,
		Area3D,
		Bar,
		Bar3D,
		Bubble,
		Doughnut,
		Line,
		Line3D,
		OfPie,
		Pie,
		Pie3D,
		Radar,
		Scatter,
		Stock,
	}
	public enum CheckedState {
		Unchecked,
		MixedSelection,
	}
	public partial class ChoiceNamespaceTable {
		public ChoiceNamespaceTable() { }
		public virtual void Add(string p0, string p1) { }
		public virtual bool ContainsKey(string p0) { return default; }
		public virtual dynamic Values { get; set; }
	}
	public partial class ClearRangeFormatCommand {
		public ClearRangeFormatCommand() { }
		public ClearRangeFormatCommand(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.IErrorHandler p1) { }
		protected internal virtual void ExecuteCore() { }
		public virtual dynamic Range { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public enum ClipboardFormat {
	}
	public partial class ClipboardLinkParser {
		public ClipboardLinkParser() { }
		public static dynamic GetLocalizedRCLetters(System.Globalization.CultureInfo p0) { return default; }
	}
	public partial class CollapseExpandGroupCommandBase {
		public CollapseExpandGroupCommandBase() { }
		public CollapseExpandGroupCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0, DevExpress.XtraSpreadsheet.Model.GroupItem p1) { }
		protected virtual DevExpress.XtraSpreadsheet.DocumentCapability BehaviourOption { get; set; }
		protected virtual bool Collapse { get; set; }
		public virtual dynamic Options { get; set; }
	}
	public partial class ColorModelInfoHelper {
		public ColorModelInfoHelper() { }
		public static dynamic ConvertColorIndex(object p0, DevExpress.XtraSpreadsheet.Model.DocumentModel p1, DevExpress.XtraSpreadsheet.Model.DocumentModel p2) { return default; }
		public static int ConvertColorIndex(int p0, DevExpress.XtraSpreadsheet.Model.DocumentModel p1, DevExpress.XtraSpreadsheet.Model.DocumentModel p2) { return default; }
		public static dynamic ConvertColorIndex(dynamic p0, dynamic p1, dynamic p2) { return default; }
	}
	public partial class ColorScaleConditionalFormatting : DevExpress.XtraSpreadsheet.Model.ConditionalFormatting {
		public ColorScaleConditionalFormatting() { }
		public ColorScaleConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1) { }
		public ColorScaleConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.ColorScalePointData[] p2) { }
		public virtual System.Drawing.Color EvaluateColor(DevExpress.XtraSpreadsheet.Model.CellPosition p0, DevExpress.XtraSpreadsheet.Model.VariantValue p1) { return default; }
		public virtual System.Drawing.Color EvaluateColor(object p0, object p1) { return default; }
		public virtual void SetPointValueIndex(object p0, int p1) { }
		public virtual int ConditionalFormattingIndex { get; set; }
		public virtual System.Drawing.Color HighPointColor { get; set; }
		public virtual dynamic HighPointColorIndex { get; set; }
		public virtual dynamic HighPointValue { get; set; }
		public virtual dynamic HighPointValueIndex { get; set; }
		public virtual System.Drawing.Color LowPointColor { get; set; }
		public virtual dynamic LowPointColorIndex { get; set; }
		public virtual dynamic LowPointValue { get; set; }
		public virtual dynamic LowPointValueIndex { get; set; }
		public virtual System.Drawing.Color MiddlePointColor { get; set; }
		public virtual dynamic MiddlePointColorIndex { get; set; }
		public virtual dynamic MiddlePointValue { get; set; }
		public virtual dynamic MiddlePointValueIndex { get; set; }
	}
	public partial class ColorScalePointData {
		public ColorScalePointData() { }
		public ColorScalePointData(DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject p0, System.Drawing.Color p1) { }
	}
	public partial class Column : DevExpress.XtraSpreadsheet.Model.IActualBorderInfo, DevExpress.XtraSpreadsheet.Model.IFormatBaseBatchUpdateable {
		public Column() { }
		public virtual void BeginUpdate() { }
		public virtual void EndUpdate() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IActualBorderInfo ActualBorder { get { return this; } }
		public virtual dynamic Alignment { get; set; }
		public virtual bool ApplyAlignment { get; set; }
		public virtual bool ApplyBorder { get; set; }
		public virtual bool ApplyFill { get; set; }
		public virtual bool ApplyFont { get; set; }
		public virtual bool ApplyNumberFormat { get; set; }
		public virtual dynamic Border { get; set; }
		public virtual dynamic FillChanger { get; set; }
		public virtual dynamic Font { get; set; }
		public Column(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, int p2) { }
		public virtual void AssignCellFormatIndex(int p0) { }
		public virtual void AssignInfoIndex(int p0) { }
		public virtual void AssignWidthIndex(int p0) { }
		public virtual void ChangeIndexCore(object p0, int p1, object p2) { }
		public virtual dynamic ActualProtection { get; set; }
		public virtual bool ApplyProtection { get; set; }
		public virtual bool ApplyStyle { get; set; }
		public virtual System.Drawing.Color BottomColor { get; set; }
		public virtual int BottomColorIndex { get; set; }
		public virtual dynamic BottomLineStyle { get; set; }
		public static dynamic CellFormatIndexAccessor { get; set; }
		public virtual System.Drawing.Color DiagonalColor { get; set; }
		public virtual dynamic DiagonalDownLineStyle { get; set; }
		public virtual dynamic DiagonalUpLineStyle { get; set; }
		public virtual int EndIndex { get; set; }
		public virtual int FormatIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellFormat FormatInfo { get; set; }
		public virtual dynamic HasVisibleFill { get; set; }
		public virtual int Index { get; set; }
		public virtual dynamic InfoIndex { get; set; }
		public virtual bool IsHidden { get; set; }
		public virtual bool IsVisible { get; set; }
		public virtual System.Drawing.Color LeftColor { get; set; }
		public virtual int LeftColorIndex { get; set; }
		public virtual dynamic LeftLineStyle { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual System.Drawing.Color RightColor { get; set; }
		public virtual int RightColorIndex { get; set; }
		public virtual dynamic RightLineStyle { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual int StartIndex { get; set; }
		public virtual System.Drawing.Color TopColor { get; set; }
		public virtual int TopColorIndex { get; set; }
		public virtual dynamic TopLineStyle { get; set; }
		public virtual dynamic WidthIndex { get; set; }
	}
	public partial class ColumnCollection {
		public ColumnCollection() { }
		public virtual void ForEach(System.Action<DevExpress.XtraSpreadsheet.Model.Column> p0) { }
		public virtual void ResetTryGetColumnIndexCache() { }
		public virtual int Count { get; set; }
		public virtual System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.Column> InnerList { get; set; }
	}
	public partial class ColumnComparable : System.IComparable<DevExpress.XtraSpreadsheet.Model.Column> {
		public ColumnComparable() { }
		public ColumnComparable(int p0) { }
		public ColumnComparable(object p0) { }
		public virtual int CompareTo(DevExpress.XtraSpreadsheet.Model.Column p0) { return default; }
	}
	public partial class ColumnsBordersModifier {
		public ColumnsBordersModifier() { }
		public ColumnsBordersModifier(int p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.MergedBorderInfo p2) { }
		public virtual void Apply(DevExpress.XtraSpreadsheet.Model.RangeFormatModifierCollection p0) { }
		protected virtual void ApplyCore(DevExpress.XtraSpreadsheet.Model.RangeFormatModifierCollection p0) { }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetExistingRowsWithFomatting(int p0, object p1) { return default; }
		protected internal virtual void ModifyCells(DevExpress.XtraSpreadsheet.Model.RangeFormatModifierCollection p0) { }
		public virtual void ModifyExistingCells(DevExpress.XtraSpreadsheet.Model.RangeFormatModifierCollection p0) { }
		public virtual void ModifyInsideColumnsCore(object p0, int p1, int p2) { }
		public virtual bool PerformCreateIsolatedColumn(DevExpress.XtraSpreadsheet.Model.Column p0, object p1, object p2, object p3, object p4) { return default; }
		public virtual void SetBorders(DevExpress.XtraSpreadsheet.Model.Column p0, object p1, object p2, object p3, object p4, object p5, object p6) { }
		public virtual dynamic Columns { get; set; }
		public virtual dynamic HasLeftBorder { get; set; }
		public virtual dynamic HasVerticalBorder { get; set; }
		public virtual dynamic LeftColorIndex { get; set; }
		public virtual dynamic LeftLineStyle { get; set; }
		public virtual dynamic RowsBordersModifier { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.RangeFormatModifierType Type { get; set; }
		public virtual dynamic VerticalColorIndex { get; set; }
		public virtual dynamic VerticalLineStyle { get; set; }
	}
	public partial class ColumnsChangedEventArgs {
		public ColumnsChangedEventArgs() { }
		public ColumnsChangedEventArgs(string p0, int p1, int p2) { }
	}
	public partial class ColumnsChangingEventArgs {
		public ColumnsChangingEventArgs() { }
		public ColumnsChangingEventArgs(object p0, int p1, int p2) { }
		public virtual bool Cancel { get; set; }
	}
	public partial class ColumnsLayoutVisibleCellsEnumerator : System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICell> {
		public ColumnsLayoutVisibleCellsEnumerator() { }
		public ColumnsLayoutVisibleCellsEnumerator(System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.IColumnRange> p0, DevExpress.XtraSpreadsheet.Model.Row p1, int p2, int p3) { }
		public virtual void Dispose() { }
		public virtual bool MoveNext() { return default; }
		public virtual void Reset() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ICell Current { get; set; }
		object System.Collections.IEnumerator.Current { get { return Current; } }
	}
	public partial class Comment {
		public Comment() { }
		public Comment(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, int p2, int p3) { }
		public virtual string GetNormalizedLineBreaksPlainText() { return default; }
		public virtual string GetPlainText() { return default; }
		public virtual void SetPlainText(string p0) { }
		public virtual dynamic AuthorId { get; set; }
		public virtual dynamic Reference { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CommentRunCollection Runs { get; set; }
		public virtual dynamic Shape { get; set; }
		public virtual dynamic ShapeId { get; set; }
		public virtual bool Visible { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
		public virtual dynamic Worksheet { get; set; }
	}
	public partial class CommentCollection {
		public CommentCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.Comment p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Comment> GetEnumerator() { return default; }
		public virtual int Count { get; set; }
	}
	public partial class CommentRun {
		public CommentRun() { }
		public CommentRun(DevExpress.XtraSpreadsheet.Model.Worksheet p0, string p1) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual dynamic Index { get; set; }
		public virtual dynamic Info { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual string Text { get; set; }
	}
	public partial class CommentRunCollection {
		public CommentRunCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CommentRun this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.CommentRun p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.CommentRun> GetEnumerator() { return default; }
		public virtual int Count { get; set; }
	}
	public partial class ComplexNumberFormat : System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.NumberFormatting.SimpleNumberFormat>, DevExpress.XtraSpreadsheet.Model.INumberFormat {
		public ComplexNumberFormat() { }
		public virtual void AppendFormat(System.Text.StringBuilder p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.INumberFormat Clone() { return default; }
		public virtual void DecreaseDecimal() { }
		public virtual bool EnclosedInParenthesesForPositive() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatResult Format(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.Model.NumberFormatContext p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatDesignator GetDesignators(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatType GetType(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual bool HasColorForPositiveOrNegative() { return default; }
		public virtual void IncreaseDecimal() { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue Round(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual bool IsTimeFormat { get; set; }
		public virtual int SimpleFormatCount { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatType Type { get; set; }
	}
	public partial class ConditionalFormatting {
		public ConditionalFormatting() { }
		public virtual void InvalidateOrMarkDeleted() { }
		public virtual void SetCellRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public virtual void SetCellRangeNoHistoryAndRebindComparer(object p0) { }
		public virtual void SetPriorityCore(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoCreator p0) { }
		public virtual bool Visit(DevExpress.XtraSpreadsheet.Model.IConditionalFormattingVisitor p0) { return default; }
		public virtual bool Visit(DevExpress.XtraSpreadsheet.Model.ConditionalFormatUpdaterBase p0) { return default; }
		public virtual bool Visit(DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCalculationVisitor p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase CellRange { get; set; }
		public virtual int ConditionalFormattingIndex { get; set; }
		public virtual int DifferentialFormatIndex { get; set; }
		public virtual bool IsPivot { get; set; }
		public virtual bool IsValid { get; set; }
		public virtual int Priority { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Sheet { get; set; }
		public virtual bool StopIfTrue { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingType Type { get; set; }
	}
	public enum ConditionalFormattingAverageCondition {
		AboveAverage,
		BelowAverage,
	}
	public partial class ConditionalFormattingCollection {
		public ConditionalFormattingCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddCore(object p0) { }
		public virtual void AddWithPrioritiesCorrection(object p0) { }
		public virtual bool CanApplyNumberFormat(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual void ChangeIndex(object p0, int p1) { }
		public virtual bool CheckCell(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual void CorrectPriorities(bool p0) { }
		public virtual dynamic GetConditionalFormattings(object p0, object p1) { return default; }
		public virtual dynamic GetConditionalFormattings(DevExpress.XtraSpreadsheet.Model.CellPosition p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1) { return default; }
		public System.Collections.Generic.IEnumerator<dynamic> GetEnumerator() { return default; }
		public virtual int IndexOf(object p0) { return default; }
		public virtual void Insert(int p0, object p1) { }
		public virtual void Remove(object p0) { }
		public virtual void SubtractCellRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, object p1) { }
		public virtual void UpdateAccumulator(DevExpress.XtraSpreadsheet.Model.ConditionalFormattingFormatAccumulator p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, DevExpress.XtraSpreadsheet.Model.VariantValue p2) { }
		public virtual int Count { get; set; }
	}
	public partial class ConditionalFormattingCustomIcon {
		public ConditionalFormattingCustomIcon() { }
		public ConditionalFormattingCustomIcon(DevExpress.XtraSpreadsheet.Model.IconSetType p0, int p1) { }
		public ConditionalFormattingCustomIcon(DevExpress.XtraSpreadsheet.Model.IconSetType p0, object p1) { }
		public virtual dynamic IconIndex { get; set; }
		public virtual dynamic IconSet { get; set; }
	}
	public enum ConditionalFormattingDataBarAxisPosition {
		
	}
	public enum ConditionalFormattingDataBarDirection {
		
	}
	public enum ConditionalFormattingExpressionCondition {
		ExpressionIsTrue,
		EqualTo,
		GreaterThan,
		GreaterThanOrEqual,
		InequalTo,
		LessThan,
		LessThanOrEqual,
	}
	public partial class ConditionalFormattingInfo {
		public ConditionalFormattingInfo() { }
		public virtual void Read(System.IO.BinaryReader p0) { }
		public virtual bool IsPivot { get; set; }
		public virtual bool StopIfTrue { get; set; }
	}
	public partial class ConditionalFormattingOperator {
		public ConditionalFormattingOperator() { }
	}
	public enum ConditionalFormattingRangeCondition {
		Between,
	}
	public enum ConditionalFormattingRankCondition {
		TopByPercent,
		BottomByPercent,
		Top,
	}
	public partial class ConditionalFormattingRelativeReferenceChecker {
		public ConditionalFormattingRelativeReferenceChecker() { }
		public virtual bool HasRelativeReferences(object p0) { return default; }
		public virtual bool HasRelativeReferences(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { return default; }
	}
	public enum ConditionalFormattingRuleType {
		AboveOrBelowAverage,
		BeginsWithText,
		ContainsText,
		EndsWithText,
		NotContainsText,
		CellIsBlank,
		ContainsErrors,
		DuplicateValues,
		CellIsNotBlank,
		NotContainsErrors,
		UniqueValue,
		InsideDatePeriod,
		TopOrBottomValue,
		CompareWithFormulaResult,
		ExpressionIsTrue,
		Expression,
	}
	public enum ConditionalFormattingSpecialCondition {
		ContainBlanks,
		ContainNonBlanks,
		ContainError,
		NotContainError,
		ContainUniqueValue,
		ContainDuplicateValue,
	}
	public enum ConditionalFormattingTextCondition {
		BeginsWith,
		Contains,
		EndsWith,
	}
	public enum ConditionalFormattingTimePeriod {
	}
	public enum ConditionalFormattingType {
		Formula,
		ColorScale,
		DataBar,
		IconSet,
		Expression,
	}
	public partial class ConditionalFormattingValueObject {
		public ConditionalFormattingValueObject() { }
		public ConditionalFormattingValueObject(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType p1, string p2, bool p3) { }
		public virtual dynamic IsGreaterOrEqual { get; set; }
		public virtual dynamic Value { get; set; }
		public virtual dynamic ValueType { get; set; }
	}
	public enum ConditionalFormattingValueObjectType {
		Unknown,
		AutoMax,
		AutoMin,
		Max,
		Min,
		Formula,
		Num,
		Percentile,
		Percent,
	}
	public partial class ConditionCalculationResult {
		public ConditionCalculationResult() { }
		public static DevExpress.XtraSpreadsheet.Model.ConditionCalculationResult False { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.ConditionCalculationResult True { get; set; }
	}
	public partial class ConnectionShapeLocks : DevExpress.Office.Drawing.IDrawingLocks {
		public ConnectionShapeLocks() { }
		public ConnectionShapeLocks(object p0) { }
	}
	public partial class CopyFormulaGatherAllDefinedNamesRPNVisitor {
		public CopyFormulaGatherAllDefinedNamesRPNVisitor() { }
		public CopyFormulaGatherAllDefinedNamesRPNVisitor(DevExpress.XtraSpreadsheet.Model.ICopyEverythingArguments p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingNameX p0) { }
		public virtual dynamic ThingsWithExternalSheetDefinitions { get; set; }
	}
	public partial class CreateChartCommand : DevExpress.XtraSpreadsheet.Model.CreateEmptyChartCommand {
		public CreateChartCommand() { }
		public CreateChartCommand(DevExpress.XtraSpreadsheet.Model.Chartsheet p0, object p1, DevExpress.XtraSpreadsheet.Model.ChartType p2, DevExpress.XtraSpreadsheet.Model.CellRange p3) { }
		public CreateChartCommand(DevExpress.XtraSpreadsheet.Model.Chartsheet p0, object p1, object p2, DevExpress.XtraSpreadsheet.Model.CellRange p3) { }
		public virtual bool Execute() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDrawingObject Chart { get; set; }
	}
	public partial class CreateEmptyChartCommand {
		public CreateEmptyChartCommand() { }
		public CreateEmptyChartCommand(DevExpress.XtraSpreadsheet.Model.Chartsheet p0, object p1, DevExpress.XtraSpreadsheet.Model.ChartType p2) { }
		public CreateEmptyChartCommand(DevExpress.XtraSpreadsheet.Model.Chartsheet p0, object p1, object p2) { }
		public virtual bool Execute() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDrawingObject Chart { get; set; }
	}
	public partial class CustomFilter {
		public CustomFilter() { }
		public virtual void UpdateNumericValue(object p0, bool p1) { }
		public virtual dynamic FilterOperator { get; set; }
		public virtual bool IsBlank { get; set; }
		public virtual string Value { get; set; }
	}
	public partial class CustomFilterCollection {
		public CustomFilterCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CustomFilter this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.CustomFilter p0) { }
		public virtual void SetCriterionAndCore(bool p0) { }
		public virtual int Count { get; set; }
		public virtual dynamic CriterionAnd { get; set; }
	}
	public partial class CustomFunction : DevExpress.XtraSpreadsheet.Model.ISpreadsheetFunction {
		public CustomFunction() { }
		public CustomFunction(DevExpress.Spreadsheet.Functions.ICustomFunction p0, DevExpress.XtraSpreadsheet.Model.FunctionParameterCollection p1) { }
		public static bool ValidateName(string p0) { return default; }
		public virtual dynamic IsVolatile { get; set; }
		public virtual string Name { get; set; }
		public virtual DevExpress.Spreadsheet.Functions.ICustomFunction NativeCustomFunction { get; set; }
		public virtual dynamic Parameters { get; set; }
		public virtual dynamic ReturnDataType { get; set; }
	}
	public partial class CustomFunctionDescription {
		public CustomFunctionDescription() { }
		public virtual string Description { get; set; }
		public virtual dynamic ParametersDescription { get; set; }
		public virtual dynamic ParametersName { get; set; }
		public virtual dynamic ReturnTypes { get; set; }
	}
	public partial class CustomXmlPart {
		public CustomXmlPart() { }
		public CustomXmlPart(System.Xml.XmlDocument p0) { }
		public virtual string CustomXmlGuid { get; set; }
		public virtual dynamic CustomXmlPartDocument { get; set; }
	}
	public partial class CustomXmlPartCollection {
		public CustomXmlPartCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CustomXmlPart this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.CustomXmlPart p0) { }
		public virtual void Clear() { }
		public virtual int Count { get; set; }
	}
	public partial class CutRangeOperation {
		public CutRangeOperation() { }
		public CutRangeOperation(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public CutRangeOperation(DevExpress.XtraSpreadsheet.Model.SourceTargetRangesForCopy p0) { }
		protected virtual bool CheckPasteSingleCellToMergedRange(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CheckTargetRangeIntersectMultipleTables(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		protected virtual bool ShouldAskToUnmergeCells(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRange> p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, bool p2) { return default; }
	}
	public partial class DataBarConditionalFormatting : DevExpress.XtraSpreadsheet.Model.ConditionalFormatting {
		public DataBarConditionalFormatting() { }
		public DataBarConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject p2, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject p3, object p4) { }
		public DataBarConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1) { }
		public virtual dynamic Evaluate(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { return default; }
		public virtual void SetBoundIndex(object p0, int p1) { }
		public virtual System.Drawing.Color AxisColor { get; set; }
		public virtual dynamic AxisColorIndex { get; set; }
		public virtual dynamic AxisPosition { get; set; }
		public virtual System.Drawing.Color BorderColor { get; set; }
		public virtual dynamic BorderColorIndex { get; set; }
		public virtual System.Drawing.Color Color { get; set; }
		public virtual dynamic ColorIndex { get; set; }
		public virtual int ConditionalFormattingIndex { get; set; }
		public virtual dynamic Direction { get; set; }
		public virtual bool GradientFill { get; set; }
		public virtual dynamic HighBound { get; set; }
		public virtual dynamic HighBoundIndex { get; set; }
		public virtual dynamic LowBound { get; set; }
		public virtual dynamic LowBoundIndex { get; set; }
		public virtual int MaxLength { get; set; }
		public virtual int MinLength { get; set; }
		public virtual System.Drawing.Color NegativeValueBorderColor { get; set; }
		public virtual dynamic NegativeValueBorderColorIndex { get; set; }
		public virtual System.Drawing.Color NegativeValueColor { get; set; }
		public virtual dynamic NegativeValueColorIndex { get; set; }
		public virtual dynamic Priority { get; set; }
		public virtual bool ShowValue { get; set; }
	}
	public partial class DataBarConditionalFormattingInfo : DevExpress.XtraSpreadsheet.Model.ConditionalFormattingInfo {
		public DataBarConditionalFormattingInfo() { }
		public virtual dynamic AxisPosition { get; set; }
		public virtual dynamic Direction { get; set; }
		public virtual dynamic GradientFill { get; set; }
		public virtual int MaxWidth { get; set; }
		public virtual int MinWidth { get; set; }
		public virtual dynamic ShowValue { get; set; }
	}
	public enum DataBindingDirection {
		RangeUpdate,
		DataSourceUpdate,
	}
	public partial class DataBindingErrorInfo : DevExpress.XtraSpreadsheet.Model.IModelErrorInfo {
		public DataBindingErrorInfo() { }
		public DataBindingErrorInfo(object p0) { }
		public DataBindingErrorInfo(DevExpress.XtraSpreadsheet.Model.ModelErrorType p0) { }
		public virtual dynamic ErrorType { get; set; }
	}
	public partial class DataComponentInfoList {
		public virtual int Add(DevExpress.XtraSpreadsheet.DataComponentInfo p0) { return default; }
		public DataComponentInfoList() { }
		public virtual void InnerAdd(DevExpress.XtraSpreadsheet.DataComponentInfo p0) { }
		public virtual void InnerRemove(int p0) { }
		public virtual void ReturnToApplicationDataSource() { }
		public virtual void SetAsDataSource(int p0) { }
		public virtual int Count { get; set; }
		public virtual int DefaultIndex { get; set; }
		public virtual dynamic NonIDataComponentDataSource { get; set; }
	}
	public partial class DataLabel : DevExpress.XtraSpreadsheet.Model.DataLabelBase {
		public DataLabel() { }
		public DataLabel(DevExpress.XtraSpreadsheet.Model.IChart p0, int p1) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetSeparatorCore(string p0) { }
		public virtual void SetTextCore(DevExpress.XtraSpreadsheet.Model.IChartText p0) { }
		public virtual dynamic Index { get; set; }
		public virtual dynamic ItemIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.LayoutOptions Layout { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatOptions NumberFormat { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual string Separator { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual dynamic Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; set; }
	}
	public partial class DataLabelBase {
		public DataLabelBase() { }
		public virtual bool Delete { get; set; }
		public virtual bool ShowBubbleSize { get; set; }
		public virtual bool ShowCategoryName { get; set; }
		public virtual bool ShowPercent { get; set; }
		public virtual bool ShowSeriesName { get; set; }
		public virtual bool ShowValue { get; set; }
		public virtual dynamic TextProperties { get; set; }
	}
	public enum DataLabelPosition {
		Default,
	}
	public partial class DataLabels : DevExpress.XtraSpreadsheet.Model.DataLabelBase {
		public DataLabels() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetSeparatorCore(string p0) { }
		public virtual bool Apply { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabelPosition LabelPosition { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.DataLabelCollection Labels { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties LeaderLinesProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatOptions NumberFormat { get; set; }
		public virtual string Separator { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; set; }
	}
	public enum DataLabelTextDirection {
		Stacked,
		Horizontal,
		Rotated90,
		Rotated270,
	}
	public partial class DataPoint {
		public DataPoint() { }
		public DataPoint(DevExpress.XtraSpreadsheet.Model.IChart p0, int p1) { }
		public virtual void SetBubble3DCore(bool p0) { }
		public virtual void SetExplosionCore(int p0) { }
		public virtual void SetInvertIfNegativeCore(bool p0) { }
		public virtual dynamic Bubble3D { get; set; }
		public virtual dynamic Explosion { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic InvertIfNegative { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Marker Marker { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PictureOptions PictureOptions { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
	}
	public partial class DataPointCollection {
		public DataPointCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DataPoint this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.XtraSpreadsheet.Model.DataPoint p0) { }
		public virtual void ClearCore() { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.DataPoint> GetEnumerator() { return default; }
		public virtual int Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
	}
	public partial class DataReferenceType {
		public DataReferenceType() { }
		public static DevExpress.XtraSpreadsheet.Model.DataReferenceType None { get; set; }
	}
	public partial class DataReferenceValueDetectionMode {
		public DataReferenceValueDetectionMode() { }
	}
	public enum DataReferenceValueType {
		Number,
	}
	public partial class DataTableInfo {
		public DataTableInfo() { }
	}
	public partial class DataValidation {
		public DataValidation() { }
		public DataValidation(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.Worksheet p1) { }
		public virtual void SetExpression1Core(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { }
		public virtual void SetExpression2Core(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { }
		public virtual void SetFormulas(string p0, object p1) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual bool ValidateValue(dynamic p0, dynamic p1) { return default; }
		public virtual bool AllowBlank { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase CellRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression Expression1 { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression Expression2 { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic Sheet { get; set; }
	}
	public partial class DataValidationCollection {
		public DataValidationCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(object p0) { }
		public virtual int Count { get; set; }
	}
	public partial class DataValidationListParser {
		public DataValidationListParser() { }
		public static string[] GetValuesArray(string p0, dynamic p1) { return default; }
	}
	public partial class DateAxis : DevExpress.XtraSpreadsheet.Model.AxisBase {
		public DateAxis() { }
		public DateAxis(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual void SetMajorUnitCore(double p0) { }
		public virtual void SetMinorUnitCore(double p0) { }
		public virtual dynamic MajorUnit { get; set; }
		public virtual dynamic MinorUnit { get; set; }
	}
	public partial class DateGrouping {
		public DateGrouping() { }
		public DateGrouping(object p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual dynamic Info { get; set; }
	}
	public partial class DateGroupingInfo {
		public DateGroupingInfo() { }
	}
	public partial class DateTimeSequence : DevExpress.XtraSpreadsheet.Model.ISequence {
		public DateTimeSequence() { }
		public DateTimeSequence(bool p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual void AddValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue NextValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.SequenceType Type { get; set; }
	}
	public partial class DdeExternalWorkbook : DevExpress.XtraSpreadsheet.Model.ExternalWorkbook {
		public DdeExternalWorkbook() { }
		public DdeExternalWorkbook(object p0) { }
		public DdeExternalWorkbook(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual string FilePath { get; set; }
		public virtual dynamic Sheets { get; set; }
	}
	public partial class DefaultVariantValueComparer : System.Collections.Generic.IComparer<DevExpress.XtraSpreadsheet.Model.VariantValue> {
		public DefaultVariantValueComparer() { }
		public DefaultVariantValueComparer(DevExpress.XtraSpreadsheet.Model.SharedStringTable p0) { }
		public virtual int Compare(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.Model.VariantValue p1) { return default; }
		protected virtual int CompareErrors(DevExpress.XtraSpreadsheet.Model.ICellError p0, DevExpress.XtraSpreadsheet.Model.ICellError p1) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.VariantValueType GetSortType(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { return default; }
	}
	public partial class DefinedName : DevExpress.XtraSpreadsheet.Model.DefinedNameBase {
		public DefinedName() { }
		public DefinedName(object p0, string p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2, object p3) { }
		public DefinedName(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, string p1, string p2, int p3) { }
		public virtual string GetReference(int p0, int p1) { return default; }
		public virtual void SetCommentCore(string p0) { }
		public virtual void SetIsHiddenCore(bool p0) { }
		public virtual string Comment { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression Expression { get; set; }
		public virtual int FunctionGroupId { get; set; }
		public virtual dynamic IsHidden { get; set; }
		public virtual bool IsMacro { get; set; }
		public virtual bool IsVbaMacro { get; set; }
		public virtual bool IsXlmMacro { get; set; }
		public virtual string Name { get; set; }
		public virtual dynamic ScopedSheetId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
	}
	public partial class DefinedNameBase {
		public DefinedNameBase() { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue EvaluateToSimpleValue(object p0) { return default; }
		public virtual string GetReference(int p0, int p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase GetReferencedRange() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ReferencesCache GetReferencesCache(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
		public virtual void SetReference(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression Expression { get; set; }
		public virtual string Name { get; set; }
		public virtual dynamic ScopedSheetId { get; set; }
	}
	public partial class DefinedNameCollection {
		public virtual bool Contains(string p0) { return default; }
		public DefinedNameCollection() { }
		public virtual dynamic this[string p0] { get { return default; } set { } }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.DefinedName p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.DefinedName> GetEnumerator() { return default; }
		public virtual int Count { get; set; }
		public virtual dynamic NamesHash { get; set; }
	}
	public partial class DictionaryUtils {
		public DictionaryUtils() { }
		public static System.Collections.Generic.Dictionary<string, string> CreateBackTranslationTable(System.Collections.Generic.Dictionary<string, string> p0) { return default; }
	}
	public partial class DifferentialFormat {
		public DifferentialFormat() { }
		public DifferentialFormat(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public DifferentialFormat(object p0) { }
		public virtual void AssignAlignmentIndex(int p0) { }
		public virtual void AssignBorderIndex(int p0) { }
		public virtual void AssignFillIndex(int p0) { }
		public virtual void AssignFontIndex(int p0) { }
		public virtual void AssignGradientFillInfoIndex(int p0) { }
		public virtual void AssignGradientStopInfoCollection(DevExpress.XtraSpreadsheet.Model.IGradientStopCollection p0) { }
		public virtual void AssignGradientStopInfoCollection(object p0) { }
		public virtual void AssignNumberFormatId(int p0) { }
		public virtual void AssignNumberFormatIndex(int p0) { }
		public virtual void BeginUpdate() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormat Clone() { return default; }
		public virtual void CopySimple(DevExpress.XtraSpreadsheet.Model.DifferentialFormat p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormat CreateEmptyClone(object p0) { return default; }
		public virtual void EndUpdate() { }
		public virtual void UpdateAlignment(DevExpress.XtraSpreadsheet.Model.DisplayAlignment p0, DevExpress.XtraSpreadsheet.Model.DisplayFormatOptions p1) { }
		public virtual void UpdateFont(DevExpress.XtraSpreadsheet.Model.DisplayFont p0, DevExpress.XtraSpreadsheet.Model.DisplayFormatOptions p1) { }
		public virtual void UpdateNumberFormat(DevExpress.XtraSpreadsheet.Model.DisplayFormatAccumulator p0, DevExpress.XtraSpreadsheet.Model.DisplayFormatOptions p1) { }
		public virtual dynamic AlignmentIndex { get; set; }
		public virtual dynamic AlignmentInfo { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IBorderInfo Border { get; set; }
		public virtual dynamic BorderIndex { get; set; }
		public virtual dynamic BorderInfo { get; set; }
		public virtual dynamic Fill { get; set; }
		public virtual dynamic FillIndex { get; set; }
		public virtual dynamic FillInfo { get; set; }
		public virtual dynamic FirstFlags { get; set; }
		public virtual dynamic Font { get; set; }
		public virtual dynamic FontIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.RunFontInfo FontInfo { get; set; }
		public virtual dynamic FormatString { get; set; }
		public virtual dynamic GradientFillInfo { get; set; }
		public virtual dynamic GradientFillInfoIndex { get; set; }
		public virtual bool HasVisibleFill { get; set; }
		public virtual dynamic NumberFormatId { get; set; }
		public virtual dynamic NumberFormatIndex { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual dynamic SecondFlags { get; set; }
	}
	public partial class DifferentialFormatBatchUpdateHelper {
		public DifferentialFormatBatchUpdateHelper() { }
		public DifferentialFormatBatchUpdateHelper(DevExpress.Office.BatchInitAdapter p0) { }
		public virtual dynamic BatchUpdateHandler { get; set; }
	}
	public partial class DifferentialFormatFirstFlags {
		public DifferentialFormatFirstFlags() { }
		public static dynamic Create(int p0) { return default; }
		public virtual bool ApplyAlignment { get; set; }
		public virtual bool ApplyAlignmentHorizontal { get; set; }
		public virtual bool ApplyAlignmentIndent { get; set; }
		public virtual bool ApplyAlignmentJustifyLastLine { get; set; }
		public virtual bool ApplyAlignmentReadingOrder { get; set; }
		public virtual bool ApplyAlignmentRelativeIndent { get; set; }
		public virtual bool ApplyAlignmentShrinkToFit { get; set; }
		public virtual bool ApplyAlignmentTextRotation { get; set; }
		public virtual bool ApplyAlignmentVertical { get; set; }
		public virtual bool ApplyAlignmentWrapText { get; set; }
		public virtual bool ApplyFont { get; set; }
		public virtual bool ApplyFontBold { get; set; }
		public virtual bool ApplyFontCharset { get; set; }
		public virtual bool ApplyFontColor { get; set; }
		public virtual bool ApplyFontCondense { get; set; }
		public virtual bool ApplyFontExtend { get; set; }
		public virtual bool ApplyFontFamily { get; set; }
		public virtual bool ApplyFontItalic { get; set; }
		public virtual bool ApplyFontName { get; set; }
		public virtual bool ApplyFontOutline { get; set; }
		public virtual bool ApplyFontSchemeStyle { get; set; }
		public virtual bool ApplyFontScript { get; set; }
		public virtual bool ApplyFontShadow { get; set; }
		public virtual bool ApplyFontSize { get; set; }
		public virtual bool ApplyFontStrikeThrough { get; set; }
		public virtual bool ApplyFontUnderline { get; set; }
		public virtual bool ApplyNumberFormat { get; set; }
		public virtual bool ApplyProtectionHidden { get; set; }
		public virtual bool ApplyProtectionLocked { get; set; }
		public virtual dynamic Hidden { get; set; }
		public virtual dynamic Locked { get; set; }
	}
	public partial class DifferentialFormatPropertyAccessors {
		public DifferentialFormatPropertyAccessors() { }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<int> BorderBottomColorIndex { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.XtraSpreadsheet.Model.ActualBorderElementInfo> BorderBottomInfo { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> BorderBottomLineStyle { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<int> BorderLeftColorIndex { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.XtraSpreadsheet.Model.ActualBorderElementInfo> BorderLeftInfo { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> BorderLeftLineStyle { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<int> BorderRightColorIndex { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.XtraSpreadsheet.Model.ActualBorderElementInfo> BorderRightInfo { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> BorderRightLineStyle { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<int> BorderTopColorIndex { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.XtraSpreadsheet.Model.ActualBorderElementInfo> BorderTopInfo { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> BorderTopLineStyle { get; set; }
	}
	public partial class DifferentialFormatPropertyChangeManager {
		public DifferentialFormatPropertyChangeManager() { }
		public DifferentialFormatPropertyChangeManager(DevExpress.XtraSpreadsheet.Model.ITableStylePropertyChanger p0) { }
		public virtual dynamic ElementIndex { get; set; }
		public virtual dynamic Info { get; set; }
	}
	public partial class DifferentialFormatSecondFlags {
		public DifferentialFormatSecondFlags() { }
		public static DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags Create(int p0) { return default; }
		public static explicit operator DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags(int p0) { return default; }
		public static implicit operator bool(DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags p0) { return default; }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags(bool p0) { return default; }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags(DevExpress.XtraSpreadsheet.Model.ModelFillType p0) { return default; }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.ModelFillType(DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyBorderFormat { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyBottomColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyBottomLineStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyDiagonalDown { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyDiagonalUp { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyFillBackColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyFillForeColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyFillFormat { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyFillPatternType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyHorizontalColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyHorizontalLineStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyLeftColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyLeftLineStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyOutline { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyRightColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyRightLineStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyTopColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyTopLineStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyVerticalColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags ApplyVerticalLineStyle { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags BottomBorderAccessor { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags DiagonalBorderAccessor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags FillType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags HasVisibleFill { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags HorizontalBorderAccessor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags IsDefault { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags LeftBorderAccessor { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags RightBorderAccessor { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags TopBorderAccessor { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.DifferentialFormatSecondFlags VerticalBorderAccessor { get; set; }
	}
	public partial class DifferentialFormattingInfo {
		public DifferentialFormattingInfo() { }
	}
	public partial class Direction {
		public Direction() { }
		public static dynamic Horizontal { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.Direction None { get; set; }
		public static dynamic Vertical { get; set; }
	}
	public partial class DocumentCache {
		public DocumentCache() { }
		public virtual dynamic BorderInfoCache { get; set; }
		public virtual dynamic CellAlignmentInfoCache { get; set; }
		public virtual dynamic CellFormatCache { get; set; }
		public virtual dynamic ColorModelInfoCache { get; set; }
		public virtual dynamic ConditionalFormattingInfoCache { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormatCache DifferentialFormatCache { get; set; }
		public virtual dynamic FillInfoCache { get; set; }
		public virtual dynamic FontInfoCache { get; set; }
		public virtual dynamic GradientFillInfoCache { get; set; }
		public virtual DevExpress.Office.GradientStopInfoCache GradientStopInfoCache { get; set; }
	}
	public partial class DocumentModel : DevExpress.XtraSpreadsheet.Model.IDocumentModelSkinColorProvider, DevExpress.XtraSpreadsheet.Model.IModelWorkbook, DevExpress.Office.IDocumentModel, DevExpress.Office.IDocumentModelPart {
		public virtual dynamic CustomFunctionProvider { get; set; }
		TArg DevExpress.Office.IDocumentModelPart.GetService<TArg>() { return default; }
		DevExpress.XtraSpreadsheet.Model.Worksheet DevExpress.Office.IDocumentModelPart.ActiveSheet { get { return default; } }
		dynamic DevExpress.Office.IDocumentModelPart.DataContext { get { return default; } }
		DevExpress.Office.IDocumentModel DevExpress.Office.IDocumentModelPart.DocumentModel { get { return this; } }
		dynamic DevExpress.Office.IDocumentModelPart.History { get { return default; } }
		dynamic DevExpress.Office.IDocumentModelPart.PivotTables { get { return default; } }
		DevExpress.XtraSpreadsheet.Model.SharedStringTable DevExpress.Office.IDocumentModelPart.SharedStringTable { get { return default; } }
		int DevExpress.Office.IDocumentModelPart.SheetId { get { return default; } }
		DevExpress.XtraSpreadsheet.Model.TableCollection DevExpress.Office.IDocumentModelPart.Tables { get { return default; } }
		DevExpress.XtraSpreadsheet.Model.DocumentModel DevExpress.Office.IDocumentModelPart.Workbook { get { return this; } }
		public virtual event System.EventHandler DocumentCleared;
		public virtual bool IsSetContentMode { get; set; }
		public DocumentModel() { }
		public virtual event System.EventHandler CalculationCompleted;
		public virtual event System.EventHandler ContentVersionChanged;
		public virtual void ApplyChanges(object p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions p0) { }
		public virtual void BeginSetContent() { }
		public static void BeginStoreAffectedCells(object p0) { }
		public virtual void BeginUpdate() { }
		public virtual void BeginUpdateFromUI() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanRangeInsert(DevExpress.XtraSpreadsheet.Model.CellRange p0, object p1, object p2, object p3) { return default; }
		public virtual dynamic CanRangeRemove(DevExpress.XtraSpreadsheet.Model.CellRange p0, object p1, object p2) { return default; }
		public virtual void ChangeInnerModified(bool p0) { }
		public static bool CheckRangeAccess(object p0) { return default; }
		public virtual bool CheckRangeAccess(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CheckTableName(object p0) { return default; }
		public virtual void ClearCopiedRange() { }
		public static DevExpress.XtraSpreadsheet.Model.Chartsheet CreateChartsheet() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.Chartsheet CreateChartsheet(string p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DefinedName CreateDefinedName(string p0, string p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DefinedName CreateDefinedName(string p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1) { return default; }
		public virtual DevExpress.Office.Utils.OfficeReferenceImage CreateImage(System.IO.Stream p0) { return default; }
		public virtual DevExpress.Office.Utils.OfficeImage CreateImage(System.Drawing.Image p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet CreateWorksheet() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet CreateWorksheet(string p0) { return default; }
		public virtual void DecrementCycleReferenceCellsCounter() { }
		public virtual void EndSetContent(object p0) { }
		public static void EndStoreAffectedItems() { }
		public virtual void EndUpdate() { }
		public virtual void EndUpdateFromUI() { }
		public virtual void EnsureOperationIsNotCancelled() { }
		public virtual DevExpress.XtraSpreadsheet.Model.InternalSheetBase GetActiveSheetCore() { return default; }
		public virtual DevExpress.Office.Drawing.FontInfo GetDefaultFontInfo() { return default; }
		public virtual dynamic GetDefaultRunFontInfo() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ExternalWorkbook GetExternalWorkbookByIndex(object p0) { return default; }
		public static System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.InternalSheetBase> GetSelectedSheets() { return default; }
		public virtual TArg GetService<TArg>() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.IWorksheet GetSheetByName(string p0) { return default; }
		public virtual dynamic GetSheets() { return default; }
		public virtual int GetSheetsCount() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.Table GetTableByName(object p0) { return default; }
		public virtual System.Collections.Generic.List<string> GetTableNames() { return default; }
		public static System.Collections.Generic.List<string> GetVisibleSheetNames() { return default; }
		public virtual dynamic GetVisibleSheets() { return default; }
		public virtual System.Collections.Generic.List<string> GetVisibleWorksheetNames() { return default; }
		public virtual void IncrementContentVersion() { }
		public virtual void IncrementContentVersionCore() { }
		public virtual void IncrementCycleReferenceCellsCounter() { }
		public virtual void IncrementTransactionVersion() { }
		public virtual void InnerApplyChanges(object p0) { }
		public static void KeepCopiedRanges() { }
		public virtual DevExpress.DataAccess.IDataComponent LoadDataComponentFromXml(System.Xml.Linq.XElement p0) { return default; }
		public virtual void OnAfterRangeRemoving(object p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p2) { }
		public virtual void OnBeforeRangeRemoving(object p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p2) { }
		public virtual void OnSingleRangeRemoving(DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p0) { }
		public static void PauseStoreAffectedItems() { }
		public virtual void RaiseCalculationCompleted() { }
		public virtual void RaiseCellValueChangedProgrammatically(DevExpress.XtraSpreadsheet.Model.CellContentSnapshot p0) { }
		public virtual void RaiseClipboardDataPasted(object p0, int p1, string p2) { }
		public virtual void RaiseColumnsInserted(DevExpress.XtraSpreadsheet.Model.ColumnsChangedEventArgs p0) { }
		public static void RaiseColumnsInserting(DevExpress.XtraSpreadsheet.Model.ColumnsChangingEventArgs p0) { }
		public virtual void RaiseColumnsRemoved(DevExpress.XtraSpreadsheet.Model.ColumnsChangedEventArgs p0) { }
		public virtual void RaiseDefinedNameConflictResolving(DevExpress.Spreadsheet.DefinedNameConflictResolvingEventArgs p0) { }
		public virtual void RaiseInnerActiveSheetChanged(object p0, object p1) { }
		public virtual void RaiseInnerCellRemoving(object p0, object p1) { }
		public virtual void RaiseModifiedChanged() { }
		public virtual void RaiseRowsInserted(DevExpress.XtraSpreadsheet.Model.RowsChangedEventArgs p0) { }
		public static void RaiseRowsInserting(DevExpress.XtraSpreadsheet.Model.RowsChangingEventArgs p0) { }
		public virtual void RaiseRowsRemoved(DevExpress.XtraSpreadsheet.Model.RowsChangedEventArgs p0) { }
		public static bool RaiseShapesCopying() { return default; }
		public virtual DevExpress.Office.History.DocumentHistory ReplaceHistory(DevExpress.XtraSpreadsheet.Model.SpreadsheetEmptyHistory p0) { return default; }
		public virtual void ReplaceHistory(DevExpress.Office.History.DocumentHistory p0) { }
		public virtual DevExpress.Office.History.DocumentHistory ReplaceHistory(DevExpress.Office.History.EmptyHistory p0) { return default; }
		public static void ResumeStoreAffectedItems() { }
		public virtual System.Xml.Linq.XElement SaveDataComponentToXml(DevExpress.DataAccess.IDataComponent p0) { return default; }
		public virtual void SetActiveSheetCore(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0) { }
		public virtual void SetActiveSheetIndex(int p0, bool p1) { }
		public virtual void SetActiveSheetIndexWithoutEvents(int p0) { }
		public virtual void SwitchToEmptyHistory(bool p0) { }
		public virtual void SwitchToNormalHistory(bool p0) { }
		public virtual void ValidateFirstDisplayedTabIndex() { }
		public virtual DevExpress.XtraSpreadsheet.Model.Chartsheet ActiveChartsheet { get; set; }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual int ActiveSheetIndex { get; set; }
		public static dynamic AffectedItemsRepository { get; set; }
		public virtual dynamic BehaviorOptions { get; set; }
		public virtual dynamic Cache { get; set; }
		public virtual dynamic CalculationChain { get; set; }
		public virtual dynamic CellOptions { get; set; }
		public virtual dynamic Chartsheets { get; set; }
		public virtual dynamic CommentAuthors { get; set; }
		public virtual string ConnectionsContent { get; set; }
		public virtual dynamic ContentVersion { get; set; }
		public virtual dynamic CopiedRangeProvider { get; set; }
		public virtual dynamic Culture { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CustomData> CustomData { get; set; }
		public virtual System.Collections.Generic.Dictionary<string, DevExpress.XtraSpreadsheet.Model.CustomFunctionDescription> CustomFunctionsDescriptions { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CustomUIXmlContent CustomUIXmlContent { get; set; }
		public virtual dynamic CustomXmlParts { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataComponentInfoList DataComponentInfos { get; set; }
		public virtual dynamic DataContext { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataModel DataModel { get; set; }
		public virtual dynamic DefaultBorderLineRepository { get; set; }
		public virtual dynamic DeferredChanges { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DefinedNameCollection DefinedNames { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelDocumentApplicationProperties DocumentApplicationProperties { get; set; }
		public virtual dynamic DocumentCapabilities { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelDocumentCoreProperties DocumentCoreProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelDocumentCustomProperties DocumentCustomProperties { get; set; }
		public virtual dynamic DocumentSaveOptions { get; set; }
		public virtual dynamic Dpi { get; set; }
		public static float DpiX { get; set; }
		public static float DpiY { get; set; }
		public virtual dynamic DrawingCache { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ExternalLinkCollection ExternalLinks { get; set; }
		public virtual dynamic FontCache { get; set; }
		public static bool HasCircularReferences { get; set; }
		public virtual dynamic History { get; set; }
		public virtual dynamic ImageCache { get; set; }
		public virtual DevExpress.Spreadsheet.InternalAPI InternalAPI { get; set; }
		public virtual bool IsNormalHistory { get; set; }
		public virtual bool IsUpdateLocked { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PrecalculatedFormattingCache LayoutCellFormatCache { get; set; }
		public virtual dynamic LayoutUnit { get; set; }
		public virtual DevExpress.Office.Layout.DocumentLayoutUnitConverter LayoutUnitConverter { get; set; }
		public static string MailMergeDataMember { get; set; }
		public virtual dynamic MailMergeDataSource { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.MailMergeProcessor MailMergeProcessor { get; set; }
		public virtual dynamic MailOptions { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart MainPart { get; set; }
		public virtual int MaxDigitWidth { get; set; }
		public virtual string MetadataContent { get; set; }
		public virtual dynamic OfficeTheme { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheCollection PivotCaches { get; set; }
		public virtual dynamic PrintOptions { get; set; }
		public virtual dynamic Properties { get; set; }
		public virtual dynamic QueryTablesContent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.RealTimeDataManager RealTimeDataManager { get; set; } = new DevExpress.XtraSpreadsheet.Model.RealTimeDataManager();
		public virtual bool ReferenceEditMode { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SharedStringTable SharedStringTable { get; set; }
		public virtual dynamic SheetCount { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SheetDefinitionCollection SheetDefinitions { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SheetOrderCollection SheetOrderCollection { get; set; }
		public virtual dynamic Sheets { get; set; }
		public static dynamic ShowMailMergeRanges { get; set; }
		public virtual System.Drawing.Color SkinBackColor { get; set; }
		public virtual System.Drawing.Color SkinForeColor { get; set; }
		public virtual System.Drawing.Color SkinGridlineColor { get; set; }
		public virtual dynamic SlicerCaches { get; set; }
		public virtual dynamic StyleSheet { get; set; }
		public virtual bool SuppressAutoStartCalculation { get; set; }
		public virtual bool SuppressCellCreation { get; set; }
		public virtual bool SuppressCellValueAssignment { get; set; }
		public virtual dynamic ToDocumentLayoutUnitConverter { get; set; }
		public virtual dynamic UnitConverter { get; set; }
		public virtual dynamic VbaProjectContent { get; set; }
		public virtual dynamic ViewOptions { get; set; }
		public virtual string XmlMapsContent { get; set; }
	}
	public enum DocumentModelChangeActions {
		ResetAllLayout,
		Redraw,
		RaiseContentChanged,
		ResetSelectionLayout,
		RaiseModifiedChanged,
		ResetCachedContentVersions,
		ResetCachedTransactionVersions,
		None,
		ClearHistory,
	}
	public enum DocumentModelChangeType {
		LoadDataModel,
	}
	public enum DrawingGeometryTextAlignType {
		Stretch,
		Center,
		Left,
		Right,
		LetterJustify,
		WordJustify,
	}
	public partial class DrawingObject {
		public DrawingObject() { }
		public DrawingObject(DevExpress.XtraSpreadsheet.Importer.CurrentSheet p0, object p1) { }
		public DrawingObject(DevExpress.XtraSpreadsheet.Model.Chartsheet p0) { }
		public DrawingObject(object p0, DevExpress.XtraSpreadsheet.Model.Chart p1) { }
		public DrawingObject(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0) { }
		public DrawingObject(object p0) { }
		public DrawingObject(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public DrawingObject(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.Office.Drawing.IFloatingContainer p1) { }
		public DrawingObject(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.GroupShape p1) { }
		public DrawingObject(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0, DevExpress.Office.Drawing.IFloatingContainer p1) { }
		public virtual event System.Action<object, DevExpress.Office.DrawingObjectMovedEventArgs> DrawingObjectMoved;
		public virtual void ApplyContainer(DevExpress.XtraSpreadsheet.Model.ConnectionShapeContainer p0) { }
		public virtual void ApplyContainer(object p0) { }
		public virtual void AssignDrawingInfoIndex(int p0) { }
		public virtual void BeginUpdate() { }
		public virtual void CheckRotationAndSwapBox() { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.DrawingObject p0) { }
		public virtual void EndUpdate() { }
		public virtual void EnlargeHeight(float p0) { }
		public virtual void EnlargeWidth(float p0) { }
		public virtual float GetActualRotationAngleInDegrees() { return default; }
		public virtual DevExpress.Office.Drawing.Transform2D GetActualTransform2D() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorData GetAnchorData() { return default; }
		public virtual void Move(float p0, float p1) { }
		public virtual void MoveOnDrag(float p0, float p1, float p2) { }
		public virtual void ReduceHeight(float p0) { }
		public virtual void ReduceWidth(float p0) { }
		public virtual void SetIdCore(int p0) { }
		public virtual void SetIndependentHeight(float p0) { }
		public virtual void SetIndependentWidth(float p0) { }
		public virtual void SetNameCore(string p0) { }
		public virtual dynamic AnchorType { get; set; }
		public virtual dynamic ChartAnchor { get; set; }
		public virtual dynamic Container { get; set; }
		public virtual dynamic CoordinateX { get; set; }
		public virtual dynamic CoordinateY { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic DrawingInfoIndex { get; set; }
		public virtual dynamic FloatingContainerParent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IGraphicFrameInfo GraphicFrameInfo { get; set; }
		public virtual dynamic Height { get; set; }
		public virtual bool IsChild { get; set; }
		public virtual bool IsUpdateLocked { get; set; }
		public virtual dynamic Locks { get; set; }
		public virtual bool LocksWithSheet { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDrawingObjectsContainer ParentContainer { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.GroupShape ParentGroup { get; set; }
		public virtual bool PrintsWithSheet { get; set; }
		public virtual dynamic Properties { get; set; }
		public virtual dynamic ResizingBehavior { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.InternalSheetBase Sheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
		public virtual DevExpress.Office.Drawing.Transform2D Transform2D { get; set; }
		public virtual dynamic Width { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public partial class DrawingObjectExtensions {
		public DrawingObjectExtensions() { }
		public static DevExpress.Office.Drawing.Transform2D GetActualTransform2D(DevExpress.XtraSpreadsheet.Model.DrawingObject p0) { return default; }
		public static dynamic GetActualTransform2D(object p0) { return default; }
	}
	public enum DrawingObjectType {
		Picture,
		Chart,
		Shape,
		ConnectionShape,
		GroupShape,
		Slicer,
		ChartEx,
		LockedCanvas,
		FormControl,
		SmartArt,
		SimpleTextBox,
	}
	public enum DrawingTextAnchoringType {
		Top,
		Bottom,
		Center,
		Justify,
		Distributed,
	}
	public enum DrawingTextHorizontalOverflowType {
		Overflow,
	}
	public enum DrawingTextVerticalOverflowType {
		Overflow,
	}
	public enum DrawingTextWrappingType {
		None,
		Square,
	}
	public enum DropStyle {
		Combo,
	}
	public partial class DXCollectionBase<T> : System.Collections.Generic.IEnumerable<T> {
		public virtual int IndexOf(T p0) { return default; }
		public System.Collections.Generic.IEnumerator<T> GetEnumerator() { return ((System.Collections.Generic.IEnumerable<T>)new T[0]).GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public virtual T Find(System.Predicate<T> p0) { return default; }
		public virtual int Add(T p0) { return default; }
		public DXCollectionBase() { }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.DXCollectionBase<DevExpress.XtraSpreadsheet.Model.TableColumn>(DevExpress.XtraSpreadsheet.Model.DXCollectionBase<T> p0) { return default; }
	}
	public enum DXWebUnitType {
		Pixel,
	}
	public enum DynamicFilterType {
		Null,
		AboveAverage,
		BelowAverage,
		YearToDate,
		NextYear,
		ThisYear,
		LastYear,
		NextQuarter,
		ThisQuarter,
		LastQuarter,
		LastMonth,
		NextWeek,
		ThisWeek,
		LastWeek,
		Tomorrow,
		Today,
		Yesterday,
		NextMonth,
		ThisMonth,
	}
	public partial class ErrorBars {
		public ErrorBars() { }
		public ErrorBars(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public ErrorBars(object p0) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.ErrorBars p0) { }
		public virtual void OnRangeInserting(DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext p0) { }
		public virtual void OnRangeRemoving(DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p0) { }
		public virtual void OnSheetRemoving(DevExpress.XtraSpreadsheet.Model.SheetRemovedFormulaWalker p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetMinusCore(DevExpress.XtraSpreadsheet.Model.IDataReference p0) { }
		public virtual void SetPlusCore(DevExpress.XtraSpreadsheet.Model.IDataReference p0) { }
		public virtual void SetValueCore(double p0) { }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Minus { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Plus { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual dynamic Value { get; set; }
	}
	public partial class ErrorBarsInfo {
		public ErrorBarsInfo() { }
	}
	public partial class ErrorConverter {
		public ErrorConverter() { }
		public static DevExpress.XtraSpreadsheet.Model.ICellError ErrorCodeToCellError(object p0) { return default; }
		public static dynamic ErrorCodeToCellError(int p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.ICellError ErrorCodeToCellError(byte p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.VariantValue ErrorCodeToValue(byte p0) { return default; }
		public static dynamic ValueToErrorCode(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { return default; }
		public static dynamic ValueToErrorCode(object p0) { return default; }
	}
	public partial class ErrorHandlingResult {
		public ErrorHandlingResult() { }
		public static dynamic Abort { get; set; }
	}
	public partial class ErrorType : DevExpress.Spreadsheet.CellValue {
		public ErrorType() { }
	}
	public partial class ExistingNotVisibleColumnsEnumerator : System.IDisposable, System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Column> {
		public ExistingNotVisibleColumnsEnumerator() { }
		public ExistingNotVisibleColumnsEnumerator(object p0, int p1, int p2, bool p3) { }
		public virtual void Dispose() { }
		public virtual bool MoveNext() { return default; }
		public virtual void Reset() { }
		public virtual DevExpress.XtraSpreadsheet.Model.Column Current { get; set; }
		object System.Collections.IEnumerator.Current { get { return Current; } }
	}
	public partial class ExpressionFormulaConditionalFormatting : DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting {
		public ExpressionFormulaConditionalFormatting() { }
		public ExpressionFormulaConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingExpressionCondition p2, DevExpress.XtraSpreadsheet.Model.ParsedExpression p3) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase CellRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingExpressionCondition Condition { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual string Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression ValueExpression { get; set; }
	}
	public partial class ExternalDefinedName : DevExpress.XtraSpreadsheet.Model.DefinedNameBase {
		public ExternalDefinedName() { }
		public ExternalDefinedName(string p0, DevExpress.XtraSpreadsheet.Model.ExternalWorkbook p1, string p2, int p3) { }
		public ExternalDefinedName(string p0, DevExpress.XtraSpreadsheet.Model.ExternalWorkbook p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2, int p3) { }
	}
	public partial class ExternalItemIndexWithPriority<T> {
		public ExternalItemIndexWithPriority() { }
	}
	public partial class ExternalItemIndexWithPriorityComparer<T> {
		public ExternalItemIndexWithPriorityComparer() { }
	}
	public partial class ExternalLink {
		public ExternalLink() { }
		public ExternalLink(object p0) { }
		public ExternalLink(DevExpress.XtraSpreadsheet.Model.DdeExternalWorkbook p0) { }
		public ExternalLink(DevExpress.XtraSpreadsheet.Model.ExternalWorkbook p0) { }
		public ExternalLink(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual bool IsDataSource { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ExternalWorkbook Workbook { get; set; }
	}
	public partial class ExternalLinkCollection {
		public virtual int IndexOf(string p0) { return default; }
		public ExternalLinkCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ExternalLink this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.ExternalLink p0, bool p1) { }
		public virtual int Count { get; set; }
		public virtual dynamic InnerList { get; set; }
	}
	public partial class ExternalWorkbook : DevExpress.XtraSpreadsheet.Model.IModelWorkbook {
		public virtual DevExpress.XtraSpreadsheet.Model.IWorksheet GetSheetByName(string p0) { return default; }
		public ExternalWorkbook() { }
		public ExternalWorkbook(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual dynamic DefinedNames { get; set; }
		public virtual string FilePath { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SheetDefinitionCollection SheetDefinitions { get; set; }
		public virtual dynamic Sheets { get; set; }
	}
	public partial class ExternalWorksheet {
		public ExternalWorksheet() { }
		public ExternalWorksheet(DevExpress.XtraSpreadsheet.Model.ExternalWorkbook p0, string p1) { }
		public ExternalWorksheet(DevExpress.XtraSpreadsheet.Model.ExternalWorkbook p0, int p1, string p2) { }
		public ExternalWorksheet(object p0, string p1) { }
		public virtual dynamic DefinedNames { get; set; }
		public virtual bool RefreshFailed { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ExternalRow> Rows { get; set; }
		public virtual int SheetId { get; set; }
	}
	public partial class FakeCell : DevExpress.XtraSpreadsheet.Model.ICell {
		int DevExpress.XtraSpreadsheet.IIndexedObject.Index { get; set; }
		public FakeCell() { }
		public FakeCell(DevExpress.XtraSpreadsheet.Model.CellPosition p0, object p1) { }
		public FakeCell(DevExpress.XtraSpreadsheet.Model.CellPosition p0, DevExpress.XtraSpreadsheet.Model.Worksheet p1) { }
		public FakeCell(object p0, DevExpress.XtraSpreadsheet.Model.Worksheet p1) { }
		public virtual void AddItemsTo(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ICell> p0, DevExpress.XtraSpreadsheet.Model.ISheetPosition p1) { }
		public virtual void ApplyFormat(DevExpress.XtraSpreadsheet.Model.CellFormatBase p0) { }
		public virtual void ApplyFormatIndex(int p0) { }
		public virtual void AssignValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void AssignValue(double p0) { }
		public virtual void BeginUpdate() { }
		public virtual void ChangeFormatIndex(int p0, object p1) { }
		public virtual void ClearContent() { }
		public virtual void EndUpdate() { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ExtractValue() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ExtractValueWithPrecision() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatResult GetFormatResult(DevExpress.XtraSpreadsheet.Model.NumberFormatParameters p0) { return default; }
		public virtual dynamic GetFormatResultCore(DevExpress.XtraSpreadsheet.Model.NumberFormat p0, DevExpress.XtraSpreadsheet.Model.NumberFormatParameters p1) { return default; }
		public virtual dynamic GetFormula() { return default; }
		public virtual string GetText() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue GetValue() { return default; }
		public virtual dynamic HasCircularReferences() { return default; }
		public virtual bool IsVisible() { return default; }
		public virtual void ReplaceFormulaByValue(string p0) { }
		public virtual void ReplaceFormulaByValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void ReplaceValueByValueCore(string p0) { }
		public virtual void ReplaceValueByValueCore(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void SetCellFormatIndex(short p0) { }
		public virtual void SetFormattedValueClearExistingFormatting(DevExpress.XtraSpreadsheet.Model.FormattedVariantValue p0, bool p1) { }
		public virtual void SetFormula(DevExpress.XtraSpreadsheet.Model.Formula p0) { }
		public virtual void SetFormulaBody(string p0) { }
		public virtual void SetTextSmart(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ToRange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual void TransactedSetFormula(DevExpress.XtraSpreadsheet.Model.ArrayFormula p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic ActualAlignment { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IActualApplyInfo ActualApplyInfo { get; set; }
		public virtual System.Drawing.Color ActualBackgroundColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IActualBorderInfo ActualBorder { get; set; }
		public virtual dynamic ActualFill { get; set; }
		public virtual dynamic ActualFont { get; set; }
		public virtual dynamic ActualFormat { get; set; }
		public virtual string ActualFormatString { get; set; }
		public virtual dynamic ActualProtection { get; set; }
		public virtual dynamic Alignment { get; set; }
		public virtual bool ApplyAlignment { get; set; }
		public virtual bool ApplyBorder { get; set; }
		public virtual bool ApplyFill { get; set; }
		public virtual bool ApplyFont { get; set; }
		public virtual bool ApplyNumberFormat { get; set; }
		public virtual bool ApplyProtection { get; set; }
		public virtual dynamic Border { get; set; }
		public virtual System.Drawing.Color BottomColor { get; set; }
		public virtual int BottomColorIndex { get; set; }
		public virtual dynamic BottomLineStyle { get; set; }
		public virtual dynamic ColumnIndex { get; set; }
		public virtual dynamic ConditionalFormatAccumulator { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.WorkbookDataContext Context { get; set; }
		public virtual System.Drawing.Color DiagonalColor { get; set; }
		public virtual dynamic DiagonalDownLineStyle { get; set; }
		public virtual dynamic DiagonalUpLineStyle { get; set; }
		public virtual string DisplayText { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic Error { get; set; }
		public virtual dynamic FillChanger { get; set; }
		public virtual dynamic Font { get; set; }
		public virtual short FormatIndex { get; set; }
		public virtual dynamic FormatInfo { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.FormulaBase Formula { get; set; }
		public virtual string FormulaBody { get; set; }
		public virtual dynamic FormulaInfo { get; set; }
		public virtual bool HasContent { get; set; }
		public virtual bool HasError { get; set; }
		public virtual bool HasFormula { get; set; }
		public virtual bool HasNoValue { get; set; }
		public virtual bool HasVisibleFill { get; set; }
		public virtual bool IsDateTime { get; set; }
		public virtual dynamic Key { get; set; }
		public virtual System.Drawing.Color LeftColor { get; set; }
		public virtual int LeftColorIndex { get; set; }
		public virtual dynamic LeftLineStyle { get; set; }
		public virtual int NumberFormatIndex { get; set; }
		public virtual uint PackedFormat { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition Position { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual System.Drawing.Color RightColor { get; set; }
		public virtual int RightColorIndex { get; set; }
		public virtual dynamic RightLineStyle { get; set; }
		public virtual int RowIndex { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual int SheetId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellStyleBase Style { get; set; }
		public virtual string Text { get; set; }
		public virtual System.Drawing.Color TopColor { get; set; }
		public virtual int TopColorIndex { get; set; }
		public virtual dynamic TopLineStyle { get; set; }
		public virtual dynamic Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public partial class FakeCellFormatToCellFormatConverter {
		public FakeCellFormatToCellFormatConverter() { }
		public FakeCellFormatToCellFormatConverter(DevExpress.XtraSpreadsheet.Model.ModelPasteSpecialOptions p0, bool p1, object p2) { }
		public virtual void CopyActualFormattingFromFakeCellToCellSameModels(DevExpress.XtraSpreadsheet.Model.FakeCell p0, DevExpress.XtraSpreadsheet.Model.ICell p1) { }
	}
	public partial class FakeCellWithRowFormatting : DevExpress.XtraSpreadsheet.Model.ICell {
		int DevExpress.XtraSpreadsheet.IIndexedObject.Index { get; set; }
		public FakeCellWithRowFormatting() { }
		public FakeCellWithRowFormatting(int p0, DevExpress.XtraSpreadsheet.Model.Row p1) { }
		public virtual void AddItemsTo(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ICell> p0, DevExpress.XtraSpreadsheet.Model.ISheetPosition p1) { }
		public virtual void ApplyFormat(DevExpress.XtraSpreadsheet.Model.CellFormatBase p0) { }
		public virtual void ApplyFormatIndex(int p0) { }
		public virtual void AssignValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void AssignValue(double p0) { }
		public virtual void BeginUpdate() { }
		public virtual void ChangeFormatIndex(int p0, object p1) { }
		public virtual void ClearContent() { }
		public virtual void EndUpdate() { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ExtractValue() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ExtractValueWithPrecision() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatResult GetFormatResult(DevExpress.XtraSpreadsheet.Model.NumberFormatParameters p0) { return default; }
		public virtual dynamic GetFormatResultCore(DevExpress.XtraSpreadsheet.Model.NumberFormat p0, DevExpress.XtraSpreadsheet.Model.NumberFormatParameters p1) { return default; }
		public virtual dynamic GetFormula() { return default; }
		public virtual dynamic HasCircularReferences() { return default; }
		public virtual bool IsVisible() { return default; }
		public virtual void ReplaceFormulaByValue(string p0) { }
		public virtual void ReplaceFormulaByValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void ReplaceValueByValueCore(string p0) { }
		public virtual void ReplaceValueByValueCore(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void SetCellFormatIndex(short p0) { }
		public virtual void SetFormattedValueClearExistingFormatting(DevExpress.XtraSpreadsheet.Model.FormattedVariantValue p0, bool p1) { }
		public virtual void SetFormula(DevExpress.XtraSpreadsheet.Model.Formula p0) { }
		public virtual void SetFormulaBody(string p0) { }
		public virtual void SetTextSmart(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ToRange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual void TransactedSetFormula(DevExpress.XtraSpreadsheet.Model.ArrayFormula p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic ActualAlignment { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IActualApplyInfo ActualApplyInfo { get; set; }
		public virtual System.Drawing.Color ActualBackgroundColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IActualBorderInfo ActualBorder { get; set; }
		public virtual dynamic ActualFill { get; set; }
		public virtual dynamic ActualFont { get; set; }
		public virtual dynamic ActualFormat { get; set; }
		public virtual string ActualFormatString { get; set; }
		public virtual dynamic ActualProtection { get; set; }
		public virtual dynamic Alignment { get; set; }
		public virtual bool ApplyAlignment { get; set; }
		public virtual bool ApplyBorder { get; set; }
		public virtual bool ApplyFill { get; set; }
		public virtual bool ApplyFont { get; set; }
		public virtual bool ApplyNumberFormat { get; set; }
		public virtual bool ApplyProtection { get; set; }
		public virtual dynamic Border { get; set; }
		public virtual System.Drawing.Color BottomColor { get; set; }
		public virtual int BottomColorIndex { get; set; }
		public virtual dynamic BottomLineStyle { get; set; }
		public virtual dynamic ColumnIndex { get; set; }
		public virtual dynamic ConditionalFormatAccumulator { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.WorkbookDataContext Context { get; set; }
		public virtual System.Drawing.Color DiagonalColor { get; set; }
		public virtual dynamic DiagonalDownLineStyle { get; set; }
		public virtual dynamic DiagonalUpLineStyle { get; set; }
		public virtual string DisplayText { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic FillChanger { get; set; }
		public virtual dynamic Font { get; set; }
		public virtual short FormatIndex { get; set; }
		public virtual dynamic FormatInfo { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.FormulaBase Formula { get; set; }
		public virtual string FormulaBody { get; set; }
		public virtual dynamic FormulaInfo { get; set; }
		public virtual bool HasContent { get; set; }
		public virtual bool HasError { get; set; }
		public virtual bool HasFormula { get; set; }
		public virtual bool HasNoValue { get; set; }
		public virtual bool HasVisibleFill { get; set; }
		public virtual bool IsDateTime { get; set; }
		public virtual dynamic Key { get; set; }
		public virtual System.Drawing.Color LeftColor { get; set; }
		public virtual int LeftColorIndex { get; set; }
		public virtual dynamic LeftLineStyle { get; set; }
		public virtual int NumberFormatIndex { get; set; }
		public virtual uint PackedFormat { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition Position { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual System.Drawing.Color RightColor { get; set; }
		public virtual int RightColorIndex { get; set; }
		public virtual dynamic RightLineStyle { get; set; }
		public virtual int RowIndex { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual int SheetId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellStyleBase Style { get; set; }
		public virtual string Text { get; set; }
		public virtual System.Drawing.Color TopColor { get; set; }
		public virtual int TopColorIndex { get; set; }
		public virtual dynamic TopLineStyle { get; set; }
		public virtual dynamic Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public enum FakeParameterType {
		Any,
		Reference,
		Array,
		Text,
		Number,
		Logical,
	}
	public partial class FieldListActiveTabTopLevelEntity {
		public FieldListActiveTabTopLevelEntity() { }
		public FieldListActiveTabTopLevelEntity(string p0, DevExpress.XtraSpreadsheet.Model.FieldListActiveTabTopLevelEntityType p1) { }
		public virtual string Name { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public enum FieldListActiveTabTopLevelEntityType {
	}
	public partial class FillInfo {
		public FillInfo() { }
		public virtual dynamic CheckDifferentialHasVisibleFill(object p0, object p1) { return default; }
		public virtual bool CheckDifferentialHasVisibleFill(bool p0, bool p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.FillInfo Clone() { return default; }
		public virtual int BackColorIndex { get; set; }
		public virtual int ForeColorIndex { get; set; }
		public virtual DevExpress.Export.Xl.XlPatternType PatternType { get; set; }
	}
	public enum FilterComparisonOperator {
		NotEqual,
	}
	public partial class FilterCriteria {
		public FilterCriteria() { }
		public virtual void SetFilterByBlankCore(bool p0) { }
		public virtual dynamic CalendarType { get; set; }
		public virtual dynamic DateGroupings { get; set; }
		public virtual bool FilterByBlank { get; set; }
		public virtual dynamic Filters { get; set; }
		public virtual dynamic Sheet { get; set; }
	}
	public partial class FormattedStringItem {
		public FormattedStringItem() { }
		public FormattedStringItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.FormattedStringItemPart AddNewFormattedStringItemPart() { return default; }
		public virtual dynamic Items { get; set; }
		public virtual int RunsCount { get; set; }
	}
	public partial class FormattedStringItemPart {
		public FormattedStringItemPart() { }
		public virtual void BeginUpdate() { }
		public virtual void EndUpdate() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual string Content { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.RunFontInfo Font { get; set; }
		public virtual dynamic Index { get; set; }
	}
	public partial class FormattedVariantValue {
		public virtual dynamic NumberFormatId { get; set; }
	}
	public enum FormattingOwnerType {
		All,
		ConditionalFormatting,
		Table,
		PivotTable,
		Column,
		NoMergedCells,
		MergedCells,
	}
	public enum FormControlType {
		ActiveX,
		Button,
		ComboBox,
		CheckBox,
		SpinButton,
		ListBox,
		OptionButton,
		GroupBox,
		Label,
		ScrollBar,
	}
	public partial class Formula {
		public Formula() { }
		public Formula(DevExpress.XtraSpreadsheet.Model.ICell p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1) { }
		public Formula(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.FormulaBase(DevExpress.XtraSpreadsheet.Model.Formula p0) { return default; }
	}
	public partial class FormulaBase : DevExpress.XtraSpreadsheet.Model.ParsedExpression {
		public FormulaBase() { }
		public static explicit operator DevExpress.XtraSpreadsheet.Model.FormulaBase(int p0) { return default; }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.FormulaType(DevExpress.XtraSpreadsheet.Model.FormulaBase p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.FormulaBase CalculateAlwaysMask { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.FormulaBase Expression { get; set; }
		public const int FormulaTypeMask = 0;
		public virtual int GetFormulaFormat() { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRangeBase> GetPrecedents(DevExpress.XtraSpreadsheet.Model.ICell p0) { return default; }
		public virtual void InitializeFromBinary(byte[] p0, DevExpress.XtraSpreadsheet.Model.Worksheet p1) { }
		public static bool IsFormula(string p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.FormulaBase Type { get; set; }
	}
	public partial class FormulaCalculator {
		public FormulaCalculator() { }
		public static dynamic GetFunctionByInvariantName(string p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public static string GetLocalizedFunctionName(string p0, object p1) { return default; }
		public static dynamic CustomFunctionProvider { get; set; }
		public static int FuncSubtotalCode { get; set; }
		public static dynamic FunctionProvider { get; set; }
	}
	public partial class FormulaConditionalFormatting : DevExpress.XtraSpreadsheet.Model.ConditionalFormatting {
		public FormulaConditionalFormatting() { }
		public virtual bool Evaluate(DevExpress.XtraSpreadsheet.Model.CellPosition p0, DevExpress.XtraSpreadsheet.Model.VariantValue p1) { return default; }
		public virtual bool Evaluate(object p0, object p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoCreator p0) { }
		public virtual int DifferentialFormatIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormat DifferentialFormatInfo { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRuleType RuleType { get; set; }
		public virtual bool StopIfTrue { get; set; }
	}
	public partial class FormulaData {
		public FormulaData() { }
		public FormulaData(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public FormulaData(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, object p1, bool p2) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.FormulaData p0) { }
		public virtual void SetExpressionWithoutNotifications(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { }
		public virtual void SetFormulaBodyTemporarily(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelErrorType TrySetFormulaBody(string p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue CachedValue { get; set; }
		public virtual dynamic Expression { get; set; }
		public virtual string FormulaBody { get; set; }
		public virtual bool HasFormula { get; set; }
		public virtual string TempBody { get; set; }
	}
	public partial class FormulaReferencedRanges {
		public FormulaReferencedRanges() { }
	}
	public enum FormulaType {
		Array,
		Normal,
		ArrayPart,
		Shared,
	}
	public delegate T1 Function<T1, T2>(T2 arg);
	public partial class FunctionCountIfResult {
		public FunctionCountIfResult() { }
		public FunctionCountIfResult(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { }
	}
	public partial class FunctionMultiArgImResult {
		public FunctionMultiArgImResult() { }
		public FunctionMultiArgImResult(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Model.TriStateFlowControlValue EmptyValueAction() { return default; }
		protected virtual bool PerformAction(DevExpress.XtraSpreadsheet.Utils.SpreadsheetComplex p0) { return default; }
		public virtual void SetResultValue(System.Numerics.Complex p0) { }
		public virtual dynamic Result { get; set; }
	}
	public partial class FunctionNormDist {
	}
	public partial class FunctionParameter {
		public FunctionParameter(DevExpress.XtraSpreadsheet.Model.OperandDataType p0, DevExpress.XtraSpreadsheet.Model.FakeParameterType p1) : this(p0) { }
		public FunctionParameter(DevExpress.XtraSpreadsheet.Model.OperandDataType p0, DevExpress.XtraSpreadsheet.Model.FunctionParameterOption p1, DevExpress.XtraSpreadsheet.Model.FakeParameterType p2) : this(p0, p1) { }
	}
	[System.Flags]
	public enum FunctionParameterOption {
		DoNotDereferenceEmptyValueAsZero = 1,
		NonRequired = 2,
		NonRequiredUnlimited = 4,
		NonRequiredUnlimitedWithSkip = 8,
		RequiredUnlimited = 16,
	}
	public partial class FunctionResult {
	}
	public partial class FunctionSkewPResult {
		public FunctionSkewPResult() { }
		public FunctionSkewPResult(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue GetFinalValue() { return default; }
		protected virtual double Variance(double p0) { return default; }
		public virtual double Count { get; set; }
	}
	public partial class FunctionUidAttribute : System.Attribute {
		public FunctionUidAttribute() { }
		public FunctionUidAttribute(string p0) { }
	}
	public partial class FunctionWithLocalizedName {
		public FunctionWithLocalizedName() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISpreadsheetFunction Function { get; set; }
		public virtual string Name { get; set; }
	}
	public partial class GradientFillInfo {
		public GradientFillInfo() { }
		public virtual DevExpress.XtraSpreadsheet.Model.GradientFillInfo Clone() { return default; }
		public virtual float Bottom { get; set; }
		public virtual double Degree { get; set; }
		public virtual float Left { get; set; }
		public virtual float Right { get; set; }
		public virtual float Top { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public partial class GradientStopInfo {
		public GradientStopInfo() { }
		public static dynamic Create(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, double p1, System.Drawing.Color p2) { return default; }
		public virtual dynamic ColorIndex { get; set; }
		public virtual dynamic Position { get; set; }
		public virtual System.Drawing.Color GetColor(object p0) { return default; }
		public virtual System.Drawing.Color Color { get; set; }
	}
	public partial class GraphicDestination : DevExpress.Office.Destination {
		public GraphicDestination() { }
		public GraphicDestination(DevExpress.XtraSpreadsheet.Import.OpenXml.ClipboardDrawingImporter p0, DevExpress.XtraSpreadsheet.Model.DrawingObject p1) { }
	}
	public partial class GroupAndOutlinePropertiesInfo {
		public GroupAndOutlinePropertiesInfo() { }
		public virtual bool ApplyStyles { get; set; }
		public virtual bool ShowColumnSumsRight { get; set; }
		public virtual bool ShowRowSumsBelow { get; set; }
	}
	public partial class GroupFillEntriesCalculatorBase<T> {
		public GroupFillEntriesCalculatorBase() { }
		public static System.Drawing.Drawing2D.Matrix CreateGroupShapeTransform(DevExpress.Office.Drawing.GroupShapeProperties p0, System.Drawing.Rectangle p1, System.Drawing.Drawing2D.Matrix p2) { return default; }
		protected virtual void EnumerateDrawings(DevExpress.XtraSpreadsheet.Model.GroupShape p0) { }
		public virtual System.Drawing.Rectangle GetDrawingObjectBoundsInLayoutUnits(object p0, object p1) { return default; }
		public virtual System.Collections.Generic.List<System.Drawing.Drawing2D.GraphicsPath> GetEntries(DevExpress.XtraSpreadsheet.Model.GroupShape p0, System.Drawing.Rectangle p1) { return default; }
		protected virtual DevExpress.Office.Drawing.GroupShapeProperties GetGroupShapeProperties(DevExpress.XtraSpreadsheet.Model.GroupShape p0) { return default; }
		public virtual void VisitCore(object p0, object p1, System.Drawing.Rectangle p2) { }
		public virtual void VisitCore(DevExpress.Office.Drawing.ShapeProperties p0, DevExpress.XtraSpreadsheet.Model.ModelShapeCustomGeometry p1, System.Drawing.Rectangle p2) { }
		public virtual void VisitGroup(DevExpress.XtraSpreadsheet.Model.GroupShape p0) { }
		public virtual dynamic CurrentBounds { get; set; }
	}
	public partial class GroupInfo {
		public GroupInfo() { }
		public virtual dynamic Footer { get; set; }
		public virtual dynamic Header { get; set; }
	}
	public partial class GroupItem {
		public GroupItem() { }
	}
	public partial class GroupShape : DevExpress.XtraSpreadsheet.Model.IDrawingObject, DevExpress.XtraSpreadsheet.Model.IDrawingObjectsContainer {
		public GroupShape() { }
		public GroupShape(DevExpress.XtraSpreadsheet.Model.DrawingObject p0) { }
		public GroupShape(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public GroupShape(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0) { }
		public virtual void ApplyToDrawingObject(object p0) { }
		public virtual void BeginUpdate() { }
		public virtual float CalculateChildScaleX(int p0) { return default; }
		public virtual float CalculateChildScaleY(int p0) { return default; }
		public virtual void CheckRotationAndSwapBox() { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.GroupShape p0, DevExpress.XtraSpreadsheet.Model.CopyOperation.IRangeCopyReferenceProcessor p1, DevExpress.Office.Model.DrawingObjectIdGenerator p2) { }
		public virtual void DeleteFloatingObject(object p0) { }
		public virtual void EndUpdate() { }
		public virtual void EnlargeHeight(object p0) { }
		public virtual void EnlargeHeight(float p0) { }
		public virtual void EnlargeWidth(object p0) { }
		public virtual void EnlargeWidth(float p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPointPair GetActualAnchorPoints() { return default; }
		public virtual DevExpress.Office.Utils.OfficeImage GetCachedImage(System.Drawing.Rectangle p0) { return default; }
		public virtual dynamic GetCachedSize() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDrawingObject GetDrawingObject(int p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDrawingObject[] GetInnerObjects() { return default; }
		public virtual dynamic GetRenderBounds() { return default; }
		public virtual float GetRotationAngleInDegrees() { return default; }
		public virtual int GetZOrder(DevExpress.XtraSpreadsheet.Model.IDrawingObject p0) { return default; }
		public virtual void MoveOnDrag(object p0, int p1, int p2) { }
		public virtual void MoveOnDrag(float p0, float p1, float p2) { }
		public virtual void OnInnerDrawingChanged() { }
		public virtual void ReduceHeight(object p0) { }
		public virtual void ReduceHeight(float p0) { }
		public virtual void ReduceWidth(object p0) { }
		public virtual void ReduceWidth(float p0) { }
		public virtual void RemoveDrawings(object p0, bool p1) { }
		public virtual void Rotate(int p0) { }
		public virtual void SetIndependentHeight(object p0) { }
		public virtual void SetIndependentHeight(float p0) { }
		public virtual void SetIndependentWidth(object p0) { }
		public virtual void SetIndependentWidth(float p0) { }
		public virtual void SetIndexInCollection(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetRotation(object p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IDrawingObjectVisitor p0) { }

		public virtual void Visit(DevExpress.XtraSpreadsheet.Layout.Engine.DrawingBoxFactory p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType AnchorType { get; set; }
		public virtual bool CanRotate { get; set; }
		public virtual DevExpress.Office.Drawing.IFloatingContainer Container { get; set; }
		public virtual float CoordinateX { get; set; }
		public virtual float CoordinateY { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObject DrawingObject { get; set; }
		public virtual DevExpress.Office.DrawingObjectsCollection DrawingObjects { get; set; }
		public virtual dynamic DrawingObjectsByZOrderCollections { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObjectType DrawingType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		public virtual DevExpress.Office.Drawing.GroupShapeProperties GroupShapeProperties { get; set; }
		public virtual float Height { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual int IndexInCollection { get; set; }
		public virtual dynamic LocksWithSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.GroupShape ParentGroup { get; set; }
		public virtual dynamic PrintsWithSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType ResizingBehavior { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
		public virtual float Width { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
		public virtual int ZOrder { get; set; }
	}
	public partial class GrowthDirectionOfConjugatedRanges {
		public GrowthDirectionOfConjugatedRanges() { }
		public static DevExpress.XtraSpreadsheet.Model.GrowthDirectionOfConjugatedRanges HorizontalContinueLeft { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.GrowthDirectionOfConjugatedRanges HorizontalContinueRight { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.GrowthDirectionOfConjugatedRanges None { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.GrowthDirectionOfConjugatedRanges VerticalContinueBottom { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.GrowthDirectionOfConjugatedRanges VerticalContinueTop { get; set; }
	}
	public partial class HeaderFooterBuilder {
		public HeaderFooterBuilder() { }
		public HeaderFooterBuilder(string p0, bool p1, DevExpress.XtraSpreadsheet.Layout.IHeaderFooterFormatTagProvider p2) { }
		public virtual string GetText(DevExpress.XtraSpreadsheet.Model.HeaderFooterSection p0) { return default; }
		public virtual string Center { get; set; }
		public virtual bool HasTotalPages { get; set; }
		public virtual string Left { get; set; }
		public virtual string Right { get; set; }
	}
	public partial class HeaderFooterOptions {
		public HeaderFooterOptions() { }
		public virtual void SetEvenFooterCore(string p0) { }
		public virtual void SetEvenHeaderCore(string p0) { }
		public virtual void SetFirstFooterCore(string p0) { }
		public virtual void SetFirstHeaderCore(string p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetOddFooterCore(string p0) { }
		public virtual void SetOddHeaderCore(string p0) { }
		public virtual bool AlignWithMargins { get; set; }
		public virtual string EvenFooter { get; set; }
		public virtual string EvenHeader { get; set; }
		public virtual string FirstFooter { get; set; }
		public virtual string FirstHeader { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual string OddFooter { get; set; }
		public virtual string OddHeader { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.HFPictureCollection Pictures { get; set; }
		public virtual bool ScaleWithDoc { get; set; }
	}
	public enum HeaderFooterSection {
		Left,
		Center,
		Right,
	}
	public enum HeaderFooterType {
		OddCenterHeader,
		OddHeaderLeft,
		EvenFooterLeft,
		OddHeaderCenter,
		EvenFooterCenter,
	}
	public partial class HFPictureCollectionRemoveEventArgs : System.EventArgs {
		public HFPictureCollectionRemoveEventArgs() { }
		public HFPictureCollectionRemoveEventArgs(DevExpress.XtraSpreadsheet.Model.HeaderFooterType p0) { }
	}
	public delegate void HFPictureCollectionRemoveEventHandler(object sender, System.EventArgs e);
	public partial class HistoryHelper {
		public HistoryHelper() { }
		public static void ApplyHistory(DevExpress.Office.History.HistoryItem p0) { }
		public static void SetValue<T>(DevExpress.Office.IDocumentModel p0, T p1, T p2, System.Action<T> p3) { }
	}
	public partial class HorizontalInsideBordersPropertyAccessor<T> {
		public HorizontalInsideBordersPropertyAccessor() { }
		public HorizontalInsideBordersPropertyAccessor(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Model.BorderPropertyModifier<DevExpress.Export.Xl.XlBorderLineStyle> CreateFirstModifier(DevExpress.Export.Xl.XlBorderLineStyle p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.BorderPropertyModifier<System.Drawing.Color> CreateFirstModifier(System.Drawing.Color p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.BorderPropertyModifier<DevExpress.Export.Xl.XlBorderLineStyle> CreateInnerModifier1(DevExpress.Export.Xl.XlBorderLineStyle p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.BorderPropertyModifier<System.Drawing.Color> CreateInnerModifier1(System.Drawing.Color p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.BorderPropertyModifier<DevExpress.Export.Xl.XlBorderLineStyle> CreateInnerModifier2(DevExpress.Export.Xl.XlBorderLineStyle p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.BorderPropertyModifier<System.Drawing.Color> CreateInnerModifier2(System.Drawing.Color p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.BorderPropertyModifier<DevExpress.Export.Xl.XlBorderLineStyle> CreateLastModifier(DevExpress.Export.Xl.XlBorderLineStyle p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.BorderPropertyModifier<System.Drawing.Color> CreateLastModifier(System.Drawing.Color p0) { return default; }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.FormatBasePropertyModifier<DevExpress.Export.Xl.XlBorderLineStyle> CreateModifierCore(DevExpress.Export.Xl.XlBorderLineStyle p0) { return default; }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.FormatBasePropertyModifier<System.Drawing.Color> CreateModifierCore(System.Drawing.Color p0) { return default; }
	}
	public partial interface IAccumulatedOffset {
		DevExpress.XtraSpreadsheet.Model.AnchorPoint AnchorPointCalculatorCore(DevExpress.XtraSpreadsheet.Model.AnchorPoint p0, float p1, float p2, out bool p3);
		DevExpress.XtraSpreadsheet.Model.PositionPair CalculateColumnPosition(DevExpress.XtraSpreadsheet.Model.AnchorPoint p0, float p1, out bool p2);
		DevExpress.XtraSpreadsheet.Model.PositionPair CalculateNewPositionPair(bool p0, DevExpress.XtraSpreadsheet.Model.PositionPair p1, float p2, out bool p3);
		DevExpress.XtraSpreadsheet.Model.PositionPair CalculateRowPosition(DevExpress.XtraSpreadsheet.Model.AnchorPoint p0, float p1, out bool p2);
		float CellKeyToHeight(int p0, int p1);
		float CellKeyToWidth(int p0, int p1);
		float GetColumnsWidth(int p0, int p1);
		float GetOneColumnWidth(int p0);
		float GetOneRowHeight(int p0);
		float GetRowsHeight(int p0, int p1);
		DevExpress.XtraSpreadsheet.Model.CalculateNewPositionPairResult MovePositionPair(bool p0, DevExpress.XtraSpreadsheet.Model.PositionPair p1, float p2);
		void ResetDefaultRowHeight();
	}
	public partial interface IActiveXObjectPropertyOwner {
		System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ActiveXObjectProperty> ObjectProperties { get; }
	}
	public partial interface IActualApplyInfo {
		bool ApplyAlignment { get; }
		bool ApplyBorder { get; }
		bool ApplyFill { get; }
		bool ApplyFont { get; }
		bool ApplyNumberFormat { get; }
		bool ApplyProtection { get; }
	}
	public partial interface IActualBorderInfo {
		System.Drawing.Color BottomColor { get; }
		int BottomColorIndex { get; }
		dynamic BottomLineStyle { get; }
		System.Drawing.Color DiagonalColor { get; }
		dynamic DiagonalDownLineStyle { get; }
		dynamic DiagonalUpLineStyle { get; }
		System.Drawing.Color LeftColor { get; }
		int LeftColorIndex { get; }
		dynamic LeftLineStyle { get; }
		System.Drawing.Color RightColor { get; }
		int RightColorIndex { get; }
		dynamic RightLineStyle { get; }
		System.Drawing.Color TopColor { get; }
		int TopColorIndex { get; }
		dynamic TopLineStyle { get; }
	}
	public partial interface IActualCellAlignmentInfo {
		dynamic Horizontal { get; }
		dynamic Indent { get; }
		dynamic RelativeIndent { get; }
		bool ShrinkToFit { get; }
		dynamic TextRotation { get; }
		dynamic Vertical { get; }
		bool WrapText { get; }
	}
	public partial interface IActualCellProtectionInfo {
		dynamic Hidden { get; }
		dynamic Locked { get; }
	}
	public partial interface IActualFillInfo {
		dynamic ApplyBackColor { get; }
		dynamic ApplyForeColor { get; }
		dynamic ApplyPatternType { get; }
		int BackColorIndex { get; }
		dynamic FillType { get; }
		int ForeColorIndex { get; }
		DevExpress.XtraSpreadsheet.Model.IActualGradientFillInfo GradientFill { get; }
		dynamic PatternType { get; }
	}
	public partial interface IActualFormat {
		dynamic ActualAlignment { get; }
		DevExpress.XtraSpreadsheet.Model.IActualApplyInfo ActualApplyInfo { get; }
		DevExpress.XtraSpreadsheet.Model.IActualBorderInfo ActualBorder { get; }
		dynamic ActualFill { get; }
		dynamic ActualFont { get; }
		string ActualFormatString { get; }
		dynamic ActualProtection { get; }
	}
	public partial interface IActualGradientFillInfo {
		DevExpress.XtraSpreadsheet.Model.MergedConvergence Convergence { get; }
		double Degree { get; }
		DevExpress.XtraSpreadsheet.Model.IGradientStopCollection GradientStops { get; }
		DevExpress.XtraSpreadsheet.Model.ModelGradientFillType Type { get; }
	}
	public partial interface IActualRunFontInfo {
		dynamic Charset { get; }
		dynamic FontFamily { get; }
	}
	public partial interface IAffectedItem {
		void Visit(DevExpress.XtraSpreadsheet.Model.IAffectedItemsVisitor p0);
	}
	public partial interface IAffectedItemsRepository {
		void Add(DevExpress.XtraSpreadsheet.Model.IAffectedItem p0);
		void RaiseEvents();
		DevExpress.XtraSpreadsheet.Model.AffectedItemsAction Action { get; }
	}
	public partial interface IAffectedItemsVisitor {
		void Visit(DevExpress.XtraSpreadsheet.Model.CellContentSnapshot p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ColumnsInsertedSnapshot p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ColumnsRemovedSnapshot p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.RowsInsertedSnapshot p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.RowsRemovedSnapshot p0);
	}
	public partial interface IAutoFilterValue {
		DevExpress.XtraSpreadsheet.Model.VariantValue Value { get; }
	}
	public partial interface IAutoFilterValueProvider {
	}
	public partial interface IAxisVisitor {
		void Visit(DevExpress.XtraSpreadsheet.Model.CategoryAxis p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ValueAxis p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.DateAxis p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.SeriesAxis p0);
	}
	public partial interface IBorderInfo {
		dynamic BottomColor { get; }
		int BottomColorIndex { get; }
		DevExpress.Export.Xl.XlBorderLineStyle BottomLineStyle { get; }
		int DiagonalColorIndex { get; }
		int HorizontalColorIndex { get; }
		DevExpress.Export.Xl.XlBorderLineStyle HorizontalLineStyle { get; }
		dynamic LeftColor { get; }
		int LeftColorIndex { get; }
		DevExpress.Export.Xl.XlBorderLineStyle LeftLineStyle { get; }
		dynamic Outline { get; }
		dynamic RightColor { get; }
		int RightColorIndex { get; }
		DevExpress.Export.Xl.XlBorderLineStyle RightLineStyle { get; }
		dynamic TopColor { get; }
		int TopColorIndex { get; }
		DevExpress.Export.Xl.XlBorderLineStyle TopLineStyle { get; }
		int VerticalColorIndex { get; }
		DevExpress.Export.Xl.XlBorderLineStyle VerticalLineStyle { get; }
	}
	public partial interface IBorderPropertiesAccessor {
	}
	public partial interface IBoundedRange {
		bool ApplySort(DevExpress.XtraSpreadsheet.Model.SortState p0);
		bool ApplySort(DevExpress.XtraSpreadsheet.Model.CellRange p0, System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.ModelSortField> p1);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanApplyAutoFilter(DevExpress.XtraSpreadsheet.Model.CellRange p0);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanApplyAutoFilterToggle(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanCellValueChange(DevExpress.XtraSpreadsheet.Model.ICell p0);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanRangeChange(DevExpress.XtraSpreadsheet.Model.CellRange p0);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanRangeChange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanRangeInsert(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.InsertCellMode p1);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanRangeRemove(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.RemoveCellMode p1);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanSortRange(DevExpress.XtraSpreadsheet.Model.CellRange p0);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanSourceRangeChange(DevExpress.XtraSpreadsheet.Model.CellRange p0, bool p1);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanTableInsert(DevExpress.XtraSpreadsheet.Model.CellRange p0, bool p1);
		DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanTargetRangeChange(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1);
		DevExpress.XtraSpreadsheet.Model.IBoundedRange ConvertToDataBoundTable(DevExpress.XtraSpreadsheet.Model.Table p0);
		void Dispose();
		bool HasDataInRow(int p0);
		bool IntersectRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0);
		void Invalidate();
		void OnAfterCutRangeOperation(DevExpress.XtraSpreadsheet.Model.CellRange p0);
		void OnAfterRangeInserted(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.RemoveCellMode p1);
		void OnAfterRangeInserting(DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext p0);
		void OnBeforeCutRangeOperation(DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo p0, System.Func<DevExpress.XtraSpreadsheet.Model.CellRangeBase, DevExpress.XtraSpreadsheet.Model.CellRange, DevExpress.XtraSpreadsheet.Model.CellRangeBase> p1);
		void OnCalculationCompleted();
		void OnCellCalculated(DevExpress.XtraSpreadsheet.Model.ICell p0);
		void OnCellValueChanged(DevExpress.XtraSpreadsheet.Model.ICell p0);
		void OnRangeInserting(DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext p0);
		void OnRangeRemoving(DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p0);
		void OnRowsVisibilityChanged(int p0, int p1, bool p2);
		void Reset(bool p0);
		dynamic DataSource { get; }
		DevExpress.XtraSpreadsheet.Model.CellRange Range { get; }
		int RowCount { get; }
		DevExpress.XtraSpreadsheet.Model.Table Table { get; }
	}
	public partial interface ICell : DevExpress.XtraSpreadsheet.Model.IFormatBaseBatchUpdateable, DevExpress.XtraSpreadsheet.Model.IActualBorderInfo, DevExpress.XtraSpreadsheet.Model.IChainPrecedent, DevExpress.XtraSpreadsheet.Model.IActualFormat, DevExpress.XtraSpreadsheet.IIndexedObject {
		void ApplyFormat(DevExpress.XtraSpreadsheet.Model.CellFormatBase p0);
		void ApplyFormatIndex(int p0);
		void AssignValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0);
		void AssignValue(double p0);
		void ChangeFormatIndex(int p0, object p1);
		void ClearContent();
		DevExpress.XtraSpreadsheet.Model.VariantValue ExtractValue();
		DevExpress.XtraSpreadsheet.Model.VariantValue ExtractValueWithPrecision();
		DevExpress.XtraSpreadsheet.Model.NumberFormatResult GetFormatResult(DevExpress.XtraSpreadsheet.Model.NumberFormatParameters p0);
		dynamic GetFormatResultCore(DevExpress.XtraSpreadsheet.Model.NumberFormat p0, DevExpress.XtraSpreadsheet.Model.NumberFormatParameters p1);
		dynamic GetFormula();
		dynamic HasCircularReferences();
		bool IsVisible();
		void ReplaceFormulaByValue(string p0);
		void ReplaceFormulaByValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0);
		void ReplaceValueByValueCore(string p0);
		void ReplaceValueByValueCore(DevExpress.XtraSpreadsheet.Model.VariantValue p0);
		void SetCellFormatIndex(short p0);
		void SetFormattedValueClearExistingFormatting(DevExpress.XtraSpreadsheet.Model.FormattedVariantValue p0, bool p1);
		void SetFormula(DevExpress.XtraSpreadsheet.Model.Formula p0);
		void SetFormulaBody(string p0);
		void SetTextSmart(string p0);
		void TransactedSetFormula(DevExpress.XtraSpreadsheet.Model.ArrayFormula p0);
		dynamic ActualAlignment { get; }
		System.Drawing.Color ActualBackgroundColor { get; }
		DevExpress.XtraSpreadsheet.Model.IActualBorderInfo ActualBorder { get; }
		dynamic ActualFont { get; }
		dynamic ActualFormat { get; }
		string ActualFormatString { get; }
		dynamic ActualProtection { get; }
		dynamic Alignment { get; }
		bool ApplyProtection { get; set; }
		dynamic ColumnIndex { get; }
		dynamic ConditionalFormatAccumulator { get; }
		DevExpress.XtraSpreadsheet.Model.WorkbookDataContext Context { get; }
		string DisplayText { get; }
		DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; }
		short FormatIndex { get; }
		dynamic FormatInfo { get; }
		DevExpress.XtraSpreadsheet.Model.FormulaBase Formula { get; }
		string FormulaBody { get; }
		dynamic FormulaInfo { get; set; }
		bool HasContent { get; }
		bool HasError { get; }
		bool HasFormula { get; }
		bool HasNoValue { get; }
		bool HasVisibleFill { get; }
		bool IsDateTime { get; }
		dynamic Key { get; }
		int NumberFormatIndex { get; set; }
		uint PackedFormat { get; set; }
		DevExpress.XtraSpreadsheet.Model.CellPosition Position { get; }
		dynamic Protection { get; }
		int RowIndex { get; set; }
		dynamic Sheet { get; }
		int SheetId { get; }
		DevExpress.XtraSpreadsheet.Model.CellStyleBase Style { get; }
		string Text { get; }
		dynamic Value { get; set; }
		DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; }
	}
	public partial interface ICellBase {
		void AssignValueCore(DevExpress.XtraSpreadsheet.Model.VariantValue p0);
		void SetValue(string p0);
		dynamic ColumnIndex { get; }
		DevExpress.XtraSpreadsheet.Model.CellPosition Position { get; }
		dynamic RowIndex { get; }
		dynamic Value { get; }
	}
	public partial interface ICellCollection : System.Collections.IEnumerable, DevExpress.XtraSpreadsheet.Model.ICellCollectionBase {
		void ClearItemFromCollection(int p0);
		DevExpress.XtraSpreadsheet.Model.ICell CreateNewCell(int p0);
		void ForEach(System.Action<DevExpress.XtraSpreadsheet.Model.ICell> p0);
		DevExpress.XtraSpreadsheet.Model.ICell GetCell(int p0);
		DevExpress.XtraSpreadsheet.Model.ICell GetCellAssumeSequential(int p0);
		System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICell> GetContinuousCellsEnumerator(int p0, int p1, bool p2, DevExpress.XtraSpreadsheet.Model.Worksheet p3, int p4);
		System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICell> GetExistingAndContinuousCellsEnumerator(int p0, int p1, DevExpress.XtraSpreadsheet.Model.Worksheet p2, int p3);
		System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.ICell> GetExistingCells(int p0, int p1, bool p2);
		System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICell> GetExistingCellsEnumerator(int p0, int p1);
		void InsertInternal(DevExpress.XtraSpreadsheet.Model.ICell p0);
		void RemoveAtModelIndex(int p0);
		DevExpress.XtraSpreadsheet.Model.ICell TryGetCell(int p0);
		DevExpress.XtraSpreadsheet.Model.ICell TryGetFirstCellWith(System.Func<DevExpress.XtraSpreadsheet.Model.ICell, bool> p0);
		DevExpress.XtraSpreadsheet.Model.ICell TryGetLastCellWith(System.Func<DevExpress.XtraSpreadsheet.Model.ICell, bool> p0, int p1, int p2);
		bool TryToInsertCell(DevExpress.XtraSpreadsheet.Model.ICell p0);
		int Count { get; }
		bool IsEmpty { get; }
	}
	public partial interface ICellCollectionBase {
		System.Collections.IEnumerator GetExistingCellsEnumerator(int p0, int p1, bool p2);
		System.Collections.IEnumerable GetExistingNonEmptyVisibleCells(int p0, int p1, bool p2);
		System.Collections.IEnumerable GetExistingVisibleCells(int p0, int p1, bool p2);
		dynamic TryGetCell(int p0);
	}
	public partial interface ICellErrorTextProvider {
		string GetCellText(DevExpress.XtraSpreadsheet.Model.ICell p0, string p1);
	}
	public partial interface ICellsStore {
	}
	public partial interface ICellTable {
		DevExpress.XtraSpreadsheet.Model.ICellBase GetCell(int p0, int p1);
		dynamic SheetType { get; }
	}
	public partial interface IChainPrecedent {
		void AddItemsTo(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ICell> p0, DevExpress.XtraSpreadsheet.Model.ISheetPosition p1);
		DevExpress.XtraSpreadsheet.Model.CellRangeBase ToRange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0);
	}
	public partial interface IChart {
		void Invalidate();
		DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; }
		dynamic PrimaryAxes { get; }
		dynamic SecondaryAxes { get; }
		dynamic SeriesDirection { get; set; }
		DevExpress.XtraSpreadsheet.Model.ChartViewCollection Views { get; }
	}
	public partial interface IChartDataConverter {
		dynamic ConvertSingleValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0);
	}
	public partial interface IChartText {
		void Visit(DevExpress.XtraSpreadsheet.Model.IChartTextVisitor p0);
		DevExpress.XtraSpreadsheet.Model.ChartAutoTextType AutoTextType { get; }
		DevExpress.XtraSpreadsheet.Model.IChart Parent { get; }
		DevExpress.XtraSpreadsheet.Model.ChartTextType TextType { get; }
	}
	public partial interface IChartTextVisitor {
		void Visit(DevExpress.XtraSpreadsheet.Model.ChartText p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ChartTextValue p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ChartTextRef p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ChartRichText p0);
	}
	public partial interface IChartView {
		DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance();
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0);
		dynamic Axes { get; set; }
		bool IsContained { get; }
		DevExpress.XtraSpreadsheet.Model.IChart Parent { get; }
		dynamic Series { get; }
		dynamic ViewType { get; }
	}
	public partial interface IColumnRange {
		dynamic EndIndex { get; }
		bool IsVisible { get; }
		dynamic StartIndex { get; }
		int StyleIndex { get; }
	}
	public partial interface IColumnWidthCalculationService {
		int CalculateHeaderHeight(DevExpress.XtraSpreadsheet.Model.Worksheet p0);
		int CalculateColumnWidth(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, float p2, float p3);
		int CalculateDefaultRowHeight(DevExpress.XtraSpreadsheet.Model.Worksheet p0);
		int CalculateMaxDigitWidthInLayoutUnits(object p0);
		int CalculateMaxDigitWidthInLayoutUnits(DevExpress.XtraSpreadsheet.Model.DocumentModel p0);
		float CalculateMaxDigitWidthInPixels(object p0);
		float CalculateMaxDigitWidthInPixels(DevExpress.XtraSpreadsheet.Model.DocumentModel p0);
		int CalculateRowHeight(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1);
		int CalculateRowHeight(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.Row p1);
	}
	public partial interface IConditionalFormattingFormatAccumulator {
		void Update(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, DevExpress.XtraSpreadsheet.Model.VariantValue p2);
		bool HasVisibleFill { get; }
		bool IsEmpty { get; }
		bool PatternFillAssigned { get; }
	}
	public partial interface IConditionalFormattingPainterAlignment {
	}
	public partial interface IConditionalFormattingVisitor {
	}
	public partial interface IConnectionSiteProvider {
		System.Drawing.PointF CalculateConnectionSite(int p0);
		int CalculateConnectionSiteAngle(int p0);
	}
	public partial class IconSetConditionalFormatting : DevExpress.XtraSpreadsheet.Model.ConditionalFormatting {
		public IconSetConditionalFormatting() { }
		public IconSetConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, object p2, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject[] p3) { }
		public IconSetConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1) { }
		public virtual int EvaluateIconIndex(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, DevExpress.XtraSpreadsheet.Model.VariantValue p2) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon GetIcon(int p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject GetPointValue(int p0) { return default; }
		public virtual dynamic GetPointValueIndex(int p0) { return default; }
		public virtual void SetCustomIcon(int p0, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon p1) { }
		public virtual void SetPointValueIndexAndHoldValue(int p0, int p1) { }
		public virtual void UpdatePointsNumber() { }
		public virtual int ConditionalFormattingIndex { get; set; }
		public virtual int ExpectedPointsNumber { get; set; }
		public static dynamic expectedPointsNumberTable { get; set; }
		public virtual dynamic IconSet { get; set; }
		public virtual bool IsCustom { get; set; }
		public virtual dynamic Priority { get; set; }
		public virtual bool Reversed { get; set; }
		public virtual bool ShowValue { get; set; }
	}
	public partial class IconSetConditionalFormattingInfo : DevExpress.XtraSpreadsheet.Model.ConditionalFormattingInfo {
		public IconSetConditionalFormattingInfo() { }
		public virtual void SetCustomIcons(DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon[] p0) { }
		public virtual dynamic CustomIconSet { get; set; }
		public virtual dynamic IconSet { get; set; }
		public virtual dynamic Reversed { get; set; }
		public virtual dynamic ShowValue { get; set; }
	}
	public enum IconSetType {
		None,
		Boxes5,
		Quarters5,
		Rating5,
		Rating4,
		Stars3,
		Flags3,
		Symbols23,
		Symbols3,
		RedToBlack4,
		Signs3,
	}
	public partial interface IConvergenceInfo {
		dynamic Bottom { get; set; }
		dynamic Left { get; set; }
		dynamic Right { get; set; }
		dynamic Top { get; set; }
	}
	public partial interface ICopiedTableNameProvider {
		bool TryGetNewTableName(string p0, out string p1);
	}
	public partial interface ICopyDefinedNamePart {
		string ProcessDefinedNameInExpressionsWithConflictResolve(string p0, DevExpress.XtraSpreadsheet.Model.CellPositionOffset p1);
		void ProcessParsedThingNameXWithExternalSheetDefinition(DevExpress.XtraSpreadsheet.Model.ParsedThingNameX p0);
	}
	public partial interface ICopyEverythingArguments {
		bool IsSheetWillBeExternalSheet(string p0);
		bool IsCopyWorksheetOperation { get; }
		bool IsEqualWorkbook { get; }
		bool IsPlainTextSource { get; }
		bool IsTemporarySourceModel { get; }
		dynamic SourceDataContext { get; }
		dynamic SourceWorksheet { get; }
		dynamic TargetDataContext { get; }
	}
	public partial interface ICropPicture {
		float CropBottom { get; set; }
		float CropLeft { get; set; }
		float CropRight { get; set; }
		float CropTop { get; set; }
		DevExpress.XtraSpreadsheet.Model.IDocumentModelPartWithApplyChanges DocumentModelPart { get; }
		float Height { get; set; }
		float OriginalHeight { get; }
		float OriginalWidth { get; }
		float Width { get; set; }
	}
	public partial interface ICustomFunctionProvider {
		void ClearFunctions();
		bool IsFunctionRegistered(string p0);
		void RegisterFunction(string p0, DevExpress.XtraSpreadsheet.Model.CustomFunction p1, System.Globalization.CultureInfo p2);
		bool UnregisterFunction(string p0);
		dynamic FunctionsByInvariantName { get; }
	}
	public partial interface IDataReference {
		void Visit(DevExpress.XtraSpreadsheet.Model.IDataReferenceVisitor p0);
	}
	public partial interface IDataReferenceVisitor {
		void Visit(DevExpress.XtraSpreadsheet.Model.ChartDataReference p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.DataReference p0);
	}
	public partial interface IDataValueConverter {
	}
	public partial interface IDifferentialFormatDisplayBorderPropertyAccessor<T> {
	}
	public partial interface IDifferentialFormatPropertyAccessor<T> {
	}
	public partial interface IDifferentialFormatPropertyAccessorBase {
	}
	public partial interface IDiscreteGroupingProperties {
		int this[int p0] { get; }
		dynamic GetSharedItemsReferredToThisGroupItem(int p0);
	}
	public partial interface IDocumentModelPartWithApplyChanges : DevExpress.Office.IDocumentModelPart {
		void ApplyChanges(DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions p0);
		new DevExpress.Office.IDocumentModel DocumentModel { get; }
	}
	public partial interface IDocumentModelSkinColorProvider {
		System.Drawing.Color SkinBackColor { get; }
		System.Drawing.Color SkinForeColor { get; }
		System.Drawing.Color SkinGridlineColor { get; }
	}
	public partial interface IDrawingObject {
		void EnlargeHeight(float p0);
		void EnlargeWidth(float p0);
		DevExpress.XtraSpreadsheet.Model.AnchorPointPair GetActualAnchorPoints();
		float GetRotationAngleInDegrees();
		void MoveOnDrag(float p0, float p1, float p2);
		void ReduceHeight(float p0);
		void ReduceWidth(float p0);
		void Rotate(int p0);
		void SetIndependentHeight(float p0);
		void SetIndependentWidth(float p0);
		void SetIndexInCollection(int p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.IDrawingObjectVisitor p0);
		DevExpress.XtraSpreadsheet.Model.AnchorType AnchorType { get; }
		DevExpress.Office.Drawing.IFloatingContainer Container { get; }
		float CoordinateX { get; }
		float CoordinateY { get; }
		DevExpress.XtraSpreadsheet.Model.DrawingObject DrawingObject { get; }
		DevExpress.XtraSpreadsheet.Model.DrawingObjectType DrawingType { get; }
		DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		float Height { get; }
		int IndexInCollection { get; }
		DevExpress.XtraSpreadsheet.Model.GroupShape ParentGroup { get; }
		DevExpress.XtraSpreadsheet.Model.AnchorType ResizingBehavior { get; }
		DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
		float Width { get; }
		DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; }
		int ZOrder { get; }
	}
	public partial interface IDrawingObjectsContainer {
		void DeleteFloatingObject(object p0);
		DevExpress.XtraSpreadsheet.Model.IDrawingObject GetDrawingObject(int p0);
		int GetZOrder(DevExpress.XtraSpreadsheet.Model.IDrawingObject p0);
		DevExpress.Office.DrawingObjectsCollection DrawingObjects { get; }
		dynamic DrawingObjectsByZOrderCollections { get; }
	}
	public partial interface IDrawingObjectVisitor {
		void Visit(DevExpress.XtraSpreadsheet.Model.Picture p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.Chart p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ModelShape p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.GroupShape p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ConnectionShape p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.FormControlBase p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.SmartArtDiagram p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.SlicerFloatingObject p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ChartEx p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.SimpleTextBox p0);
	}
	public partial interface IErrorHandler {
		DevExpress.XtraSpreadsheet.Model.ErrorHandlingResult HandleError(DevExpress.XtraSpreadsheet.Model.IModelErrorInfo p0);
	}
	public partial interface IExpressionFilter {
		DevExpress.XtraSpreadsheet.Model.ModelErrorType CheckExpression(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0);
	}
	public partial interface IFillInfo {
		dynamic BackColor { get; }
		dynamic FillType { get; }
		dynamic ForeColor { get; }
		dynamic GradientFill { get; }
		dynamic PatternType { get; }
	}
	public partial interface IFilteringBehaviour {
	}
	public partial interface IFormatBase {
		dynamic Alignment { get; }
		dynamic Border { get; }
		dynamic Fill { get; }
		dynamic Font { get; }
		dynamic Protection { get; }
	}
	public partial interface IFormatBaseAccessor {
		DevExpress.Utils.IBatchUpdateable ReadOnlyFormat { get; }
		DevExpress.Utils.IBatchUpdateable ReadWriteFormat { get; }
	}
	public partial interface IFormatBaseBatchUpdateable {
		void BeginUpdate();
		void EndUpdate();
		DevExpress.XtraSpreadsheet.Model.IActualBorderInfo ActualBorder { get; }
		dynamic Alignment { get; }
		bool ApplyAlignment { get; set; }
		bool ApplyBorder { get; set; }
		bool ApplyFill { get; set; }
		bool ApplyFont { get; set; }
		bool ApplyNumberFormat { get; set; }
		bool ApplyProtection { get; set; }
		dynamic Border { get; }
		dynamic FillChanger { get; }
		dynamic Font { get; }
		dynamic Protection { get; }
	}
	public partial interface IFormatModifier<T> {
		void Modify(DevExpress.XtraSpreadsheet.Model.IFormatBaseBatchUpdateable p0, T p1);
	}
	public partial interface IFormatStringAccessor {
		string FormatString { get; set; }
		int NumberFormatIndex { get; set; }
	}
	public partial interface IFormulaModificationPart {
		DevExpress.XtraSpreadsheet.Model.ParsedExpression ModifyFormulaExpressionCore(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0, DevExpress.XtraSpreadsheet.Model.ReplaceThingsPRNVisitor p1);
		bool CutMode { get; }
		DevExpress.XtraSpreadsheet.Model.PrepareTargetParsedExpressionVisitor Walker { get; }
		DevExpress.XtraSpreadsheet.Model.PrepareTargetParsedExpressionVisitor WalkerDefinedName { get; }
	}
	public partial class IgnoredError {
		public IgnoredError() { }
		public IgnoredError(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase Range { get; set; }
		public virtual dynamic Sheet { get; set; }
	}
	public partial interface IGradientFillInfo {
		DevExpress.XtraSpreadsheet.Model.IConvergenceInfo Convergence { get; }
		dynamic Degree { get; set; }
		DevExpress.XtraSpreadsheet.Model.IGradientStopCollection GradientStops { get; set; }
		dynamic Type { get; set; }
	}
	public partial interface IGradientStopCollection {
		DevExpress.XtraSpreadsheet.Model.IGradientStopCollection Clone();
		DevExpress.XtraSpreadsheet.Model.IGradientStopCollection Clone(DevExpress.XtraSpreadsheet.Model.DocumentCache p0, DevExpress.XtraSpreadsheet.Model.DocumentCache p1);
		DevExpress.XtraSpreadsheet.Model.IGradientStopCollection Clone(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.DocumentModel p1);
		DevExpress.XtraSpreadsheet.Model.GradientStopInfo GetInfo(DevExpress.Office.GradientStopInfoCache p0, int p1);
		int GetInfoIndex(int p0);
		int Count { get; }
	}
	public partial interface IGraphicFrameInfo {
	}
	public partial interface IGroupingPropertiesInfo {
		bool BaseItemIsCalculated(DevExpress.XtraSpreadsheet.Model.PivotCache p0, DevExpress.XtraSpreadsheet.Model.IPivotCacheField p1, int p2);
		bool ValidateKey(int p0);
	}
	public enum ImageSizeMode {
		StretchImage,
		ZoomImage,
	}
	public partial interface IMergedFormat {
	}
	public partial interface IModelErrorInfo {
		dynamic ErrorType { get; }
	}
	public partial interface IModelWorkbook {
		DevExpress.XtraSpreadsheet.Model.IWorksheet GetSheetByName(string p0);
	}
	public partial class ImportCellFormatInfo {
		public ImportCellFormatInfo() { }
		public virtual dynamic FormatFlagsInfo { get; set; }
		public virtual dynamic IsHidden { get; set; }
		public virtual dynamic IsLocked { get; set; }
	}
	public partial class Info {
		public Info() { }
		public static bool ContentLocked { get; set; }
	}
	public partial class InnerList {
		public InnerList() { }
		internal static void Add(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheetDataBinding p0) { }
		public static DevExpress.XtraSpreadsheet.Model.ModelSparkline Find(System.Func<dynamic, dynamic> p0) { return default; }
		public static System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ModelSparkline> FindAll(System.Func<dynamic, dynamic> p0) { return default; }
		public static void Insert(int p0, DevExpress.XtraSpreadsheet.Model.IBoundedRange p1) { }
		public static void Remove(DevExpress.XtraSpreadsheet.Model.IBoundedRange p0) { }
		public static void RemoveAt(int p0) { }
		public static int Count { get; set; }
	}
	public enum InsertCellMode {
		ShiftCellsDown,
		ShiftCellsRight,
	}
	public enum InsertCellsFormatMode {
		FormatAsPrevious,
		ClearFormat,
	}
	public partial class InsertRangeCommand {
		public InsertRangeCommand() { }
		public virtual dynamic ExpandTable { get; set; }
	}
	public partial class InsertRemoveRangeNotificationContextBase {
		public InsertRemoveRangeNotificationContextBase() { }
		public InsertRemoveRangeNotificationContextBase(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.RemovedDefaultRPNVisitor GetVisitor() { return default; }
		protected internal virtual void OnAfterProcessing() { }
		internal virtual void Read(DevExpress.Office.History.IHistoryReader p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		internal virtual void Write(DevExpress.Office.History.IHistoryWriter p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual dynamic DataContext { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Range { get; set; }
		public virtual bool SuppressTableChecks { get; set; }
		protected virtual byte TypeCode { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.RemovedDefaultRPNVisitor Visitor { get; set; }
	}
	public partial class InsertRowsColumnsCommandBase {
		public InsertRowsColumnsCommandBase() { }
		public InsertRowsColumnsCommandBase(DevExpress.XtraSpreadsheet.Model.Worksheet p0, int p1, int p2, DevExpress.XtraSpreadsheet.Model.InsertCellsFormatMode p3, DevExpress.XtraSpreadsheet.Model.IErrorHandler p4) { }
		protected virtual DevExpress.XtraSpreadsheet.Model.InsertRangeCommand CreateCommand(DevExpress.XtraSpreadsheet.Model.CellIntervalRange p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.CellIntervalRange CreateRange(int p0, int p1) { return default; }
		protected virtual bool RaiseExecutingEvent(int p0, int p1) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.InsertCellMode Mode { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public partial class InsertTableCommand {
		public InsertTableCommand() { }
		public InsertTableCommand(DevExpress.XtraSpreadsheet.Model.IErrorHandler p0, DevExpress.XtraSpreadsheet.Model.Worksheet p1, string p2, bool p3, bool p4) { }
		protected virtual void ApplyTableProperties(DevExpress.XtraSpreadsheet.Model.Table p0) { }
		public virtual void ExecuteCore() { }
		public virtual void Validate() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic Range { get; set; }
		public virtual dynamic Result { get; set; }
		public virtual string Style { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public partial class InternalSheetBase : DevExpress.XtraSpreadsheet.Model.IDocumentModelPartWithApplyChanges, DevExpress.XtraSpreadsheet.Model.IDrawingObjectsContainer, DevExpress.Office.IDocumentModelPart {
		public virtual bool ReadOnly { get; set; }
		public virtual TArg GetService<TArg>() { return default; }
		public InternalSheetBase() { }
		public InternalSheetBase(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, int p1) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions p0) { }
		public virtual void ChangeVisibleStateCore(object p0) { }
		protected internal virtual void CheckValidName(string p0) { }
		public virtual void CheckValidNameCore(string p0, DevExpress.XtraSpreadsheet.Services.IChartsheetNameCreationService p1) { }
		public virtual void ClearDrawingObjectsCollection() { }
		public virtual void DeleteFloatingObject(object p0) { }
		public virtual dynamic GenerateSheetNameCore(DevExpress.XtraSpreadsheet.Services.IChartsheetNameCreationService p0, object p1) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.IDrawingObject GetDrawingObject(int p0) { return default; }
		DevExpress.XtraSpreadsheet.Model.IDrawingObject DevExpress.XtraSpreadsheet.Model.IDrawingObjectsContainer.GetDrawingObject(int p0) { return GetDrawingObject(p0); }
		public virtual System.Drawing.Color GetTabColor() { return default; }
		public virtual int GetZOrder(DevExpress.XtraSpreadsheet.Model.IDrawingObject p0) { return default; }
		public virtual void Protect(string p0) { }
		public virtual void Rename(string p0) { }
		protected virtual void RenameCore(string p0) { }
		public virtual void SetNameCore(string p0) { }
		public virtual void SetNameCore(object p0) { }
		public virtual void SetProperties(DevExpress.XtraSpreadsheet.Model.ChartsheetProperties p0) { }
		public virtual void SetSheetViewSelection(DevExpress.XtraSpreadsheet.Model.ChartsheetViewSelection p0) { }
		public virtual void SetTabColor(System.Drawing.Color p0) { }
		public virtual void SetVisibleStateAndValidateActiveSheet(DevExpress.XtraSpreadsheet.Model.SheetVisibleState p0) { }
		public virtual dynamic UnProtect(string p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ISheetVisitor p0) { }
		internal virtual DevExpress.XtraSpreadsheet.Model.IAccumulatedOffset AccumulatedOffset { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet ActiveSheet { get; set; }
		public virtual dynamic DataContext { get; set; }
		public virtual DevExpress.Office.IDocumentModel DocumentModel { get; set; }
		public virtual DevExpress.Office.DrawingObjectsCollection DrawingObjects { get; set; }
		public virtual dynamic DrawingObjectsByZOrderCollections { get; set; }
		public virtual dynamic History { get; set; }
		public virtual bool IsProtected { get; set; }
		public virtual bool IsSelected { get; set; }
		public virtual string Name { get; set; }
		public virtual dynamic PivotTables { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartsheetProperties Properties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SheetViewSelectionBase Selection { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SharedStringTable SharedStringTable { get; set; }
		public virtual int SheetId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SheetType SheetType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TableCollection Tables { get; set; }
		public virtual dynamic VisibleState { get; set; }
		public virtual dynamic VmlDrawing { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
	}
	public partial interface INumberFormat {
	}
	public partial interface INumberFormatStringMeasurer {
		int MeasureStringWidth(string p0);
		float MaxDigitWidth { get; }
	}
	public partial class InvalidateProxy {
		public InvalidateProxy() { }
		public virtual void Invalidate() { }
		public virtual DevExpress.Office.Drawing.ISupportsInvalidate Target { get; set; }
	}
	public partial interface IOrderedEnumerator<T> : System.Collections.Generic.IEnumerator<T>, DevExpress.XtraSpreadsheet.Model.IShiftableEnumerator {
		int CurrentValueOrder { get; }
		bool IsReverseOrder { get; }
	}
	public partial interface IPageSetComplexCellBoxCalculator<T> {
		void AddPageSetBox(T p0, System.Drawing.Rectangle p1, DevExpress.XtraSpreadsheet.PrintLayoutEngine.ClipGridIndexes p2, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageContent p3);
		System.Drawing.Rectangle CreateBounds(T p0, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PreliminaryPageSetGrid p1, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PreliminaryPageSetGrid p2, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageGridOffset p3, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageGridOffset p4);
		DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageRangeBuilderBase<T> CreatePageRangeBuilder();
		System.Collections.Generic.IEnumerable<T> GetPreliminaryEnumerable(DevExpress.XtraSpreadsheet.PrintLayoutEngine.PreliminaryDocumentLayout p0);
		void Setup(T p0, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PreliminaryDocumentLayout p1);
		DevExpress.XtraSpreadsheet.PrintLayoutEngine.ClipGridIndexes TryCreateClipBounds(T p0, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageGridOffset p1, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageGridOffset p2, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageGrid p3, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageGrid p4);
	}
	public partial interface IParsedThing {
		void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1);
	}
	public partial interface IPivotAutoFilterValue : DevExpress.XtraSpreadsheet.Model.IAutoFilterValue {
	}
	public partial interface IPivotCacheField {
		dynamic GetCalculatedFieldAffectedFieldIndices();
		string GetFormula(DevExpress.XtraSpreadsheet.Model.PivotTable p0);
		void UpdateFormula(DevExpress.XtraSpreadsheet.Model.PivotSxNameThingMoveVisitor p0);
		string Caption { get; }
		bool DatabaseField { get; }
		dynamic Expression { get; }
		dynamic FieldGroup { get; }
		dynamic FormulaData { get; }
		dynamic Hierarchy { get; }
		dynamic HierarchyLevel { get; }
		bool IsCalculated { get; }
		DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheMemberPropertiesMap MemberPropertiesMap { get; }
		dynamic MemberPropertyField { get; }
		string Name { get; }
		dynamic NumberFormatIndex { get; }
		string PropertyName { get; }
		dynamic ServerField { get; }
		dynamic SharedItems { get; }
		dynamic SqlType { get; }
		dynamic UniqueList { get; }
	}
	public partial interface IPivotCacheItemRefreshInfo {
		void AddUngroupItem(int p0);
		void AfterVisit();
		void Visit(DevExpress.XtraSpreadsheet.Model.PivotCacheItemRefreshInfoVisitor p0);
		int NewItemCount { get; }
	}
	public partial interface IPivotCacheRecord {
		DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue this[int p0] { get; }
		int Count { get; }
	}
	public partial interface IPivotCacheRecordValue {
		dynamic Clone();
		DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0);
		bool IsCalculatedItem { get; }
		bool IsUnusedItem { get; set; }
		DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; }
	}
	public partial interface IPivotCacheSource {
		DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheType Type { get; }
	}
	public partial interface IPivotCellDataFieldCalculationInfo {
		void AddValue(DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue p0);
		void AddValueGroup(DevExpress.XtraSpreadsheet.Model.IPivotCellDataFieldCalculationInfo p0);
		DevExpress.XtraSpreadsheet.Model.VariantValue GetValue(DevExpress.XtraSpreadsheet.Model.PivotDataConsolidateFunction p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.IPivotCellDataFieldCalculationInfoVisitor p0);
	}
	public partial interface IPivotCellDataFieldCalculationInfoVisitor {
		void Visit(DevExpress.XtraSpreadsheet.Model.PivotCalculatedItemValue p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.PivotCellDataFieldCalculationInfo p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.PivotCacheRecordSharedItemsIndexValue p0);
	}
	public partial interface IPivotLayoutItem {
		int DataFieldIndex { get; }
		dynamic PivotFieldItemIndices { get; }
		dynamic RepeatedItemsCount { get; }
		dynamic Type { get; }
	}
	public partial interface IPivotLayoutItemAccessor {
		void AddLayoutItem(object p0, object p1, object p2, object p3);
		DevExpress.XtraSpreadsheet.Model.IPivotReportLayoutFormBuilder GetInitialLayoutBuilder();
		dynamic FieldIndices { get; }
	}
	public partial interface IPivotRelativeColumnRowCache {
	}
	public partial interface IPivotReportLayoutFormBuilder {
	}
	public partial interface IPivotStyleOwner {
		dynamic GetPivotZoneStyleOwner();
		dynamic Location { get; }
		dynamic Options { get; }
		dynamic PivotZoneCache { get; }
		dynamic StyleFormatCache { get; }
	}
	public partial interface IPivotTableTransaction {
		DevExpress.XtraSpreadsheet.Model.PivotFieldItemsVisibility FieldItemsVisibility { get; }
		DevExpress.XtraSpreadsheet.Model.PivotTable PivotTable { get; }
	}
	public partial interface IPivotZone {
	}
	public partial interface IPivotZoneAxisInfo {
	}
	public partial interface IRangeCopyHyperlinkPart {
	}
	public partial interface IRangeCopyMergedRangePart {
		void CreateTargetMergedRange(DevExpress.XtraSpreadsheet.Model.CellRange p0);
		void UnmergeWholeMergedRangesInTargetRange(DevExpress.XtraSpreadsheet.Model.CellRange p0);
	}
	public partial interface IRangeCopyPicturePart {
		void CreateTargetPicture(DevExpress.XtraSpreadsheet.Model.Picture p0, DevExpress.XtraSpreadsheet.Model.CellPositionOffset p1);
		void MovePicture(DevExpress.XtraSpreadsheet.Model.Picture p0, DevExpress.XtraSpreadsheet.Model.CellPositionOffset p1);
		void RemoveSourcePicture(DevExpress.XtraSpreadsheet.Model.Picture p0);
	}
	public partial interface IRangeCopyPivotTablePart {
		bool CanInsert(DevExpress.XtraSpreadsheet.Model.CellRange p0);
		void ChangeExistingPivotTableRange(DevExpress.XtraSpreadsheet.Model.PivotTable p0, DevExpress.XtraSpreadsheet.Model.CellRange p1);
		void CreateTargetPivotTable(DevExpress.XtraSpreadsheet.Model.PivotTable p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, System.Collections.Generic.IList<string> p2, DevExpress.XtraSpreadsheet.Model.CellRange p3);
	}
	public partial interface IRangeCopySharedFormulaPart {
	}
	public partial interface IRangeCopyTablePart {
		bool CanInsert(DevExpress.XtraSpreadsheet.Model.CellRange p0);
		void ChangeExistingTableRange(DevExpress.XtraSpreadsheet.Model.Table p0, DevExpress.XtraSpreadsheet.Model.CellRange p1);
		DevExpress.XtraSpreadsheet.Model.Table CreateTargetTable(DevExpress.XtraSpreadsheet.Model.Table p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, System.Collections.Generic.ISet<string> p2, DevExpress.XtraSpreadsheet.Model.CellRange p3);
		void RemoveTableAndUpdateFormulaReferences(DevExpress.XtraSpreadsheet.Model.Table p0);
		void ResizeExistingTableRange(DevExpress.XtraSpreadsheet.Model.Table p0, int p1);
		void RetrieveSourceTableBackInCollection(DevExpress.XtraSpreadsheet.Model.Table p0);
	}
	public partial interface IRangeFormatModifier {
		void Apply(DevExpress.XtraSpreadsheet.Model.RangeFormatModifierCollection p0);
		dynamic Range { get; }
	}
	public partial interface IRangeParsedData {
	}
	public partial interface IRegisterNewTable {
	}
	public partial interface IRow {
		void ResetCachedHeight();
		DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; }
		dynamic Index { get; }
		dynamic Sheet { get; }
	}
	public partial interface IRowBase {
	}
	public partial interface IRowCollection : System.Collections.IEnumerable, DevExpress.XtraSpreadsheet.Model.IRowCollectionBase {
		DevExpress.XtraSpreadsheet.Model.Row this[int p0] { get; }
		void ForEach(System.Action<DevExpress.XtraSpreadsheet.Model.Row> p0);
		System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetExistingVisibleRowsEnumerator(int p0, int p1, bool p2, System.Predicate<DevExpress.XtraSpreadsheet.Model.Row> p3);
		System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetExistingVisibleRowsEnumerator(int p0, int p1, bool p2);
		DevExpress.XtraSpreadsheet.Model.Row GetRow(int p0);
		int Count { get; }
		DevExpress.XtraSpreadsheet.Model.IRowsVisibility RowsVisibility { get; }
	}
	public partial interface IRowCollectionBase {
		System.Collections.IEnumerable GetExistingRows(int p0, int p1, bool p2);
		System.Collections.IEnumerator GetExistingRowsEnumerator(int p0, int p1);
		System.Collections.IEnumerator GetExistingRowsEnumerator(int p0, int p1, bool p2);
		System.Collections.IEnumerable GetExistingVisibleRows(int p0, int p1, bool p2);
		DevExpress.XtraSpreadsheet.Model.IRowBase TryGetRow(int p0);
	}
	public partial interface IRowCollectionGeneric<T> {
		dynamic GetExistingRows(int p0, int p1, bool p2);
		System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetExistingRowsEnumerator(int p0, int p1, bool p2, System.Predicate<DevExpress.XtraSpreadsheet.Model.Row> p3);
	}
	public partial interface IRowsVisibility {
		int GetHiddenRowsCount(int p0, int p1);
		int GetLastVisibleRowIndex();
		System.Collections.Generic.IEnumerable<int> GetRowIndexEnumerable(int p0, int p1, bool p2);
		int GetFirstVisibleRowIndex(int p0, int p1);
		dynamic GetHistoryTarget();
		int GetNextRowIndexOfSameVisibility(int p0);
		dynamic GetRowsIndexesRangeEnumerable(int p0, object p1, bool p2);
		void OnRowsVisibilityChange(int p0, int p1, bool p2);
	}
	public partial interface IRunFontInfo {
		bool Bold { get; }
		dynamic Color { get; }
		bool Italic { get; }
		string Name { get; }
		bool Outline { get; }
		DevExpress.Export.Xl.XlFontSchemeStyles SchemeStyle { get; }
		DevExpress.Export.Xl.XlScriptType Script { get; }
		dynamic Size { get; }
		bool StrikeThrough { get; }
		dynamic Underline { get; }
	}
	public partial interface ISequence {
		void AddValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0);
		DevExpress.XtraSpreadsheet.Model.VariantValue NextValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0);
		DevExpress.XtraSpreadsheet.Model.SequenceType Type { get; }
	}
	public partial interface ISeries {
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0);
		DevExpress.XtraSpreadsheet.Model.IDataReference Arguments { get; set; }
		dynamic Index { get; set; }
		int Order { get; set; }
		DevExpress.XtraSpreadsheet.Model.ChartSeriesType SeriesType { get; }
		DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		DevExpress.XtraSpreadsheet.Model.IDataReference Values { get; set; }
		dynamic View { get; }
	}
	public partial interface ISeriesVisitor {
		void Visit(DevExpress.XtraSpreadsheet.Model.AreaSeries p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.BarSeries p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.BubbleSeries p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.LineSeries p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.PieSeries p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.RadarSeries p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.ScatterSeries p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.SurfaceSeries p0);
	}
	public partial interface ISharedItemIndex {
	}
	public partial interface ISharedStringItem {
		dynamic Content { get; }
		bool IsPlainText { get; }
	}
	public partial interface ISheetPosition {
		int BottomRowIndex { get; }
		int LeftColumnIndex { get; }
		int RightColumnIndex { get; }
		int SheetId { get; }
		int TopRowIndex { get; }
	}
	public partial interface ISheetVisitor {
		void Visit(DevExpress.XtraSpreadsheet.Model.Worksheet p0);
		void Visit(DevExpress.XtraSpreadsheet.Model.Chartsheet p0);
	}
	public partial interface IShiftableEnumerator {
		void OnObjectDeleted(int p0);
		void OnObjectInserted(int p0);
	}
	public partial interface ISlicerCacheData {
		void OnPivotCacheChanged(DevExpress.XtraSpreadsheet.Model.PivotCache p0, DevExpress.XtraSpreadsheet.Model.PivotCache p1);
		bool OnPivotCacheRefreshed(string p0, DevExpress.XtraSpreadsheet.Model.PivotCache p1, DevExpress.XtraSpreadsheet.Model.PivotTableCacheRefreshInfo p2);
	}
	public partial interface ISourceWorkbookFilePathOwner {
		string SourceWorkbookFilePath { get; }
	}
	public partial interface ISpreadsheetFunction {
		dynamic IsVolatile { get; }
		dynamic Parameters { get; }
		dynamic ReturnDataType { get; }
	}
	public partial interface IStyleOwner {
		DevExpress.XtraSpreadsheet.Model.CellStyleBase Style { get; set; }
	}
	public partial interface ISupportsAllowedOffsetCalculation {
		DevExpress.Office.Drawing.MoveFloatingObjectResult CalculateAllowedOffset(float p0, float p1);
	}
	public partial interface ISupportsConnections {
		void ForceDisconnect(int p0);
		void ForceMoveConnectors(float p0, float p1);
		DevExpress.XtraSpreadsheet.Model.RectangleL GetBounds();
		int GetConnectionSiteAngle(int p0);
		System.Drawing.PointF GetConnectionSitePoint(int p0);
		void InvalidateConnectors();
		void RegisterConnector(int p0, DevExpress.Office.Drawing.IConnector p1);
		void UnregisterConnector(int p0, DevExpress.Office.Drawing.IConnector p1);
		int Id { get; }
	}
	public partial interface ISupportsResetState {
		bool IsDefaultState();
		void Reset();
	}
	public partial interface ISupportsSwapHeightAndWidth {
		void SwapHeightAndWidth(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
	}
	public partial interface ITableBase {
		DevExpress.XtraSpreadsheet.Model.ActualTableStyleCellFormatting GetActualCellFormatting(DevExpress.XtraSpreadsheet.Model.CellPosition p0);
		System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.TableStyleFormatRangeInfo> GetStyleElementFormattingInfoes();
		dynamic WholeRange { get; }
	}
	public partial interface ITableColumnInfoElementFormat {
		void SetDifferentialFormatIndex(int p0);
		bool ApplyCellStyle { get; }
		bool ApplyDifferentialFormat { get; }
		dynamic CellStyle { get; set; }
	}
	public partial interface ITableRelativeColumnRowCache {
		bool ContainsAbsoluteDataIndex(int p0);
		int[] GetAbsoluteDataIndexes();
		int GetRelativeIndex(int p0);
		dynamic FirstRelativeDataIndex { get; }
		dynamic LastRelativeDataIndex { get; }
	}
	public partial interface ITableRelativeRangeItemsCaches<T1, T2> {
		dynamic ColumnsCache { get; }
		DevExpress.XtraSpreadsheet.Model.ITableStyleFormatStripeInfoCache ColumnStripesCache { get; }
		dynamic RowsCache { get; }
	}
	public partial interface ITableStyleElementFormat {
	}
	public partial interface ITableStyleFormatRangeHelper<T> {
	}
	public partial interface ITableStyleFormatStripeInfoCache {
		bool ContainsIndex(int p0);
		DevExpress.XtraSpreadsheet.Model.TableStyleStripeInfo GetStripeInfo(int p0);
	}
	public partial interface ITableStylePropertyChanger {
		int GetStripeSize(dynamic p0);
		void SetStripeSize(dynamic p0, int p1);
	}
	public partial interface ITargetRangeCalculatorOwner {
		dynamic GetTargetObjectRange(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1);
		dynamic GetTargetObjectRange(DevExpress.XtraSpreadsheet.Model.CellRange p0, object p1);
		dynamic GetTargetObjectRange(object p0, DevExpress.XtraSpreadsheet.Model.CellRange p1);
		DevExpress.XtraSpreadsheet.Model.CellPositionOffset GetTargetRangeOffset(DevExpress.XtraSpreadsheet.Model.CellRange p0);
		bool IsEqualWorksheets { get; }
	}
	public partial interface ITargetWorkbookFilePathOwner {
		string ExternalDocumentFilePath { get; }
	}
	public partial class ItemPair {
		public ItemPair() { }
		public virtual int FieldIndex { get; set; }
		public virtual bool IsPosition { get; set; }
		public virtual bool IsRelative { get; set; }
		public virtual int ItemIndex { get; set; }
	}
	public partial interface IUpdateSheetNameInFormulasAtBatchSheetCopyHelper {
		bool IsSheetWillBeExternalSheet(string p0);
	}
	public partial interface IWorksheet {
		string Name { get; }
	}
	public partial class LanguageIdToCultureConverter {
		public LanguageIdToCultureConverter() { }
		public static int Convert(System.Globalization.CultureInfo p0) { return default; }
		public static System.Globalization.CultureInfo Convert(int p0) { return default; }
	}
	public partial class LayoutTileState {
		public LayoutTileState() { }
	}
	public partial class Legend {
		public Legend() { }
		public virtual void SetOverlayCore(bool p0) { }
		public virtual void SetPositionCore(DevExpress.XtraSpreadsheet.Model.LegendPosition p0) { }
		public virtual void SetVisibleCore(bool p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.LegendEntryCollection Entries { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.LayoutOptions Layout { get; set; }
		public virtual bool Overlay { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.LegendPosition Position { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; set; }
		public virtual bool Visible { get; set; }
	}
	public partial class LegendEntry {
		public LegendEntry() { }
		public LegendEntry(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual void SetDeleteCore(bool p0) { }
		public virtual dynamic Delete { get; set; }
		public virtual int Index { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TextProperties TextProperties { get; set; }
	}
	public enum LegendPosition {
	}
	public partial class LineSeries : DevExpress.XtraSpreadsheet.Model.SeriesBase, DevExpress.XtraSpreadsheet.Model.ISeries {
		public LineSeries() { }
		public LineSeries(DevExpress.XtraSpreadsheet.Model.IChartView p0) { }
		public virtual void SetSmoothCore(bool p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Arguments { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataPointCollection DataPoints { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ErrorBarsCollection ErrorBars { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Marker Marker { get; set; }
		public virtual int Order { get; set; }
		public virtual dynamic SeriesType { get; set; }
		public virtual dynamic Smooth { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.TrendlineCollection Trendlines { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Values { get; set; }
		public virtual dynamic View { get; set; }
	}
	public partial class MailMergeOptions {
		public MailMergeOptions() { }
		public MailMergeOptions(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual string GetDataMemberFromPosition(object p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Commands.FilterInfo GetFilterInfoByDataMember(string p0) { return default; }
	}
	public partial class MailMergeProcessor {
		public MailMergeProcessor() { }
		public MailMergeProcessor(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.MailMergeOptions p1, DevExpress.XtraSpreadsheet.Model.IErrorHandler p2) { }
		public static void ApplyTemplateWorkbookProtection(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public static void CreateProtectedRangesTree() { }
		public static void DetectFunctionRangePositions() { }
		public virtual void GenerateContent(object p0) { }
		public virtual void GenerateContent(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase GetRangeByCellRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.DocumentModel> Process() { return default; }
		protected virtual void ProcessDetailRange(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public static dynamic DataAdapter { get; set; }
		protected virtual bool NeedFinishList { get; set; }
		public virtual dynamic Options { get; set; }
		public virtual dynamic Parameters { get; set; }
		public virtual dynamic RootInfo { get; set; }
		public static dynamic TemplateSheet { get; set; }
	}
	public partial class Margins {
		public Margins() { }
		public virtual dynamic Bottom { get; set; }
		public virtual int Footer { get; set; }
		public virtual int Header { get; set; }
		public virtual dynamic Left { get; set; }
		public virtual dynamic Right { get; set; }
		public virtual dynamic Top { get; set; }
	}
	public partial class MemberProperty {
		public MemberProperty() { }
		public MemberProperty(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void SetFieldIndexCore(long p0) { }
		public virtual void SetLevelIndexCore(long? p0) { }
		public virtual void SetNameCore(string p0) { }
		public virtual void SetNameLenCore(long? p0) { }
		public virtual void SetPropertyNameCharacterIndexCore(long? p0) { }
		public virtual void SetPropertyNameLengthCore(long? p0) { }
		public virtual dynamic FieldIndex { get; set; }
		public virtual long? LevelIndex { get; set; }
		public virtual string Name { get; set; }
		public virtual long? NameLen { get; set; }
		public virtual uint PackedValues { get; set; }
		public virtual long? PropertyNameCharacterIndex { get; set; }
		public virtual long? PropertyNameLength { get; set; }
	}
	public partial class MergedBorderInfo {
		public MergedBorderInfo() { }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateBottomBorder(object p0, object p1) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateBottomDoubleBorder(object p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateLeftBorder(object p0, object p1) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateNoBorders() { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateOutlineBorders(object p0, object p1) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateRightBorder(object p0, object p1) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateThickBottomBorder(object p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateThickBoxBorder(object p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateTopAndBottomBorder(object p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateTopAndDoubleBottomBorder(object p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateTopAndThickBottomBorder(object p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfo CreateTopBorder(object p0, object p1) { return default; }
		public virtual void SetColorIndexes(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void SetColorIndexes(object p0) { }
		public virtual dynamic BottomColor { get; set; }
		public virtual dynamic BottomColorIndex { get; set; }
		public virtual dynamic BottomLineStyle { get; set; }
		public virtual dynamic DiagonalColor { get; set; }
		public virtual dynamic DiagonalColorIndex { get; set; }
		public virtual dynamic DiagonalDownLineStyle { get; set; }
		public virtual dynamic DiagonalUpLineStyle { get; set; }
		public virtual bool HasBottomBorderLine { get; set; }
		public virtual bool HasDiagonalDownBorderLine { get; set; }
		public virtual bool HasDiagonalUpBorderLine { get; set; }
		public virtual bool HasLeftBorderLine { get; set; }
		public virtual bool HasRightBorderLine { get; set; }
		public virtual bool HasTopBorderLine { get; set; }
		public virtual bool HasVisibleBottomStyle { get; set; }
		public virtual bool HasVisibleDiagonalStyle { get; set; }
		public virtual bool HasVisibleHorizontalStyle { get; set; }
		public virtual bool HasVisibleInsideStyle { get; set; }
		public virtual bool HasVisibleLeftStyle { get; set; }
		public virtual bool HasVisibleRightStyle { get; set; }
		public virtual bool HasVisibleTopStyle { get; set; }
		public virtual bool HasVisibleVerticalStyle { get; set; }
		public virtual dynamic HorizontalColor { get; set; }
		public virtual dynamic HorizontalColorIndex { get; set; }
		public virtual dynamic HorizontalLineStyle { get; set; }
		public virtual dynamic LeftColor { get; set; }
		public virtual dynamic LeftColorIndex { get; set; }
		public virtual dynamic LeftLineStyle { get; set; }
		public virtual dynamic Outline { get; set; }
		public virtual dynamic RightColor { get; set; }
		public virtual dynamic RightColorIndex { get; set; }
		public virtual dynamic RightLineStyle { get; set; }
		public virtual dynamic TopColor { get; set; }
		public virtual dynamic TopColorIndex { get; set; }
		public virtual dynamic TopLineStyle { get; set; }
		public virtual dynamic VerticalColor { get; set; }
		public virtual dynamic VerticalColorIndex { get; set; }
		public virtual dynamic VerticalLineStyle { get; set; }
	}
	public partial class MergedBorderInfoAccessor {
		public MergedBorderInfoAccessor() { }
		public virtual bool? GetApplyBorder(DevExpress.XtraSpreadsheet.Model.MergedBorderOptionsInfo p0) { return default; }
		public virtual System.Drawing.Color? GetLineColor(DevExpress.XtraSpreadsheet.Model.MergedBorderInfo p0) { return default; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle? GetLineStyle(DevExpress.XtraSpreadsheet.Model.MergedBorderInfo p0) { return default; }
		public virtual bool HasVisibleBorder(DevExpress.XtraSpreadsheet.Model.MergedBorderInfo p0) { return default; }
		public virtual void SetApplyBorder(DevExpress.XtraSpreadsheet.Model.MergedBorderOptionsInfo p0, bool? p1) { }
		public virtual void SetBorderLine(DevExpress.XtraSpreadsheet.Model.MergedBorderInfo p0, DevExpress.Export.Xl.XlBorderLineStyle? p1, System.Drawing.Color? p2) { }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfoAccessor Bottom { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfoAccessor Horizontal { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfoAccessor Left { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfoAccessor Right { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfoAccessor Top { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.MergedBorderInfoAccessor Vertical { get; set; }
	}
	public partial class MergedBorderOptionsInfo {
		public MergedBorderOptionsInfo() { }
		public virtual bool ApplyDiagonalDownBorder { get; set; }
		public virtual bool ApplyDiagonalUpBorder { get; set; }
	}
	public partial class MergedCellCollection {
		public MergedCellCollection() { }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.CellRange> GetEnumerator() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetMergedCellRange(int p0, int p1) { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRange> GetMergedCellRangesIntersectsRange(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public static bool NeedUnmergedCellOnRangeInsert(object p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.InsertCellMode p2) { return default; }
		public static bool NeedUnmergedCellOnRangeRemove(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.RemoveCellMode p2) { return default; }
		public virtual int Count { get; set; }
	}
	public partial class MergedConvergence {
		public MergedConvergence() { }
		public MergedConvergence(object p0) { }
		public static DevExpress.XtraSpreadsheet.Model.MergedConvergence Create(int p0, int p1, int p2, int p3) { return default; }
		public static dynamic Create(float p0, float p1, float p2, float p3) { return default; }
		public virtual dynamic Bottom { get; set; }
		public virtual dynamic Left { get; set; }
		public virtual dynamic Right { get; set; }
		public virtual dynamic Top { get; set; }
	}
	public partial class MergedFillInfo {
		public MergedFillInfo() { }
		public virtual System.Drawing.Color? BackColor { get; set; }
		public virtual dynamic FillType { get; set; }
		public virtual System.Drawing.Color? ForeColor { get; set; }
		public virtual dynamic GradientFill { get; set; }
		public virtual DevExpress.Export.Xl.XlPatternType? PatternType { get; set; }
	}
	public partial class MergedFontInfo {
		public MergedFontInfo() { }
		public virtual dynamic Bold { get; set; }
		public virtual dynamic Charset { get; set; }
		public virtual dynamic Color { get; set; }
		public virtual dynamic Condense { get; set; }
		public virtual dynamic Extend { get; set; }
		public virtual dynamic Italic { get; set; }
		public virtual dynamic Name { get; set; }
		public virtual dynamic Outline { get; set; }
		public virtual dynamic SchemeStyle { get; set; }
		public virtual dynamic Script { get; set; }
		public virtual dynamic Shadow { get; set; }
		public virtual dynamic Size { get; set; }
		public virtual dynamic StrikeThrough { get; set; }
		public virtual dynamic Underline { get; set; }
	}
	public partial class MergedFormatStringInfo {
		public MergedFormatStringInfo() { }
		public virtual void CopyFrom(object p0) { }
		public virtual dynamic FormatString { get; set; }
	}
	public partial class MergedGradientFill {
		public MergedGradientFill() { }
		public virtual System.Drawing.Color GetFirstStopColor(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { return default; }
		public virtual System.Drawing.Color GetSecondStopColor(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.MergedConvergence Convergence { get; set; }
		public static double? DefaultDegree { get; set; }
		public static System.Drawing.Color DefaultFirstColor { get; set; }
		public static System.Drawing.Color DefaultSecondColor { get; set; }
		public virtual double? Degree { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IGradientStopCollection GradientStops { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelGradientFillType? Type { get; set; }
	}
	public enum ModelCalculationMode {
		Manual,
		Automatic,
	}
	public partial class ModelErrorInfo : DevExpress.XtraSpreadsheet.Model.IModelErrorInfo {
		public ModelErrorInfo() { }
		public ModelErrorInfo(object p0) { }
		public ModelErrorInfo(DevExpress.XtraSpreadsheet.Model.ModelErrorType p0) { }
		public virtual dynamic ErrorType { get; set; }
	}
	public partial class ModelErrorInfoWithArgs : DevExpress.XtraSpreadsheet.Model.IModelErrorInfo {
		public ModelErrorInfoWithArgs() { }
		public ModelErrorInfoWithArgs(object p0, float p1, float p2) { }
		public ModelErrorInfoWithArgs(object p0, string[] p1) { }
		public ModelErrorInfoWithArgs(object p0, string p1) { }
		public ModelErrorInfoWithArgs(DevExpress.XtraSpreadsheet.Model.ModelErrorType p0, float p1, float p2) { }
		public ModelErrorInfoWithArgs(DevExpress.XtraSpreadsheet.Model.ModelErrorType p0, string[] p1) { }
		public virtual dynamic ErrorType { get; set; }
	}
	public enum ModelErrorsPrintMode {
		Blank,
		Dash,
		NA,
		Displayed,
	}
	public enum ModelErrorType {
		InvalidCommentAuthor,
		PivotCanNotDetermineField,
		PivotSortReferenceIsNotValid,
		PivotPositionalReferences,
		ErrorInvalidRange,
		UnableToSortMultipleSelection,
		PivotTableCanNotBeChanged,
		UnableToSortMergedCells,
		ErrorChangingPartOfAnArray,
		NoError,
		CellOrChartIsReadonly,
		CondFmtEmptyValue,
		CondFmtInvalidFormula,
		InvalidFormula,
		IncorrectNumberRange,
		ErrorRangeContainsTable,
		ErrorRangeConsistsOfEmptyCells,
		CondFmtRank,
		PivotFieldCantBeGrouped,
		ErrorBlankSheetName,
		ErrorSheetAlreadyExists,
		ErrorSheetNameContainsNotAllowedCharacters,
		ErrorSheetNameStartOrEndWithSingleQuote,
		ErrorSheetNameExceedAllowedLength,
		ErrorWorkbookIsProtected,
		ErrorSheetIsProtected,
		PivotItemOrFieldWithSameNameExist,
		None,
		SingularWorksheetCanNotBeDeleted,
		PivotCalculatedFieldCantBeABase,
		PivotTableDataSourceCannotBeChanged,
		CannotFilterInBindingRange,
		RangeNotContainAllColumnsOfBindingRange,
		BindedDataSourceDoesNotAllowEditing,
		BindedDataSourcePropertyIsReadonly,
		PivotTableEmptyDataCaption,
		InvalidReference,
		RangeMustConsistOfASingleRowOrColumn,
		CannotModifyTableWithDataBinding,
		CannotTableContainMultipleDataBindings,
		CannotFilterPartDataSourceRange,
		PivotReferencesToMultipleItemNames,
		PivotReferenceToAnotherField,
		UnableToSortRangeContainsBindingRange,
		CannotBeModifiedCellsWithFormulasInBindingRange,
		PivotEndNumberMustBeGreaterThanStartNumber,
		ErrorTableRowIndexOutside,
		ErrorInsertAboveTableHeaderRow,
		ErrorInsertBelowTableTotalRow,
		PivotCircularReference,
		TableOverlap,
		CannotAddCalculatedItemToMultiAxisField,
		CannotAddCalculatedItemIfCustomSubtotalsExists,
		CannotAddCalculatedItemToGroupedField,
		UnionRangeNotAllowed,
		UsingInvalidObject,
		ErrorUseRangeFromAnotherWorksheet,
		TableCanNotOverlapTable,
		MultiCellArrayFormulaInTable,
		AutoFilterCannotBeChanged,
		CannotMoveBindingRangeToOtherSheet,
		CannotAddOrRemoveColumnsFromBindingRange,
		ShiftCellsInBindingRangeIsNotAllowed,
		UnableToInsertRowsIntoBindingRange,
		CannotRemoveAllRowsFromBindingRange,
		UnableToRemoveRowsFromBindingRange,
		TableMustHaveHeader,
		NumberColumnsInTableIsLessThanInDataSource,
		TableRangeDoesNotIncludeHeaderRow,
		NumberRowsInTableAndDataSourceDoNotMatch,
		UnableToSortSelection,
		CondFmtInvalidCellValue,
		ExpectedUnsignedIntegerFrom1To100,
		ExpectedUnsignedIntegerFrom1To1000,
		CondFmtInvalidExpression,
		CondFmtIconSetValuesOverlap,
		CondFmtInvalidIconSetNumber,
		CondFmtInvalidPercentageValues,
		CondFmtEmptyValueFormula,
		CondFmtCannotAdd,
		CondFmtInvalidNumberValue,
		CondFmtInvalidPercentageValue,
		CondFmtInvalidPercentileValue,
		IntersectedRangesCanNotBeChanged,
		CondFmtValueGreaterThanOtherValue,
		DiffRangeTypesCanNotBeChanged,
		CondFmtPercentRank,
		CondFmtUnionRange,
		CondFmtExpressionCantBeRange,
		CopyAreaCannotOverlapUnlessSameSizeAndShape,
		CopyAreaCannotBeFitIntoThePasteArea,
		CondFmtReferenceToExternalWorkbook,
		CondFmtExpressionCantUseRelativeRefs,
	}
	public enum ModelFillType {
		Gradient,
		Pattern,
		Solid,
	}
	public enum ModelGradientFillType {
		Linear, Path
	}
	public partial class ModelHyperlink {
		public ModelHyperlink() { }
		public ModelHyperlink(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, string p2, bool p3, string p4, string p5) { }
		public virtual string DisplayText { get; set; }
		public virtual dynamic IsExternal { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Range { get; set; }
		public virtual string TargetUri { get; set; }
		public virtual string TooltipText { get; set; }
		public virtual dynamic Worksheet { get; set; }
	}
	public enum ModelPageOrientation {
		Landscape,
		Portrait,
	}
	public enum ModelPasteSpecialFlags {
		All,
		OverwriteProtectionOnLockedSheet,
		FormatAndStyle,
		FormulasAndValues,
	}
	public partial class ModelPasteSpecialOptions {
		public ModelPasteSpecialOptions() { }
		public ModelPasteSpecialOptions(object p0) { }
		public virtual dynamic InnerFlags { get; set; }
	}
	public partial class ModelShapeCustomGeometry {
		public ModelShapeCustomGeometry() { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelAdjustHandlesList AdjustHandles { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelShapeGuideList AdjustValues { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelShapeConnectionList ConnectionSites { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelShapeGuideList Guides { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelShapePathsList Paths { get; set; }
		public virtual dynamic ShapeTextRectangle { get; set; }
	}
	public partial class ModelShapeGuideList {
		public ModelShapeGuideList() { }
		public virtual DevExpress.Office.Drawing.ModelShapeGuide this[int p0] { get { return default; } set { } }
		public virtual void AddInternal(DevExpress.Office.Drawing.ModelShapeGuide p0) { }
		public virtual void ClearCore() { }
		public virtual int Count { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
	}
	public partial class ModelSparkline {
		public ModelSparkline() { }
		public ModelSparkline(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public virtual dynamic CloneTo(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { return default; }
		public virtual dynamic GetPositionRange() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.SparklineNotificationsHelper OnRangeInserting(DevExpress.XtraSpreadsheet.Model.InsertCellMode p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { return default; }
		public virtual void OnRangeRemoving(DevExpress.XtraSpreadsheet.Model.RemoveCellMode p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public virtual void SetExpressionCore(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { }
		public virtual void SetPositionCore(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { }
		public virtual void SetPositionCore(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.WorkbookDataContext Context { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression Expression { get; set; }
		public virtual dynamic Position { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Sheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase SourceDataRange { get; set; }
	}
	public partial class MonthGenitiveNamesProvider {
		public MonthGenitiveNamesProvider() { }
		public static dynamic Instance { get; set; }
	}
	public partial class MultiIndexObject<T1, T2> {
		public MultiIndexObject() { }
		public virtual void ChangeIndexCore(object p0, int p1, object p2) { }
	}
	public partial class NameSequence : DevExpress.XtraSpreadsheet.Model.ISequence {
		public NameSequence() { }
		public NameSequence(bool p0, string[] p1, object p2) { }
		public virtual void AddValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void AddValue(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue NextValue(object p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue NextValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { return default; }
		public virtual dynamic NameType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SequenceType Type { get; set; }
	}
	public enum NameSequenceType {
		Day,
		AbbreviatedDay,
		Month,
		AbbreviatedMonth,
	}
	public partial class NameWithParenthesesPostfixPattern {
		public NameWithParenthesesPostfixPattern() { }
		public static DevExpress.XtraSpreadsheet.API.Native.Implementation.INameWithPostfixPattern Instance { get; set; }
	}
	public partial class NextObjectNameGenerator {
		public NextObjectNameGenerator() { }
		public static string GetNameForDuplicate(string p0, System.Collections.Generic.List<string> p1, DevExpress.XtraSpreadsheet.API.Native.Implementation.INameWithPostfixPattern p2) { return default; }
	}
	public partial class NumberFormatContext {
		public virtual dynamic MonthNames { get; set; }
	}
	public partial class NumberFormatOptions {
		public NumberFormatOptions() { }
		public virtual void SetNumberFormatIndexCore(int p0) { }
		public virtual void SetSourceLinkedCore(bool p0) { }
		public virtual dynamic NumberFormatId { get; set; }
		public virtual dynamic SourceLinked { get; set; }
	}
	public partial class NumberFormatParser {
		public NumberFormatParser() { }
		public static DevExpress.XtraSpreadsheet.Model.INumberFormat ConvertFormatToVolatile(DevExpress.XtraSpreadsheet.Model.ComplexNumberFormat p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
	}
	public partial class NumberFormatTimeBase {
	}
	public enum NumberFormatType {
		General,
		Text,
		DateOrTime,
		Numeric,
		DateTime,
	}
	public partial class Numbers {
		public Numbers() { }
	}
	public enum NumeralSystem {
	}
	public partial class NumericSequence : DevExpress.XtraSpreadsheet.Model.ISequence {
		public NumericSequence() { }
		public NumericSequence(bool p0) { }
		public virtual void AddValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue NextValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.SequenceType Type { get; set; }
	}
	public partial class ObjectSizeHelper {
		public ObjectSizeHelper() { }
		public static int CalculateApproxObjectSize32(DevExpress.XtraSpreadsheet.Model.NumberFormat p0, bool p1) { return default; }
	}
	public enum ObjectType {
		Pict,
		Checkbox,
		Button,
		Drop,
		GBox,
		Label,
		List,
		Radio,
		Scroll,
		Spin,
	}
	public enum OlapSlicerCacheSortOrder {
		Natural,
	}
	public partial class OpenXmlChartDataLiteral<T> {
		public OpenXmlChartDataLiteral() { }
		protected virtual void ApplyToDataReference(DevExpress.XtraSpreadsheet.Model.ChartDataReference p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Model.VariantValue ConvertLiteral(string p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual dynamic Points { get; set; }
	}
	public partial class OpenXmlRelationCollection {
		public OpenXmlRelationCollection() { }
		public virtual int Count { get; set; }
	}
	[System.Flags]
	public enum OperandDataType {
		None = 0,
		Value = 1,
		Reference = 2,
		Array = 4,
		Default = 8,
	}
	public partial class OutlineSettingsViewModel {
		public OutlineSettingsViewModel() { }
		public OutlineSettingsViewModel(System.Windows.Forms.Control p0, object p1) { }
		public OutlineSettingsViewModel(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0, dynamic p1) { }
	}
	public enum OutlineType {
		None,
		SolidFill,
		PatternFill,
	}
	public partial class PageBoundsBrickBorder {
		public PageBoundsBrickBorder() { }
		public static dynamic BorderWidth { get; set; }
		public static dynamic BrickBorderStyle { get; set; }
		public static dynamic Color { get; set; }
		public static dynamic LineStyle { get; set; }
	}
	public partial class PageBreakCollection {
		public PageBreakCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual bool Contains(int p0) { return default; }
		public virtual int Count { get; set; }
		public virtual dynamic InnerList { get; set; }
	}
	public partial class PaperSizeCalculator {
		public PaperSizeCalculator() { }
		public static System.Drawing.Size CalculatePaperSize(object p0) { return default; }
		public static System.Drawing.Size CalculatePaperSize(System.Drawing.Printing.PaperKind p0) { return default; }
	}
	public partial class ParsedExpression {
		public ParsedExpression() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.ParsedThingArea p0) { }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.ParsedThingRef p0) { }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.ParsedThingArray p0) { }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.IParsedThing p0) { }
		public virtual void Add(DevExpress.XtraSpreadsheet.Layout.ParsedThingVariantValue p0) { }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.ParsedThingError p0) { }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.ParsedThingRefErr p0) { }
		public virtual dynamic BuildExpressionString(object p0) { return default; }
		public virtual dynamic BuildExpressionString(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
		public virtual void Clear() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue Evaluate(object p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue Evaluate(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
		public virtual bool Exists(System.Func<dynamic, dynamic> p0) { return default; }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.IParsedThing> GetEnumerator() { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRangeBase> GetInvolvedCellRanges(object p0) { return default; }
		public virtual bool IsEqualDiffWorkbooks(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0, object p1, object p2) { return default; }
		public static bool IsNullOrEmpty(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { return default; }
		public virtual bool IsXlsDVFormulaCompliant() { return default; }
		public virtual int Count { get; set; }
	}
	public partial class ParsedThingAdd {
		public ParsedThingAdd() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingArea : DevExpress.XtraSpreadsheet.Model.ParsedThingArea3d {
		public ParsedThingArea() { }
		public ParsedThingArea(DevExpress.XtraSpreadsheet.Model.CellRange p0, object p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange CellRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition TopLeft { get; set; }
	}
	public partial class ParsedThingArea3d : DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingArea3d() { }
		public ParsedThingArea3d(DevExpress.XtraSpreadsheet.Model.CellRange p0, int p1, object p2) { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange CellRange { get; set; }
		public virtual dynamic SheetDefinitionIndex { get; set; }
	}
	public partial class ParsedThingArea3dRel : DevExpress.XtraSpreadsheet.Model.ParsedThingAreaN, DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingArea3dRel() { }
		public ParsedThingArea3dRel(DevExpress.XtraSpreadsheet.Model.CellOffset p0, DevExpress.XtraSpreadsheet.Model.CellOffset p1, int p2) { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.CellRange PreEvaluateReference(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
		public virtual dynamic DataType { get; set; }
		public virtual int SheetDefinitionIndex { get; set; }
	}
	public partial class ParsedThingAreaErr3d {
		public ParsedThingAreaErr3d() { }
		public virtual int SheetDefinitionIndex { get; set; }
	}
	public partial class ParsedThingAreaN : DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingAreaN() { }
		public ParsedThingAreaN(DevExpress.XtraSpreadsheet.Model.CellOffset p0, DevExpress.XtraSpreadsheet.Model.CellOffset p1) { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.CellRange PreEvaluateReference(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
		public virtual dynamic DataType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellOffset First { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellOffset Last { get; set; }
	}
	public partial class ParsedThingArray {
		public ParsedThingArray() { }
		public ParsedThingArray(DevExpress.XtraSpreadsheet.Model.VariantArray p0) { }
		public virtual void BuildExpressionString(System.Collections.Generic.Stack<int> p0, System.Text.StringBuilder p1, System.Text.StringBuilder p2, object p3) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IVariantArray ArrayValue { get; set; }
	}
	public partial class ParsedThingAttrBase {
		public ParsedThingAttrBase() { }
	}
	public partial class ParsedThingAttrChoose {
		public ParsedThingAttrChoose() { }
		public virtual dynamic Offsets { get; set; }
	}
	public partial class ParsedThingConcat {
		public ParsedThingConcat() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingCustomFunc : DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingCustomFunc() { }
		public ParsedThingCustomFunc(object p0, int p1, object p2) { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
	}
	public partial class ParsedThingDivide {
		public ParsedThingDivide() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingEqual {
		public ParsedThingEqual() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingErr3d {
		public ParsedThingErr3d() { }
		public virtual int SheetDefinitionIndex { get; set; }
	}
	public partial class ParsedThingError {
		public ParsedThingError() { }
	}
	public partial class ParsedThingFunc : DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingFunc() { }
		public ParsedThingFunc(int p0, object p1) { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual dynamic GetFunctionName() { return default; }
	}
	public partial class ParsedThingFuncVar : DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingFuncVar() { }
		public ParsedThingFuncVar(int p0, int p1, object p2) { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual int FuncCode { get; set; }
	}
	public partial class ParsedThingGreater {
		public ParsedThingGreater() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingGreaterEqual {
		public ParsedThingGreaterEqual() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingIntersect {
		public ParsedThingIntersect() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingLess {
		public ParsedThingLess() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingLessEqual {
		public ParsedThingLessEqual() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingMemBase {
		public ParsedThingMemBase() { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ConvertResultToDataType(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual dynamic InnerThingCount { get; set; }
	}
	public partial class ParsedThingMemFunc : DevExpress.XtraSpreadsheet.Model.ParsedThingMemBase {
		public ParsedThingMemFunc() { }
		public virtual DevExpress.XtraSpreadsheet.Model.OperandDataType DataType { get; set; }
		public virtual ushort InnerThingCount { get; set; }
	}
	public partial class ParsedThingMultiply {
		public ParsedThingMultiply() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingName : DevExpress.XtraSpreadsheet.Model.ParsedThingNameX, DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingName() { }
		public ParsedThingName(string p0, object p1) { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual dynamic GetDefinedName(object p0) { return default; }
		public virtual dynamic DefinedName { get; set; }
	}
	public partial class ParsedThingNameX : DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingNameX() { }
		public ParsedThingNameX(string p0, int p1, object p2) { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual dynamic DefinedName { get; set; }
		public virtual dynamic SheetDefinitionIndex { get; set; }
	}
	public partial class ParsedThingNotEqual {
		public ParsedThingNotEqual() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingPercent {
		public ParsedThingPercent() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingPower {
		public ParsedThingPower() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingRange {
		public ParsedThingRange() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingRef : DevExpress.XtraSpreadsheet.Model.ParsedThingRef3d {
		public ParsedThingRef() { }
		public ParsedThingRef(object p0, object p1) { }
		public ParsedThingRef(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition Position { get; set; }
	}
	public partial class ParsedThingRef3d : DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingRef3d() { }
		public ParsedThingRef3d(DevExpress.XtraSpreadsheet.Model.CellPosition p0, int p1, object p2) { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual dynamic Position { get; set; }
		public virtual dynamic SheetDefinitionIndex { get; set; }
	}
	public partial class ParsedThingRef3dRel : DevExpress.XtraSpreadsheet.Model.ParsedThingRefRel, DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingRef3dRel() { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual dynamic DataType { get; set; }
		public virtual int SheetDefinitionIndex { get; set; }
	}
	public partial class ParsedThingRefBase {
		public ParsedThingRefBase() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange PreEvaluateReference(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
	}
	public partial class ParsedThingRefErr {
		public ParsedThingRefErr() { }
	}
	public partial class ParsedThingRefRel : DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingRefRel() { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual dynamic DataType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellOffset Location { get; set; }
	}
	public partial class ParsedThingSubtract {
		public ParsedThingSubtract() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingSxName {
		public ParsedThingSxName() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotItemReference GetItemReference() { return default; }
		public virtual int Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ItemPair ItemPair { get; set; }
	}
	public partial class ParsedThingTable : DevExpress.XtraSpreadsheet.Model.IParsedThing {
		public ParsedThingTable() { }
		public ParsedThingTable(object p0) { }
		public virtual void Evaluate(System.Collections.Generic.Stack<DevExpress.XtraSpreadsheet.Model.VariantValue> p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue PreEvaluate(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
		public virtual string ColumnEnd { get; set; }
		public virtual string ColumnStart { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TableRowEnum IncludedRows { get; set; }
		public virtual string TableName { get; set; }
	}
	public partial class ParsedThingTableExt : DevExpress.XtraSpreadsheet.Model.ParsedThingTable {
		public ParsedThingTableExt() { }
		public ParsedThingTableExt(int p0, object p1) { }
		public virtual dynamic SheetDefinitionIndex { get; set; }
	}
	public partial class ParsedThingUnaryMinus {
		public ParsedThingUnaryMinus() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingUnaryPlus {
		public ParsedThingUnaryPlus() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingUnion {
		public ParsedThingUnion() { }
		public static DevExpress.XtraSpreadsheet.Model.IParsedThing Instance { get; set; }
	}
	public partial class ParsedThingUnknownFuncExt {
		public ParsedThingUnknownFuncExt() { }
		public virtual int SheetDefinitionIndex { get; set; }
	}
	public partial class ParsedThingVisitor {
		public ParsedThingVisitor() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ReplaceThingsVisitorResult Process(object p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ReplaceThingsVisitorResult Process(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingSxName p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingFuncVar p0) { }
	}
	public partial class PasteContentWorksheetCommand {
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
		public PasteContentWorksheetCommand() { }
		public PasteContentWorksheetCommand(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0, DevExpress.XtraSpreadsheet.Model.IErrorHandler p1, DevExpress.XtraSpreadsheet.Commands.IPasteSelectionParameters p2) { }
		protected internal virtual System.IO.Stream GetContentStream() { return default; }
		protected internal virtual bool IsDataAvailable() { return default; }
		protected virtual void PasteContent(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		protected internal virtual void PopulateDocumentModelFromContentStream(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, System.IO.Stream p1) { }
		public virtual DevExpress.Spreadsheet.DocumentFormat Format { get; set; }
		public virtual dynamic PasteSource { get; set; }
		public virtual bool ShouldGetContentFromStream { get; set; }
	}
	public partial class PasteCopiedRange : DevExpress.XtraSpreadsheet.Model.PasteContentWorksheetCommand {
		public PasteCopiedRange() { }
		public PasteCopiedRange(object p0, object p1, DevExpress.XtraSpreadsheet.Commands.IPasteSelectionParameters p2) { }
		public virtual dynamic ShowUnprotectRangeForm { get; set; }
	}
	public partial class PatternLineBrick<T> {
		public PatternLineBrick() { }
		public virtual System.Drawing.Color BackColor { get; set; }
		public virtual System.Drawing.Color BorderColor { get; set; }
		public virtual dynamic LineBounds { get; set; }
		public virtual bool NoClip { get; set; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle PatternLineType { get; set; }
	}
	public partial class PenInfo {
		public PenInfo() { }
		public PenInfo(System.Drawing.Pen p0, object p1, bool p2) { }
		public virtual System.Drawing.Pen Pen { get; set; }
	}
	public delegate bool PerformClear(DevExpress.XtraSpreadsheet.Model.ICell cell);
	public partial class Picture : DevExpress.XtraSpreadsheet.Model.IDrawingObject {
		public Picture() { }
		public Picture(DevExpress.XtraSpreadsheet.Model.DrawingObject p0) { }
		public Picture(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.Picture p0) { }
		public virtual void EnlargeHeight(object p0) { }
		public virtual void EnlargeHeight(float p0) { }
		public virtual void EnlargeWidth(object p0) { }
		public virtual void EnlargeWidth(float p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPointPair GetActualAnchorPoints() { return default; }
		public virtual dynamic GetCachedImage(System.Drawing.Rectangle p0) { return default; }
		public virtual dynamic GetCachedSize() { return default; }
		public virtual dynamic GetCalculatedGeometry(object p0, object p1) { return default; }
		public virtual dynamic GetRenderBounds() { return default; }
		public virtual float GetRotationAngleInDegrees() { return default; }
		public virtual void MoveOnDrag(object p0, int p1, int p2) { }
		public virtual void MoveOnDrag(float p0, float p1, float p2) { }
		public virtual void ReduceHeight(object p0) { }
		public virtual void ReduceHeight(float p0) { }
		public virtual void ReduceWidth(object p0) { }
		public virtual void ReduceWidth(float p0) { }
		public virtual void Rotate(int p0) { }
		public virtual void SetIndependentHeight(object p0) { }
		public virtual void SetIndependentHeight(float p0) { }
		public virtual void SetIndependentWidth(object p0) { }
		public virtual void SetIndependentWidth(float p0) { }
		public virtual void SetIndexInCollection(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetPictureFormulaCore(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { }
		public virtual void SetPictureFormulaCore(object p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IDrawingObjectVisitor p0) { }

		public virtual void Visit(DevExpress.XtraSpreadsheet.Layout.Engine.DrawingBoxFactory p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType AnchorType { get; set; }
		public virtual DevExpress.Office.Drawing.IFloatingContainer Container { get; set; }
		public virtual float CoordinateX { get; set; }
		public virtual float CoordinateY { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObject DrawingObject { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObjectType DrawingType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		public virtual bool HasPictureFormula { get; set; }
		public virtual bool HasPlaceholder { get; set; }
		public virtual float Height { get; set; }
		public virtual DevExpress.Office.Utils.OfficeImage Image { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual int IndexInCollection { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Import.IPictureLocks Locks { get; set; }
		public virtual dynamic LocksWithSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.GroupShape ParentGroup { get; set; }
		public virtual dynamic PictureFill { get; set; }
		public virtual dynamic PictureFormula { get; set; }
		public virtual dynamic PrintsWithSheet { get; set; }
		public virtual dynamic Properties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType ResizingBehavior { get; set; }
		public virtual dynamic ShapeProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ShapeStyle ShapeStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
		public virtual float Width { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
		public virtual int ZOrder { get; set; }
	}
	public enum PictureColorType {
		Automatic,
		Grayscale,
		BlackAndWhite,
		Watermark,
		Mixed,
	}
	public partial class PictureImageLayoutInfo : DevExpress.XtraSpreadsheet.Model.ShapeLayoutInfo {
		public PictureImageLayoutInfo() { }
	}
	public partial class PieChartView : DevExpress.XtraSpreadsheet.Localization.ChartViewWithVaryColors, DevExpress.XtraSpreadsheet.Model.IChartView {
		public PieChartView() { }
		public PieChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CreateSeriesInstance() { return default; }
		public virtual void SetFirstSliceAngleCore(int p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic Axes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual dynamic FirstSliceAngle { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsContained { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual dynamic Series { get; set; }
		public virtual bool VaryColors { get; set; }
		public virtual dynamic ViewType { get; set; }
	}
	public partial class PieSeries : DevExpress.XtraSpreadsheet.Model.SeriesBase, DevExpress.XtraSpreadsheet.Model.ISeries {
		public PieSeries() { }
		public PieSeries(DevExpress.XtraSpreadsheet.Model.IChartView p0) { }
		public virtual void SetExplosionCore(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Arguments { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataPointCollection DataPoints { get; set; }
		public virtual dynamic Explosion { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual int Order { get; set; }
		public virtual dynamic SeriesType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Values { get; set; }
		public virtual dynamic View { get; set; }
	}
	public partial class PivotArea {
		public PivotArea() { }
		public PivotArea(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.PivotArea p0, DevExpress.XtraSpreadsheet.Model.DocumentModel p1, DevExpress.XtraSpreadsheet.Model.Worksheet p2, DevExpress.XtraSpreadsheet.Model.CellPositionOffset p3) { }
		public virtual void SetCacheIndexCore(bool p0) { }
		public virtual void SetFieldPositionCore(int p0) { }
		public virtual void SetOutlineCore(bool p0) { }
		public virtual int? Field { get; set; }
		public virtual int? FieldPosition { get; set; }
		public virtual bool IsDataOnly { get; set; }
		public virtual bool IsOutline { get; set; }
		public virtual uint PackedValues { get; set; }
		public virtual dynamic Range { get; set; }
		public virtual dynamic References { get; set; }
	}
	public partial class PivotAreaReference {
		public PivotAreaReference() { }
		public PivotAreaReference(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual long? Field { get; set; }
		public virtual bool IsSelected { get; set; }
		public virtual int PackedValues { get; set; }
		public virtual dynamic SharedItemsIndex { get; set; }
	}
	public partial class PivotAreaReferenceCollection {
		public PivotAreaReferenceCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotAreaReference this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.PivotAreaReference p0) { }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotAreaReference p0) { }
		public virtual void Clear() { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.PivotAreaReference> GetEnumerator() { return default; }
		public virtual int Count { get; set; }
	}
	public partial class PivotCache {
		public PivotCache() { }
		public PivotCache(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.IPivotCacheSource p1) { }
		public virtual void NotifyRelatedPivotTables(object p0, object p1, System.Func<DevExpress.XtraSpreadsheet.Model.PivotTable, bool> p2 = null) { }
		public virtual void Refresh(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheFieldsCollection CacheFields { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheHierarchyCollection CacheHierarchies { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheCalculatedItemCollection CalculatedItems { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheCalculatedMemberCollection CalculatedMembers { get; set; }
		public virtual dynamic CreatedVersion { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheDimensionMapCollection DimensionMaps { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheDimensionCollection Dimensions { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual bool EnableRefresh { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheKpiCollection Kpis { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheMeasureGroupCollection MeasureGroups { get; set; }
		public virtual dynamic MinRefreshableVersion { get; set; }
		public virtual dynamic MissingItemsLimit { get; set; }
		public virtual dynamic PackedValues { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordCollection Records { get; set; }
		public virtual string RefreshedBy { get; set; }
		public virtual dynamic RefreshedDate { get; set; }
		public virtual dynamic RefreshedVersion { get; set; }
		public virtual dynamic Source { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotTupleCache TupleCache { get; set; }
	}
	public partial class PivotCacheCalculatedItemInfo {
		public PivotCacheCalculatedItemInfo() { }
		public PivotCacheCalculatedItemInfo(DevExpress.XtraSpreadsheet.Model.PivotCacheCalculatedItem p0) { }
		public virtual bool HasCycleReference { get; set; }
		public virtual dynamic Item { get; set; }
		public virtual bool Moved { get; set; }
	}
	public partial class PivotCacheCollection {
		public PivotCacheCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCache this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotCache p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.PivotCache> GetEnumerator() { return default; }
		public virtual dynamic IndexOf(DevExpress.XtraSpreadsheet.Model.PivotCache p0) { return default; }
		public virtual bool RemoveCacheIfIsNotReferenced(DevExpress.XtraSpreadsheet.Model.PivotCache p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCache TryGetPivotCache(DevExpress.XtraSpreadsheet.Model.IPivotCacheSource p0) { return default; }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheCollectionErrorHandledCommand {
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheCollection PivotCaches { get; set; }
		public PivotCacheCollectionErrorHandledCommand() { }
		public PivotCacheCollectionErrorHandledCommand(DevExpress.XtraSpreadsheet.Model.PivotCacheCollection p0, DevExpress.XtraSpreadsheet.Model.IErrorHandler p1) { }
		protected internal virtual void ExecuteCore() { }
		protected internal virtual bool Validate() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
	}
	public partial class PivotCacheDiscreteGroupingProperties {
		public PivotCacheDiscreteGroupingProperties() { }
		public virtual int this[int p0] { get { return default; } set { } }
		public virtual void AddCore(int p0) { }
		public virtual void AddCore(object p0) { }
		public virtual void CopyFrom(object p0) { }
		public virtual void Insert(int p0, int p1) { }
		public virtual void RemoveAt(int p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheEmptyDiscreteGroupingProperties : DevExpress.XtraSpreadsheet.Model.IDiscreteGroupingProperties {
		public PivotCacheEmptyDiscreteGroupingProperties() { }
		public PivotCacheEmptyDiscreteGroupingProperties(object p0) { }
		public virtual int this[int p0] { get { return default; } set { } }
		public virtual dynamic GetSharedItemsReferredToThisGroupItem(int p0) { return default; }
	}
	public partial class PivotCacheErrorHandledCommand {
		public PivotCacheErrorHandledCommand() { }
		public PivotCacheErrorHandledCommand(DevExpress.XtraSpreadsheet.Model.IErrorHandler p0, object p1) { }
		public PivotCacheErrorHandledCommand(DevExpress.XtraSpreadsheet.Model.IErrorHandler p0, DevExpress.XtraSpreadsheet.Model.PivotCache p1) { }
		public virtual bool Execute() { return default; }
		protected internal virtual void ExecuteCore() { }
		protected internal virtual bool Validate() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IErrorHandler ErrorHandler { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCache PivotCache { get; set; }
	}
	public partial class PivotCacheField : DevExpress.XtraSpreadsheet.Model.IPivotCacheField {
		public PivotCacheField() { }
		public PivotCacheField(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public PivotCacheField(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, string p1) { }
		public PivotCacheField(object p0, string p1) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.PivotCacheField p0) { }
		public virtual void CreateFormulaData() { }
		public static System.Collections.Generic.IList<int> GetCalculatedFieldAffectedFieldIndices(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { return default; }
		public virtual dynamic GetCalculatedFieldAffectedFieldIndices() { return default; }
		public virtual string GetFormula(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { return default; }
		public virtual void UpdateFormula(DevExpress.XtraSpreadsheet.Model.PivotSxNameThingMoveVisitor p0) { }
		public virtual string Caption { get; set; }
		public virtual bool DatabaseField { get; set; }
		public virtual dynamic Expression { get; set; }
		public virtual dynamic FieldGroup { get; set; }
		public virtual dynamic Formula { get; set; }
		public virtual dynamic FormulaData { get; set; }
		public virtual dynamic Hierarchy { get; set; }
		public virtual dynamic HierarchyLevel { get; set; }
		public virtual bool IsCalculated { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheMemberPropertiesMap MemberPropertiesMap { get; set; }
		public virtual dynamic MemberPropertyField { get; set; }
		public virtual string Name { get; set; }
		public virtual dynamic NumberFormatIndex { get; set; }
		public virtual string PropertyName { get; set; }
		public virtual dynamic ServerField { get; set; }
		public virtual dynamic SharedItems { get; set; }
		public virtual dynamic SqlType { get; set; }
		public virtual dynamic UniqueList { get; set; }
	}
	public partial class PivotCacheFieldFormulaExpressionFilter {
		public PivotCacheFieldFormulaExpressionFilter() { }
		public static DevExpress.XtraSpreadsheet.Model.IExpressionFilter Instance { get; set; }
	}
	public partial class PivotCacheFieldGroup {
		public PivotCacheFieldGroup() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheDiscreteGroupingProperties DiscreteGroupingProperties { get; set; }
		public virtual int FieldBase { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheGroupItems GroupItems { get; set; }
		public virtual int Parent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRangeGroupingProperties RangeGroupingProperties { get; set; }
	}
	public partial class PivotCacheFieldsCollection {
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.IPivotCacheField p0) { }
		public virtual int GetSharedItemIndex(DevExpress.XtraSpreadsheet.Model.IPivotCacheRecord p0, int p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue GetValue(DevExpress.XtraSpreadsheet.Model.IPivotCacheRecord p0, int p1) { return default; }
		public PivotCacheFieldsCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.IPivotCacheField p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.PivotCacheField> GetEnumerator() { return default; }
		public virtual int IndexOf(DevExpress.XtraSpreadsheet.Model.PivotCacheField p0) { return default; }
		public virtual void Insert(int p0, DevExpress.XtraSpreadsheet.Model.PivotCacheField p1) { }
		public virtual void RemoveAt(int p0) { }
		public virtual int Count { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.PivotCacheField> InnerList { get; set; }
	}
	public partial class PivotCacheFieldUsageCollection {
		public PivotCacheFieldUsageCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void Add(int p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheGroup {
		public PivotCacheGroup() { }
		public virtual string Caption { get; set; }
		public virtual int Id { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheGroupMemberCollection Members { get; set; }
		public virtual string Name { get; set; }
		public virtual string UniqueName { get; set; }
		public virtual string UniqueParent { get; set; }
	}
	public partial class PivotCacheGroupCollection {
		public PivotCacheGroupCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheGroup this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.PivotCacheGroup p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheGroupingLevel {
		public PivotCacheGroupingLevel() { }
		public virtual string Caption { get; set; }
		public virtual bool CustomRollUp { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheGroupCollection Groups { get; set; }
		public virtual string UniqueName { get; set; }
		public virtual bool User { get; set; }
	}
	public partial class PivotCacheGroupingLevelCollection {
		public PivotCacheGroupingLevelCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheGroupingLevel this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.PivotCacheGroupingLevel p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotCacheGroupItems {
		public PivotCacheGroupItems() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.PivotCacheRecordOrdinalCharacterValue p0) { }
		public virtual void Add(object p0) { }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue p0) { }
		public virtual void AddCore(object p0) { }
		public virtual void Clear() { }
		public virtual void CopyFromNoHistory(object p0) { }
		public virtual void RemoveAt(int p0) { }
		public virtual dynamic Count { get; set; }
	}
	public partial class PivotCacheGroupMember {
		public PivotCacheGroupMember() { }
		public virtual dynamic Group { get; set; }
		public virtual dynamic UniqueName { get; set; }
	}
	public partial class PivotCacheGroupMemberCollection {
		public PivotCacheGroupMemberCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheGroupMember this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.PivotCacheGroupMember p0) { }
		public virtual int Count { get; set; }
	}
	public enum PivotCacheGroupValuesBy {
		Days,
		Quarters,
		Months,
		None,
		Years,
		Hours,
		Minutes,
		Seconds,
	}
	public partial class PivotCacheHasKeyResponse {
		public PivotCacheHasKeyResponse() { }
		public static dynamic Filtered { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.PivotCacheHasKeyResponse No { get; set; }
		public static dynamic Valid { get; set; }
	}
	public partial class PivotCacheHierarchy {
		public PivotCacheHierarchy() { }
		public virtual dynamic AggregatedColumn { get; set; }
		public virtual string AllCaption { get; set; }
		public virtual string AllUniqueName { get; set; }
		public virtual bool Attribute { get; set; }
		public virtual string Caption { get; set; }
		public virtual string DefaultMemberUniqueName { get; set; }
		public virtual string DimensionUniqueName { get; set; }
		public virtual string DisplayFolder { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheFieldUsageCollection FieldsUsage { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheGroupingLevelCollection GroupingLevels { get; set; }
		public virtual bool Hidden { get; set; }
		public virtual bool IsKeyAttribute { get; set; }
		public virtual bool IsMeasure { get; set; }
		public virtual bool IsSet { get; set; }
		public virtual int KpiIconSet { get; set; }
		public virtual string MeasureGroupName { get; set; }
		public virtual bool Measures { get; set; }
		public virtual int MemberValueDataType { get; set; }
		public virtual bool OneField { get; set; }
		public virtual int ParentSet { get; set; }
		public virtual bool Time { get; set; }
		public virtual bool Unbalanced { get; set; }
		public virtual bool UnbalancedGroup { get; set; }
		public virtual string UniqueName { get; set; }
	}
	public partial class PivotCacheItemRefreshInfoVisitor {
		public PivotCacheItemRefreshInfoVisitor() { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.PivotCacheGroupItemRefreshInfo p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.PivotCacheRemovedItemRefreshInfo p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.PivotCacheExistingItemRefreshInfo p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.PivotCacheUngroupItemRefreshInfo p0) { }
	}
	public partial class PivotCacheRangeGroupingProperties {
		public PivotCacheRangeGroupingProperties() { }
		public virtual void Clear() { }
		public virtual bool AutoEnd { get; set; }
		public virtual bool AutoStart { get; set; }
		public virtual double EndValue { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheGroupValuesBy GroupBy { get; set; }
		public virtual double GroupInterval { get; set; }
		public virtual double StartValue { get; set; }
	}
	public partial class PivotCacheRecordCharacterValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordFormattedValue, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordCharacterValue() { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual string Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordOrdinalCharacterValue : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheRecordOrdinalValueBase, DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordOrdinalCharacterValue() { }
		public PivotCacheRecordOrdinalCharacterValue(string p0) { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual string Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public partial class PivotCacheRecordSharedItemsIndexValue : DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue {
		public PivotCacheRecordSharedItemsIndexValue() { }
		public PivotCacheRecordSharedItemsIndexValue(int p0) { }
		public virtual dynamic Clone() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ToVariantValue(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic IndexValue { get; set; }
		public virtual bool IsCalculatedItem { get; set; }
		public virtual bool IsUnusedItem { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheRecordValueType ValueType { get; set; }
	}
	public enum PivotCacheRecordValueType {
		String,
		SharedItemsIndex,
		Boolean,
		DateTime,
		Error,
		NoValue,
		Numeric,
	}
	public partial class PivotCacheRefreshCommand {
		public PivotCacheRefreshCommand() { }
		public PivotCacheRefreshCommand(object p0, DevExpress.XtraSpreadsheet.Model.PivotCache p1) { }
		public static bool CorrectCalculatedItem(DevExpress.XtraSpreadsheet.Model.PivotCacheCalculatedItem p0, DevExpress.XtraSpreadsheet.Model.PivotTableCacheRefreshInfo p1) { return default; }
		public static void CorrectRangeGrouping(DevExpress.XtraSpreadsheet.Model.PivotCache p0, DevExpress.XtraSpreadsheet.Model.PivotTableCacheRefreshInfo p1, DevExpress.XtraSpreadsheet.Model.IPivotCacheField p2, object p3, object p4) { }
		public static void CreateNonDatabaseFields(DevExpress.XtraSpreadsheet.Model.PivotCache p0, DevExpress.XtraSpreadsheet.Model.PivotTableCacheRefreshInfo p1, System.Collections.Generic.Dictionary<DevExpress.XtraSpreadsheet.Model.IPivotCacheField, int> p2, DevExpress.XtraSpreadsheet.Services.IPivotCacheFieldNameCreationService p3, System.Collections.Generic.List<string> p4, bool[] p5, object p6) { }
		public virtual bool Validate() { return default; }
	}
	public partial class PivotCaches {
		public PivotCaches() { }
	}
	public partial class PivotCacheSharedItemsCollection {
		public PivotCacheSharedItemsCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue p0) { }
		public virtual void Add(object p0) { }
		public virtual int IndexOf(DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue p0) { return default; }
		public virtual void Initialize(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotCacheSharedItemsCollectionFlags p0, double p1, double p2) { }
		public virtual int Count { get; set; }
		public virtual dynamic Flags { get; set; }
		public virtual dynamic MaxValue { get; set; }
		public virtual dynamic MinValue { get; set; }
	}
	public partial class PivotCacheTransactionCommand {
		public PivotCacheTransactionCommand() { }
		public PivotCacheTransactionCommand(DevExpress.XtraSpreadsheet.Model.IErrorHandler p0, DevExpress.XtraSpreadsheet.Model.PivotCache p1) { }
		public virtual void Execute() { }
		protected internal virtual void ExecuteCore() { }
		public virtual bool HandleError(DevExpress.XtraSpreadsheet.Model.ModelErrorInfo p0) { return default; }
		protected internal virtual bool Validate() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCache PivotCache { get; set; }
		public virtual dynamic PivotCacheGroupItemsCalculator { get; set; }
		public virtual dynamic RefreshInfo { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.PivotTableOutOfDateState State { get; set; }
		public virtual bool SuppressPivotTableNotification { get; set; }
	}
	public partial class PivotCalculatedCache {
		public PivotCalculatedCache() { }
		public PivotCalculatedCache(DevExpress.XtraSpreadsheet.Model.PivotTable p0, object p1) { }
		public virtual System.Collections.Generic.Dictionary<DevExpress.XtraSpreadsheet.Model.PivotDataKey, DevExpress.XtraSpreadsheet.Model.PivotCellCalculationInfo> CellValues { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AxisGrandTotals ColumnGrandTotals { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AxisGrandTotals RowGrandTotals { get; set; }
		public virtual System.Collections.Generic.Dictionary<DevExpress.XtraSpreadsheet.Model.PivotDataKey, DevExpress.XtraSpreadsheet.Model.PivotCellCalculationInfo> Subtotals { get; set; }
	}
	public partial class PivotCellDataFieldCalculationInfo : DevExpress.XtraSpreadsheet.Model.IPivotCellDataFieldCalculationInfo {
		public PivotCellDataFieldCalculationInfo() { }
		public virtual void AddValue(DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue p0) { }
		public virtual void AddValueGroup(DevExpress.XtraSpreadsheet.Model.IPivotCellDataFieldCalculationInfo p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue GetValue(DevExpress.XtraSpreadsheet.Model.PivotDataConsolidateFunction p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IPivotCellDataFieldCalculationInfoVisitor p0) { }
		public virtual int Count { get; set; }
		public virtual int CountNumbers { get; set; }
		public virtual dynamic ErrorValue { get; set; }
		public virtual double Max { get; set; }
		public virtual double Min { get; set; }
		public virtual double Product { get; set; }
		public virtual double Sum { get; set; }
		public virtual bool UseCalculatedValueBehaviour { get; set; }
		public virtual double Variance { get; set; }
	}
	public partial class PivotChartFormat {
		public PivotChartFormat() { }
		public PivotChartFormat(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void SetChartIndexCore(int p0) { }
		public virtual void SetPivotFormatIdCore(int p0) { }
		public virtual void SetSeriesFormatCore(bool p0) { }
		public virtual dynamic ChartIndex { get; set; }
		public virtual dynamic PivotArea { get; set; }
		public virtual dynamic PivotFormatId { get; set; }
		public virtual dynamic SeriesFormat { get; set; }
	}
	public partial class PivotConditionalFormat {
		public PivotConditionalFormat() { }
		public PivotConditionalFormat(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void SetPriorityCore(int p0) { }
		public virtual void SetScopeCore(byte p0) { }
		public virtual void SetTypeCore(byte p0) { }
		public virtual dynamic PivotAreas { get; set; }
		public virtual dynamic Priority { get; set; }
		public virtual dynamic Scope { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public enum PivotDataConsolidateFunction {
		Sum,
	}
	public partial class PivotDataField : DevExpress.XtraSpreadsheet.Model.PivotFieldReference {
		public PivotDataField() { }
		public PivotDataField(DevExpress.XtraSpreadsheet.Model.PivotTable p0, int p1) { }
		public PivotDataField(DevExpress.XtraSpreadsheet.Model.PivotTable p0, object p1) { }
		public virtual void CopyFromNoHistory(DevExpress.XtraSpreadsheet.Model.PivotDataField p0) { }
		public virtual void SetBaseField(int p0) { }
		public virtual void SetBaseFieldCore(int p0) { }
		public virtual void SetBaseItem(int p0) { }
		public virtual void SetBaseItemCore(int p0) { }
		public virtual void SetNameCore(string p0) { }
		public virtual void SetNumberFormatIndex(int p0) { }
		public virtual void SetNumberFormatIndexCore(int p0) { }
		public virtual void SetShowDataAs(DevExpress.XtraSpreadsheet.Model.PivotShowDataAs p0) { }
		public virtual void SetShowDataAsCore(DevExpress.XtraSpreadsheet.Model.PivotShowDataAs p0) { }
		public virtual void SetSubtotalCore(DevExpress.XtraSpreadsheet.Model.PivotDataConsolidateFunction p0) { }
		public virtual dynamic BaseField { get; set; }
		public virtual dynamic BaseItem { get; set; }
		public virtual int FieldIndex { get; set; }
		public virtual dynamic Name { get; set; }
		public virtual dynamic NumberFormatIndex { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable PivotTable { get; set; }
		public virtual dynamic ShowDataAs { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotDataConsolidateFunction Subtotal { get; set; }
	}
	public partial class PivotDataKey {
		public PivotDataKey() { }
		public PivotDataKey(int[] p0) { }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.PivotDataKey(int[] p0) { return default; }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotDataKey Clone() { return default; }
		public virtual int[] Items { get; set; }
	}
	public partial class PivotField {
		public PivotField() { }
		public PivotField(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.PivotField(DevExpress.XtraSpreadsheet.Model.PivotCacheCalculatedItem p0) { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetNameCore(string p0) { }
		public virtual void SetSubtotalCaptionCore(string p0) { }
		public virtual void SetUniqueMemberPropertyCore(string p0) { }
		public virtual void UnHideItems(object p0) { }
		public virtual dynamic Axis { get; set; }
		public virtual bool HasSortingByDataField { get; set; }
		public virtual bool IncludeNewItemsInFilter { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsDataField { get; set; }
		public virtual dynamic Items { get; set; }
		public virtual bool MeasureFilter { get; set; }
		public virtual string Name { get; set; }
		public virtual bool Outline { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable PivotTable { get; set; }
		public virtual bool ShowItemsWithNoData { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotArea SortArea { get; set; }
		public virtual int SortingDataFieldIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTableSortTypeField SortType { get; set; }
		public virtual dynamic Subtotal { get; set; }
		public virtual string SubtotalCaption { get; set; }
		public virtual string UniqueMemberProperty { get; set; }
	}
	public partial class PivotFieldCollection {
		public PivotFieldCollection() { }
		public virtual event DevExpress.Office.Model.UndoableCollectionAddEventHandler OnAdd;
		public virtual event DevExpress.Office.Model.UndoableCollectionAddRangeEventHandler OnAddRange;
		public virtual event DevExpress.Office.Model.UndoableCollectionClearEventHandler OnClear;
		public virtual event DevExpress.Office.Model.UndoableCollectionInsertEventHandler OnInsert;
		public virtual event DevExpress.Office.Model.UndoableCollectionRemoveAtEventHandler OnRemoveAt;
		public virtual DevExpress.XtraSpreadsheet.Model.PivotField this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotField p0) { }
		public virtual int Count { get; set; }
	}
	public enum PivotFieldItemType {
		Grand,
		Data,
		Blank,
	}
	public partial class PivotFieldReference {
		public PivotFieldReference() { }
		public PivotFieldReference(int p0) { }
		public virtual void SetFieldIndexCore(int p0) { }
		public virtual dynamic FieldIndex { get; set; }
	}
	public partial class PivotFieldReferenceCollection<T> {
		public PivotFieldReferenceCollection() { }
		public PivotFieldReferenceCollection(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotDataField p0) { }
		public virtual void ClearCore() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotDataField DeserializeItem(DevExpress.Office.History.IHistoryReader p0) { return default; }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.PivotDataField> GetEnumerator() { return default; }
		public virtual dynamic Capacity { get; set; }
		public virtual int Count { get; set; }
	}
	public partial class PivotFilter {
		public PivotFilter() { }
		public PivotFilter(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void ApplyFilter(DevExpress.XtraSpreadsheet.Model.PivotTable p0, DevExpress.XtraSpreadsheet.Model.PivotFieldItemsVisibilityData p1) { }
		public virtual void SetDescriptionCore(string p0) { }
		public virtual void SetEvalOrderCore(int p0) { }
		public virtual void SetFieldIndexCore(int p0) { }
		public virtual void SetFilterTypeCore(byte p0) { }
		public virtual void SetLabelPivotCore(string p0) { }
		public virtual void SetLabelPivotFilterCore(string p0) { }
		public virtual void SetMeasureFieldIndexCore(int? p0) { }
		public virtual void SetMeasureIndexCore(int? p0) { }
		public virtual void SetMemberPropertyFieldIdCore(int? p0) { }
		public virtual void SetNameCore(string p0) { }
		public virtual void SetPivotFilterIdCore(int p0) { }
		public virtual dynamic AutoFilter { get; set; }
		public virtual string Description { get; set; }
		public virtual dynamic EvalOrder { get; set; }
		public virtual int FieldIndex { get; set; }
		public virtual dynamic FilterType { get; set; }
		public virtual bool IsLabelFilter { get; set; }
		public virtual bool IsMeasureFilter { get; set; }
		public virtual string LabelPivot { get; set; }
		public virtual string LabelPivotFilter { get; set; }
		public virtual dynamic MeasureFieldIndex { get; set; }
		public virtual int? MeasureIndex { get; set; }
		public virtual int? MemberPropertyFieldId { get; set; }
		public virtual string Name { get; set; }
		public virtual dynamic PivotFilterId { get; set; }
	}
	public partial class PivotFilterCollection {
		public PivotFilterCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotFilter this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotFilter p0) { }
		public virtual void RemoveAt(int p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotFormat {
		public PivotFormat() { }
		public PivotFormat(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void SetFormatActionCore(byte p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual dynamic FormatAction { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic PivotArea { get; set; }
	}
	public partial class PivotFormattingType {
		public PivotFormattingType() { }
		public static dynamic Grand { get; set; }
		public static dynamic Subheading1 { get; set; }
	}
	public partial class PivotGroupedByMonthSharedItemComparer<T> : System.Collections.Generic.IComparer<DevExpress.XtraSpreadsheet.Model.SlicerCacheItem> {
		public PivotGroupedByMonthSharedItemComparer() { }
		public PivotGroupedByMonthSharedItemComparer(bool p0) { }
		public virtual int Compare(DevExpress.XtraSpreadsheet.Model.SlicerCacheItem p0, DevExpress.XtraSpreadsheet.Model.SlicerCacheItem p1) { return default; }
	}
	public partial class PivotHierarchy {
		public PivotHierarchy() { }
		public PivotHierarchy(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void CopyFromNoHistory(DevExpress.XtraSpreadsheet.Model.PivotHierarchy p0) { }
		public virtual void SetCaptionCore(string p0) { }
		public virtual void SetLevelMembersCore(int? p0) { }
		public virtual string Caption { get; set; }
		public virtual int? LevelMembers { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.MemberPropertiesCollection MemberProperties { get; set; }
		public virtual dynamic Members { get; set; }
		public virtual uint PackedValues { get; set; }
	}
	public partial class PivotItem {
		public PivotItem() { }
		public PivotItem(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { }
		public virtual string GetName(DevExpress.XtraSpreadsheet.Model.PivotTable p0, int p1, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p2) { return default; }
		public virtual void SetItemIndexCore(int p0) { }
		public virtual void SetItemUserCaptionCore(string p0) { }
		public virtual bool CalculatedMember { get; set; }
		public virtual bool HasMissingValue { get; set; }
		public virtual bool IsDataItem { get; set; }
		public virtual bool IsHidden { get; set; }
		public virtual dynamic ItemIndex { get; set; }
		public virtual string ItemUserCaption { get; set; }
		public virtual uint PackedValues { get; set; }
		public virtual dynamic Parent { get; set; }
	}
	public partial class PivotItemCollection : DevExpress.Office.UndoableCollection<DevExpress.XtraSpreadsheet.Model.PivotItem> {
		public PivotItemCollection() { }
		public virtual int DataItemsCount { get; set; }
	}
	public partial class PivotKeyFieldCommandBase {
		public PivotKeyFieldCommandBase() { }
		public PivotKeyFieldCommandBase(DevExpress.XtraSpreadsheet.Model.PivotTable p0, DevExpress.XtraSpreadsheet.Model.IErrorHandler p1) { }
		protected internal virtual void ExecuteCore() { }
		public virtual void RemoveDataField(int p0) { }
		public virtual void RemoveSortingByDataFieldWhenFieldRemovedFromKeyFields(int p0) { }
		public virtual void RemoveValuesFakeField() { }
		public virtual void RemoveValuesFakeFieldIfNotEnoughDataFields() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable PivotTable { get; set; }
	}
	public partial class PivotLayoutCellInfo {
		public PivotLayoutCellInfo() { }
		public virtual bool CollapseButton { get; set; }
		public virtual bool FirstCollapseButton { get; set; }
		public virtual bool Indent { get; set; }
	}
	public partial class PivotLayoutItemFactory {
		public PivotLayoutItemFactory() { }
		public static DevExpress.XtraSpreadsheet.Model.IPivotLayoutItem CreateInstance(int[] p0, int p1, int p2, DevExpress.XtraSpreadsheet.Model.PivotFieldItemType p3) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.IPivotLayoutItem CreateInstance(int[] p0, dynamic p1, int p2, dynamic p3) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.IPivotLayoutItem CreateInstance(int[] p0, int p1, int p2, dynamic p3) { return default; }
	}
	public partial class PivotLayoutItems {
		public PivotLayoutItems() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IPivotLayoutItem this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.IPivotLayoutItem p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotPageField : DevExpress.XtraSpreadsheet.Model.PivotFieldReference {
		public PivotPageField() { }
		public PivotPageField(DevExpress.XtraSpreadsheet.Model.PivotTable p0, int p1) { }
		public virtual void SetHierarchyDisplayNameCore(string p0) { }
		public virtual void SetHierarchyIndexCore(int p0) { }
		public virtual void SetHierarchyUniqueNameCore(string p0) { }
		public virtual void SetItemIndexCore(int p0) { }
		public virtual dynamic FieldIndex { get; set; }
		public virtual string HierarchyDisplayName { get; set; }
		public virtual dynamic HierarchyIndex { get; set; }
		public virtual string HierarchyUniqueName { get; set; }
		public virtual int ItemIndex { get; set; }
		public virtual dynamic Parent { get; set; }
	}
	public enum PivotShowDataAs {
		Normal,
		Difference,
		RunningTotal,
		RankAscending,
		RankDescending,
		Index,
		PercentOfParent,
		PercentOfRunningTotal,
		Percent,
		PercentDifference,
	}
	public partial class PivotStyleViewInfo {
		public PivotStyleViewInfo() { }
		public virtual dynamic WholeRange { get; set; }
	}
	public partial class PivotSxNameThingMoveVisitor {
		public PivotSxNameThingMoveVisitor() { }
		public PivotSxNameThingMoveVisitor(int p0) { }
	}
	public partial class PivotTable : DevExpress.XtraSpreadsheet.Model.ITableBase {
		public virtual bool HasHiddenItems() { return default; }
		public PivotTable() { }
		public PivotTable(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, string p1, DevExpress.XtraSpreadsheet.Model.PivotTableLocation p2, DevExpress.XtraSpreadsheet.Model.PivotCache p3) { }
		public virtual void BeginTransaction(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotField CreateCalculatedField() { return default; }
		public virtual bool EndTransaction() { return default; }
		public virtual bool FieldHasHiddenItems(int p0) { return default; }
		public virtual bool FieldHasHiddenItemsCore(int p0) { return default; }
		public virtual bool FieldIsCompactForm(int p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ActualTableStyleCellFormatting GetActualCellFormatting(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual string GetFieldCaption(int p0) { return default; }
		public virtual dynamic GetKeyFieldIndices() { return default; }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.TableStyleFormatRangeInfo> GetStyleElementFormattingInfoes() { return default; }
		public static bool HasSortingByDataField() { return default; }
		public virtual void InsertBlankRows(object p0) { }
		public virtual void RemoveBlankRows(object p0) { }
		public virtual void SetAltTextCore(string p0) { }
		public virtual void SetAltTextSummaryCore(string p0) { }
		public virtual void SetCache(DevExpress.XtraSpreadsheet.Model.PivotCache p0) { }
		public virtual void SetColHeaderCaptionCore(string p0) { }
		public virtual void SetDataCaptionCore(string p0) { }
		public virtual void SetErrorCaptionCore(string p0) { }
		public virtual void SetGrandTotalCaptionCore(string p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetItemIsCollapsed(int p0, int p1, bool p2, object p3) { }
		public virtual void SetMissingCaptionCore(string p0) { }
		public virtual void SetPageStyleCore(string p0) { }
		public virtual void SetPivotTableStyleCore(string p0) { }
		public virtual void SetRowHeaderCaptionCore(string p0) { }
		public virtual void SetTagCore(string p0) { }
		public virtual void SetVacatedStyleCore(string p0) { }
		public virtual string AltText { get; set; }
		public virtual string AltTextSummary { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCache Cache { get; set; }
		public virtual dynamic CalculatedCache { get; set; }
		public virtual dynamic CalculationInfo { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotChartFormatsCollection ChartFormats { get; set; }
		public virtual string ColHeaderCaption { get; set; }
		public virtual DevExpress.Office.UndoableCollection<int> ColHierarchiesUsage { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTableColumnRowFieldIndices ColumnFields { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotLayoutItems ColumnItems { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotConditionalFormatCollection ConditionalFormats { get; set; }
		public virtual string DataCaption { get; set; }
		public virtual dynamic DataFields { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual string ErrorCaption { get; set; }
		public virtual dynamic Fields { get; set; }
		public virtual dynamic Filters { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotFormatCollection Formats { get; set; }
		public virtual string GrandTotalCaption { get; set; }
		public virtual bool HasCycleReferences { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotHierarchyCollection Hierarchies { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic LayoutCellCache { get; set; }
		public virtual dynamic Location { get; set; }
		public virtual string MissingCaption { get; set; }
		public virtual bool MultipleFieldFilters { get; set; }
		public virtual string Name { get; set; }
		public virtual dynamic PageFields { get; set; }
		public virtual string PageStyle { get; set; }
		public virtual string PivotTableStyle { get; set; }
		public virtual dynamic Range { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTableColumnRowFieldIndices RowFields { get; set; }
		public virtual string RowHeaderCaption { get; set; }
		public virtual DevExpress.Office.UndoableCollection<int> RowHierarchiesUsage { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTableStyleInfo StyleInfo { get; set; }
		public virtual bool SubtotalHiddenItems { get; set; }
		public virtual string Tag { get; set; }
		public virtual dynamic UISettings { get; set; }
		public virtual string VacatedStyle { get; set; }
		public virtual dynamic WholeRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public enum PivotAxis {
		None, Rows, Columns, Pages, Values
	}
	public enum PivotTableAxis {
		Row,
		Column,
		Value,
		Page,
		None,
	}
	public partial class PivotTableCollection : DevExpress.Office.UndoableCollection<DevExpress.XtraSpreadsheet.Model.PivotTable> {
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable this[string p0] { get { return default; } }
		public PivotTableCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable this[int p0] { get { return default; } set { } }
		public virtual DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanRangesRemove(object p0, bool p1, object p2) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CanRangesRemove(System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.CellRange> p0, bool p1, object p2) { return default; }
		public virtual bool ContainsItemsInRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, bool p1) { return default; }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.PivotTable> GetEnumerator() { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.PivotTable> GetItems(DevExpress.XtraSpreadsheet.Model.CellRange p0, bool p1) { return default; }
		public virtual System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.PivotTable> GetRangesItems(System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.CellRange> p0, bool p1) { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.PivotTable> GetUniqueItems(DevExpress.XtraSpreadsheet.Model.CellPosition p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, bool p2) { return default; }
		public virtual int IndexOf(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable TryGetItem(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual bool TryGetItemByName(string p0, out DevExpress.XtraSpreadsheet.Model.PivotTable p1) { p1 = default; return default; }
		public virtual int Count { get; set; }
	}
	public partial class PivotTableColumnRowFieldIndices {
		public PivotTableColumnRowFieldIndices() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotFieldReference this[int p0] { get { return default; } set { } }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.PivotFieldReference p0) { }
		public virtual dynamic GetKeyIndicesEnumerable() { return default; }
		public virtual void RemoveByFieldIndex(int p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotTableLocation {
		public PivotTableLocation() { }
		public PivotTableLocation(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public virtual void SetColumnPageCountCore(int p0) { }
		public virtual void SetFirstDataColumnCore(int p0) { }
		public virtual void SetFirstDataRowCore(int p0) { }
		public virtual void SetFirstHeaderRowCore(int p0) { }
		public virtual void SetRange(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.CellRangeBase p2) { }
		public virtual void SetRowPageCountCore(int p0) { }
		public virtual dynamic ColumnPageCount { get; set; }
		public virtual dynamic FirstDataColumn { get; set; }
		public virtual dynamic FirstDataRow { get; set; }
		public virtual dynamic FirstHeaderRow { get; set; }
		public virtual bool HasOnlyPageFields { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase PageFieldsRange { get; set; }
		public virtual dynamic Range { get; set; }
		public virtual dynamic RowPageCount { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase WholeRange { get; set; }
	}
	public partial class PivotTableLocationPageFieldsZonesCache {
		public PivotTableLocationPageFieldsZonesCache() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTableLocationZone this[int p0] { get { return default; } set { } }
		public virtual int Count { get; set; }
	}
	public partial class PivotTableLocationZone {
		public PivotTableLocationZone() { }
		public virtual dynamic BottomRight { get; set; }
		public virtual dynamic TopLeft { get; set; }
	}
	public enum PivotTableOutOfDateState {
		Layout,
		None,
		RefreshData,
		CalculatedCache,
	}
	public partial class PivotTableSortTypeField {
		public PivotTableSortTypeField() { }
		public static DevExpress.XtraSpreadsheet.Model.PivotTableSortTypeField Ascending { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.PivotTableSortTypeField Descending { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.PivotTableSortTypeField Manual { get; set; }
	}
	public partial class PivotTableStyleInfo {
		public PivotTableStyleInfo() { }
		public virtual void SetStyleNameCore(string p0) { }
		public virtual bool ApplyTableStyle { get; set; }
		public virtual byte PackedValues { get; set; }
		public virtual bool ShowColumnHeaders { get; set; }
		public virtual bool ShowColumnStripes { get; set; }
		public virtual bool ShowLastColumn { get; set; }
		public virtual bool ShowRowHeaders { get; set; }
		public virtual bool ShowRowStripes { get; set; }
		public virtual string StyleName { get; set; }
	}
	public partial class PivotTableTransactedCommand {
		public PivotTableTransactedCommand() { }
		public PivotTableTransactedCommand(DevExpress.XtraSpreadsheet.Model.PivotTable p0, DevExpress.XtraSpreadsheet.Model.IErrorHandler p1) { }
		public virtual void Execute() { }
		protected internal virtual void ExecuteCore() { }
		public virtual bool HandleError(DevExpress.XtraSpreadsheet.Model.ModelErrorInfo p0) { return default; }
		protected internal virtual bool Validate() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable PivotTable { get; set; }
		public virtual dynamic RangeGroupingBy { get; set; }
	}
	public partial class PivotTop10FilterBase {
		public PivotTop10FilterBase() { }
		protected virtual System.Collections.Generic.IComparer<double> GetComparer() { return default; }
		protected virtual double NthOrderNumber(System.Collections.Generic.List<double> p0, DevExpress.XtraSpreadsheet.Model.VariantValue p1) { return default; }
		public virtual int Code { get; set; }
		public virtual string Name { get; set; }
	}
	public partial class PivotTupleCacheEntries {
		public PivotTupleCacheEntries() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotTupleCacheQueries {
		public PivotTupleCacheQueries() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTupleCacheQuery this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.PivotTupleCacheQuery p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotTupleCacheQuery {
		public PivotTupleCacheQuery() { }
		public virtual dynamic Mdx { get; set; }
		public virtual dynamic Tuples { get; set; }
	}
	public partial class PivotTupleCacheServerFormat {
		public PivotTupleCacheServerFormat() { }
		public virtual dynamic Culture { get; set; }
		public virtual dynamic Format { get; set; }
	}
	public partial class PivotTupleCacheServerFormats {
		public PivotTupleCacheServerFormats() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTupleCacheServerFormat this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.PivotTupleCacheServerFormat p0) { }
		public virtual int Count { get; set; }
	}
	public partial class PivotTupleCacheSet {
		public PivotTupleCacheSet() { }
		public virtual int MaxRank { get; set; }
		public virtual bool QueryFailed { get; set; }
		public virtual string SetDefinition { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotTupleCollection SortByTuple { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PivotTupleCacheSetSortOrder SortType { get; set; }
		public virtual dynamic Tuples { get; set; }
	}
	public partial class PivotTupleCacheSets {
		public PivotTupleCacheSets() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTupleCacheSet this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.PivotTupleCacheSet p0) { }
		public virtual int Count { get; set; }
	}
	public enum PivotZoneType {
		Data,
		RowHeader,
		ColumnHeader,
		GrandTotalRow,
		TableGrand,
		RowSubtotal,
		TableGrandTotal,
		GrandTotalColumn,
	}
	public partial class Points {
		public Points() { }
		public static int Count { get; set; }
	}
	public partial class PositionPair {
		public PositionPair() { }
		public static DevExpress.XtraSpreadsheet.Model.PositionPair Empty { get; set; }
	}
	public enum PositionType {
		Absolute,
		Relative,
		RelativeN,
	}
	public partial class PredefinedPivotStyleId {
		public PredefinedPivotStyleId() { }
	}
	partial class PredefinedTableStyleCalculator {
		public virtual void AssignBorderInfo(int p0, object p1) { }
		public virtual dynamic CreateBorderInfo(int p0, object p1) { return default; }
		public virtual dynamic CalculateTableStyleDark10Properties { get; set; }
		public virtual dynamic CalculateTableStyleDark11Properties { get; set; }
		public virtual dynamic CalculateTableStyleDark5Properties { get; set; }
		public virtual dynamic CalculateTableStyleDark6Properties { get; set; }
		public virtual dynamic CalculateTableStyleDark7Properties { get; set; }
		public virtual dynamic CalculateTableStyleDark8Properties { get; set; }
		public virtual dynamic CalculateTableStyleDark9Properties { get; set; }
		public virtual dynamic CalculateTableStyleMedium20Properties { get; set; }
		public virtual dynamic CalculateTableStyleMedium21Properties { get; set; }
		public virtual dynamic CalculateTableStyleMedium22Properties { get; set; }
		public virtual dynamic CalculateTableStyleMedium23Properties { get; set; }
		public virtual dynamic CalculateTableStyleMedium24Properties { get; set; }
		public virtual dynamic CalculateTableStyleMedium25Properties { get; set; }
		public virtual dynamic CalculateTableStyleMedium26Properties { get; set; }
		public static dynamic Guard { get; set; }
		public virtual dynamic TableStyleElement { get; set; }
	}
	public enum PredefinedTableStyleId {
		TableStyleMedium2,
		TableStyleLight1,
		TableStyleLight2,
		TableStyleLight3,
		TableStyleLight4,
		TableStyleLight5,
		TableStyleLight6,
		TableStyleLight7,
		TableStyleLight8,
		TableStyleLight9,
		TableStyleLight10,
		TableStyleLight11,
		TableStyleLight12,
		TableStyleLight13,
		TableStyleLight14,
		TableStyleLight15,
		TableStyleLight16,
		TableStyleLight17,
		TableStyleLight18,
		TableStyleLight19,
		TableStyleLight20,
		TableStyleLight21,
		TableStyleMedium1,
		TableStyleMedium3,
		TableStyleMedium4,
		TableStyleMedium5,
		TableStyleMedium6,
		TableStyleMedium7,
		TableStyleMedium8,
		TableStyleMedium9,
		TableStyleMedium10,
		TableStyleMedium11,
		TableStyleMedium12,
		TableStyleMedium13,
		TableStyleMedium14,
		TableStyleMedium15,
		TableStyleMedium16,
		TableStyleMedium17,
		TableStyleMedium18,
		TableStyleMedium19,
		TableStyleMedium20,
		TableStyleMedium21,
		TableStyleMedium22,
		TableStyleMedium23,
		TableStyleMedium24,
		TableStyleMedium25,
		TableStyleMedium26,
		TableStyleMedium27,
		TableStyleMedium28,
		TableStyleDark1,
		TableStyleDark2,
		TableStyleDark3,
		TableStyleDark4,
		TableStyleDark5,
		TableStyleDark6,
		TableStyleDark7,
		TableStyleDark8,
		TableStyleDark9,
		TableStyleDark10,
		TableStyleDark11,
	}
	public partial class PrepareTargetParsedExpressionVisitor : DevExpress.XtraSpreadsheet.Model.ReplaceThingsPRNVisitor {
		public PrepareTargetParsedExpressionVisitor() { }
		public PrepareTargetParsedExpressionVisitor(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0, DevExpress.XtraSpreadsheet.Model.ICellTable p1, DevExpress.XtraSpreadsheet.Model.ICopyEverythingArguments p2, DevExpress.XtraSpreadsheet.Model.ICopyDefinedNamePart p3) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingTable p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPositionOffset Offset { get; set; }
	}
	public partial class PrintAreaCalculator {
		public PrintAreaCalculator() { }
		public PrintAreaCalculator(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase CalculateWithoutDefinedName(bool p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ExcludeCellIntervalRangesFromPrintArea(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, bool p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase GetDefinedNameRange() { return default; }
		public static dynamic PrintRangeIsValid(object p0, bool p1) { return default; }
	}
	public partial class PrintSettings {
		public PrintSettings() { }
		public virtual dynamic HeaderFooter { get; set; }
		public virtual dynamic PageMargins { get; set; }
		public virtual dynamic PageSetup { get; set; }
	}
	public partial class PrintSetup {
		public PrintSetup() { }
		public virtual int FitToHeight { get; set; }
		public virtual bool FitToPage { get; set; }
		public virtual int FitToWidth { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelPageOrientation Orientation { get; set; }
		public virtual System.Drawing.Printing.PaperKind PaperKind { get; set; }
		public virtual bool PrintGridLines { get; set; }
		public virtual bool PrintGridLinesSet { get; set; }
		public virtual dynamic Scale { get; set; }
	}
	public partial class PrintSetupBase {
		public PrintSetupBase() { }
		public PrintSetupBase(DevExpress.XtraSpreadsheet.Model.Chartsheet p0) { }
		protected virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions p0) { }
		public virtual void CopyFrom(object p0) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.ChartsheetPrintSetup p0) { }
		public virtual bool IsDefault() { return default; }
		protected virtual void OnIndexChanged() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetPropertyValue(object p0, DevExpress.XtraSpreadsheet.Model.ModelPageOrientation p1) { }
		public virtual void SetPropertyValue(object p0, System.Drawing.Printing.PaperKind p1) { }
		public virtual bool BlackAndWhite { get; set; }
		public virtual bool CenterHorizontally { get; set; }
		public virtual bool CenterVertically { get; set; }
		public virtual int Copies { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual bool Draft { get; set; }
		public virtual dynamic FirstPageNumber { get; set; }
		public virtual dynamic HorizontalDpi { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelPageOrientation Orientation { get; set; }
		public virtual System.Drawing.Printing.PaperKind PaperKind { get; set; }
		public virtual dynamic SetOrientationCore { get; set; }
		public virtual dynamic SetPaperKindCore { get; set; }
		public virtual bool UseFirstPageNumber { get; set; }
		public virtual dynamic UsePrinterDefaults { get; set; }
		public virtual dynamic VerticalDpi { get; set; }
	}
	public partial class PrintSetupInfo {
		public PrintSetupInfo() { }
		public virtual dynamic BlackAndWhite { get; set; }
		public virtual dynamic Copies { get; set; }
		public virtual dynamic Draft { get; set; }
		public virtual dynamic FirstPageNumber { get; set; }
		public virtual dynamic HorizontalDpi { get; set; }
		public virtual System.Drawing.Printing.PaperKind PaperKind { get; set; }
		public virtual dynamic UseFirstPageNumber { get; set; }
		public virtual dynamic UsePrinterDefaults { get; set; }
		public virtual dynamic VerticalDpi { get; set; }
	}
	public partial class ProtectionByPasswordVerifier {
		public ProtectionByPasswordVerifier() { }
		public ProtectionByPasswordVerifier(ushort p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class ProtectionCredentials {
		public ProtectionCredentials() { }
		public virtual void RegisterCryptographicProtection(DevExpress.Office.History.CryptographicProtectionInfo p0) { }
		public virtual void RegisterPasswordVerifier(DevExpress.XtraSpreadsheet.Model.ProtectionByPasswordVerifier p0) { }
		public virtual DevExpress.Office.History.CryptographicProtectionInfo CryptographicProtection { get; set; }
		public virtual bool IsEmpty { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ProtectionByPasswordVerifier PasswordVerifier { get; set; }
	}
	public enum RadarChartStyle {
		Marker,
		Filled,
		Standard,
	}
	public partial class RadarSeries : DevExpress.XtraSpreadsheet.Model.SeriesBase, DevExpress.XtraSpreadsheet.Model.ISeries {
		public RadarSeries() { }
		public RadarSeries(DevExpress.XtraSpreadsheet.Model.IChartView p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Arguments { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataPointCollection DataPoints { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Marker Marker { get; set; }
		public virtual int Order { get; set; }
		public virtual dynamic SeriesType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Values { get; set; }
		public virtual dynamic View { get; set; }
	}
	public partial class RangeBordersFormattingHelper {
		public RangeBordersFormattingHelper() { }
		public static bool HasBorderFormatting(DevExpress.XtraSpreadsheet.Model.ICell p0) { return default; }
		public static bool HasBorderFormatting(DevExpress.XtraSpreadsheet.Model.Row p0) { return default; }
		public static bool HasBorderFormatting(DevExpress.XtraSpreadsheet.Model.Column p0) { return default; }
	}
	public partial class RangeBordersModifier {
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Sheet { get; set; }
		public RangeBordersModifier() { }
		public RangeBordersModifier(int p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.MergedBorderInfo p2) { }
		public virtual void Apply(DevExpress.XtraSpreadsheet.Model.RangeFormatModifierCollection p0) { }
		public virtual void ClearBorder(DevExpress.XtraSpreadsheet.Model.ICell p0, DevExpress.XtraSpreadsheet.Model.BorderInfoBorderAccessor p1) { }
		public virtual void PrepareCellBorderInfo(DevExpress.XtraSpreadsheet.Model.BorderInfo p0, object p1, object p2, object p3, DevExpress.XtraSpreadsheet.Model.RangeFormatModifierCollection p4, object p5, bool p6) { }
		public virtual void PrepareDefaultBorderInfo(DevExpress.XtraSpreadsheet.Model.BorderInfo p0, object p1) { }
		public virtual void SetBordersCore(DevExpress.XtraSpreadsheet.Model.ICell p0, DevExpress.XtraSpreadsheet.Model.BorderInfo p1) { }
		public virtual int Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Range { get; set; }
	}
	public partial class RangeBordersPropertyAccessor<T> {
		public RangeBordersPropertyAccessor() { }
		public RangeBordersPropertyAccessor(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.FormatBasePropertyModifier<DevExpress.Export.Xl.XlBorderLineStyle> CreateModifierCore(DevExpress.Export.Xl.XlBorderLineStyle p0) { return default; }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.FormatBasePropertyModifier<System.Drawing.Color> CreateModifierCore(System.Drawing.Color p0) { return default; }
		protected virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.Column> GetAffectedColumns(int p0, int p1) { return default; }
		protected virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.Row> GetAffectedRows(int p0, int p1) { return default; }
		protected internal virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.ICellBase> GetRangeCellForModifyEnumerator(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		protected internal virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.ICellBase> GetRangeExistingCellForModifyEnumerator(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual void SetValueForColumnInterval(object p0, DevExpress.XtraSpreadsheet.Model.CellIntervalRange p1) { }
		protected virtual void SetValueForSheet(DevExpress.XtraSpreadsheet.Model.BorderPropertyModifier<T> p0, DevExpress.XtraSpreadsheet.Model.CellIntervalRange p1) { }
		public virtual dynamic ModelWorksheet { get; set; }
	}
	public partial class RangeCopyOperation : DevExpress.XtraSpreadsheet.Model.IRangeCopySharedFormulaPart {
		public RangeCopyOperation() { }
		public RangeCopyOperation(DevExpress.XtraSpreadsheet.Model.SourceTargetRangesForCopy p0, object p1) { }
		public RangeCopyOperation(DevExpress.XtraSpreadsheet.Model.SourceTargetRangesForCopy p0, DevExpress.XtraSpreadsheet.Model.ModelPasteSpecialFlags p1) { }
		protected virtual bool CheckPasteSingleCellToMergedRange(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.IModelErrorInfo CheckTargetRangeIntersectMultipleTables(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		protected internal virtual void CopyBorders(DevExpress.XtraSpreadsheet.Model.CellFormatBase p0, DevExpress.XtraSpreadsheet.Model.CellFormatBase p1) { }
		public virtual void CopyColumns(DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo p0) { }
		public virtual void CopyContent(DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo p0) { }
		public virtual void CopyRows(DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo p0) { }
		public virtual void CopySpaklinesCore(object p0, DevExpress.XtraSpreadsheet.Model.SparklineGroup p1, System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ModelSparkline> p2) { }
		protected virtual void CopySparklines(DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Model.SharedFormulaRangeCopyCalculator CreateCopySharedFormulaCalculator(DevExpress.XtraSpreadsheet.Model.ITargetRangeCalculatorOwner p0) { return default; }
		public virtual void Execute() { }
		protected virtual DevExpress.XtraSpreadsheet.Model.CellsForCopyEnumerable GetCellsForCopyEnumerable(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.ICellsStore p2, DevExpress.XtraSpreadsheet.Model.ICellsStore p3) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.VariantValue GetSourceValue(DevExpress.XtraSpreadsheet.Model.ICell p0, bool p1, bool p2) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPositionOffset GetTargetRangeOffset(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		protected virtual bool IsReversedVerticalEnumerator(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { return default; }
		public virtual dynamic PrepareSourceSparklineInfos() { return default; }
		public virtual void Removes() { }
		protected virtual bool ShouldCopyTables() { return default; }
		protected virtual bool ShouldCreateTargetSparkline(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1) { return default; }
		public virtual bool Validate() { return default; }
		public virtual dynamic CutMode { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.WorkbookDataContext DataContext { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IErrorHandler ErrorHandler { get; set; }
		public virtual bool RemoveHyperlinksIntersectedClearedRange { get; set; }
		public virtual bool ShouldCollectAffectedCells { get; set; }
		public virtual bool ShouldCopyColumnWidthClearAll { get; set; }
		public virtual bool ShouldCopyRowHeightClearAll { get; set; }
		public virtual bool ShouldSkipFilteredRows { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange SourceRange { get; set; }
		public virtual bool SuppressPivotTableRemoving { get; set; }
		public virtual bool SuppressSparklineRemoving { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TableColumnNamesClearOperation TableColumnNamesCorrectedOperation { get; set; }
		public virtual dynamic TargetWorksheet { get; set; }
	}
	public partial class RangeFormatModifierBase {
		public RangeFormatModifierBase() { }
		public RangeFormatModifierBase(int p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public virtual void Apply(DevExpress.XtraSpreadsheet.Model.RangeFormatModifierCollection p0) { }
		public virtual dynamic Columns { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase Range { get; set; }
		public virtual dynamic Rows { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.RangeFormatModifierType Type { get; set; }
	}
	public partial class RangeFormatModifiersBuilderBase {
		public RangeFormatModifiersBuilderBase() { }
		public virtual DevExpress.XtraSpreadsheet.Model.RangeFormatModifierCollection Create(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
	}
	public partial class RangeFormatModifierType {
		public RangeFormatModifierType() { }
		public static DevExpress.XtraSpreadsheet.Model.RangeFormatModifierType Range { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.RangeFormatModifierType Sheet { get; set; }
	}
	public partial class RangeFormatsValuePropertyAccessor<T> {
		public RangeFormatsValuePropertyAccessor() { }
		public RangeFormatsValuePropertyAccessor(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.FormatBasePropertyModifier<T> CreateModifier() { return default; }
		protected internal virtual bool GetDefaultPropertyValue() { return default; }
		public virtual dynamic GetValue() { return default; }
		public virtual bool SetValue(DevExpress.XtraSpreadsheet.Model.IGradientStopCollection p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
	}
	public partial class RangeFormulaConditionalFormatting : DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting {
		public RangeFormulaConditionalFormatting() { }
		public RangeFormulaConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRangeCondition p2, DevExpress.XtraSpreadsheet.Model.ParsedExpression p3, DevExpress.XtraSpreadsheet.Model.ParsedExpression p4) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase CellRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRangeCondition Condition { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual string Value { get; set; }
		public virtual string Value2 { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression Value2Expression { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression ValueExpression { get; set; }
	}
	public partial class RangeMergedCellsPropertyAccessor<T> {
		public RangeMergedCellsPropertyAccessor() { }
		public RangeMergedCellsPropertyAccessor(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		protected internal virtual T CalculateValueCore(DevExpress.XtraSpreadsheet.Model.ICell p0, DevExpress.XtraSpreadsheet.Model.CellFormatPropertyModifierBase p1) { return default; }
		protected internal virtual T CalculateValueCore(DevExpress.XtraSpreadsheet.Model.CellFormatBase p0, DevExpress.XtraSpreadsheet.Model.CellFormatPropertyModifierBase p1) { return default; }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.CellFormatPropertyModifierBase CreateModifier(string p0) { return default; }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.CellFormatPropertyModifierBase CreateModifier(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { return default; }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.CellFormatPropertyModifierBase CreateModifier(bool p0) { return default; }
		protected virtual T GetDefaultValue() { return default; }
		protected virtual T GetValueForDifferentValues() { return default; }
	}
	public partial class RangeVariantArray : DevExpress.XtraSpreadsheet.Model.IVariantArray {
		public RangeVariantArray() { }
		public RangeVariantArray(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue this[int p0] { get { return default; } set { } }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue GetValue(int p0, int p1) { return default; }
		public virtual int Count { get; set; }
		public virtual int Height { get; set; }
		public virtual int Width { get; set; }
	}
	public partial class RankFormulaConditionalFormatting : DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting {
		public RankFormulaConditionalFormatting() { }
		public RankFormulaConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRankCondition p2, int p3) { }
		public virtual dynamic Condition { get; set; }
		public virtual dynamic Rank { get; set; }
	}
	public partial class ReadonlyObjectErrorInfo : DevExpress.XtraSpreadsheet.Model.IModelErrorInfo {
		public ReadonlyObjectErrorInfo() { }
		public ReadonlyObjectErrorInfo(DevExpress.XtraSpreadsheet.Model.ModelErrorType p0) { }
		public ReadonlyObjectErrorInfo(object p0) { }
		public virtual dynamic ErrorType { get; set; }
	}
	public partial class RectangleUtils {
		public RectangleUtils() { }
		public static System.Drawing.Rectangle BoundingRectangle(System.Drawing.Rectangle p0, dynamic p1) { return default; }
		public static System.Drawing.Rectangle BoundingRectangle(System.Drawing.Rectangle p0, System.Drawing.Drawing2D.Matrix p1) { return default; }
		public static dynamic CenterPoint(System.Drawing.Rectangle p0) { return default; }
		public static System.Drawing.RectangleF SwapWidthAndHeight(System.Drawing.RectangleF p0) { return default; }
	}
	public partial class ReferencesCache {
		public ReferencesCache() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase Calculate(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
	}
	public partial class ReferenceThingsRPNVisitor {
		public ReferenceThingsRPNVisitor() { }
		public ReferenceThingsRPNVisitor(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ReplaceThingsVisitorResult Process(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingNameX p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingName p0) { }
	}
	public enum RemoveCellMode {
		Default,
		NoShiftOrRangeToPasteCutRange,
		ShiftCellsLeft,
		ShiftCellsUp,
		EntireRow,
	}
	public partial class RemovedDefaultRPNVisitor : DevExpress.XtraSpreadsheet.Model.ReferenceThingsRPNVisitor {
		public RemovedDefaultRPNVisitor() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetChangingRange() { return default; }
		public static DevExpress.XtraSpreadsheet.Model.RemovedDefaultRPNVisitor GetInsertWalker(DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext p0, object p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ProcessCellRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ReplaceThingsVisitorResult ProcessRefCalledOutside(DevExpress.XtraSpreadsheet.Model.ParsedThingRef p0) { return default; }
	}
	public partial class RemoveRangeNotificationContext : DevExpress.XtraSpreadsheet.Model.InsertRemoveRangeNotificationContextBase {
		public RemoveRangeNotificationContext() { }
		public static DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext Create(object p0, bool p1, bool p2, bool p3, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p4) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext Create(DevExpress.XtraSpreadsheet.Model.RemoveCellMode p0, bool p1, bool p2, bool p3, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p4) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.RemovedDefaultRPNVisitor GetVisitor() { return default; }
		public virtual void OnAfterProcessing() { }
		public virtual void Read(DevExpress.Office.History.IHistoryReader p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual void Write(DevExpress.Office.History.IHistoryWriter p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual dynamic DataContext { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange InitialRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.RemoveCellMode Mode { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange Range { get; set; }
		public virtual bool SuppressTableChecks { get; set; }
		public virtual byte TypeCode { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.RemovedDefaultRPNVisitor Visitor { get; set; }
	}
	public partial class ReplacementHFTagInfo {
		public ReplacementHFTagInfo() { }
		public ReplacementHFTagInfo(int p0, string p1, string p2) { }
		public virtual dynamic CurrentTag { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.ReplacementHFTagInfo Empty { get; set; }
		public virtual bool IsEmpty { get; set; }
		public virtual int Position { get; set; }
		public virtual dynamic ReplacementTag { get; set; }
	}
	public partial class ReplaceThingsPRNVisitor {
		public ReplaceThingsPRNVisitor() { }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.ReplaceThingsPRNVisitor(DevExpress.XtraSpreadsheet.Model.CopyOperation.ChartFormulaWalker p0) { return default; }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.ReplaceThingsPRNVisitor(DevExpress.XtraSpreadsheet.Model.CopyOperation.RenameSheetDefinitionFormulaWalker p0) { return default; }
		public virtual dynamic Process(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ReplaceThingsVisitorResult Process(object p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingTable p0) { }
		public virtual bool FormulaChanged { get; set; }
	}
	public partial class ReplaceThingsVisitorResult {
		public ReplaceThingsVisitorResult() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression Expression { get; set; }
		public virtual bool FormulaChanged { get; set; }
		public virtual bool IsValidFormula { get; set; }
	}
	public partial class Row : DevExpress.XtraSpreadsheet.Model.IRowBase, DevExpress.XtraSpreadsheet.Model.IActualBorderInfo, DevExpress.XtraSpreadsheet.Model.ICell, DevExpress.XtraSpreadsheet.IIndexedObjectColumns {
		public Row() { }
		public Row(int p0, DevExpress.XtraSpreadsheet.Model.Worksheet p1) { }
		public Row(object p0, object p1) { }
		public virtual void AddItemsTo(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ICell> p0, DevExpress.XtraSpreadsheet.Model.ISheetPosition p1) { }
		public virtual void ApplyFormat(DevExpress.XtraSpreadsheet.Model.CellFormatBase p0) { }
		public virtual void ApplyFormatIndex(int p0) { }
		public virtual void AssignCellFormatIndex(int p0) { }
		public virtual void AssignHeightIndex(int p0) { }
		public virtual void AssignInfoIndex(int p0) { }
		public virtual void AssignValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void AssignValue(double p0) { }
		public virtual void BeginUpdate() { }
		public virtual void ChangeFormatIndex(int p0, object p1) { }
		public virtual void ChangeIndexCore(object p0, int p1, object p2) { }
		public virtual void ClearContent() { }
		public virtual void EndUpdate() { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ExtractValue() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ExtractValueWithPrecision() { return default; }
		public virtual dynamic GetBatchUpdateChangeActions() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.NumberFormatResult GetFormatResult(DevExpress.XtraSpreadsheet.Model.NumberFormatParameters p0) { return default; }
		public virtual dynamic GetFormatResultCore(DevExpress.XtraSpreadsheet.Model.NumberFormat p0, DevExpress.XtraSpreadsheet.Model.NumberFormatParameters p1) { return default; }
		public virtual dynamic GetFormula() { return default; }
		public virtual dynamic HasCircularReferences() { return default; }
		public virtual bool IsVisible() { return default; }
		public virtual void ReplaceCellCollection(DevExpress.XtraSpreadsheet.Model.CopyOperation.CompositeCellCollection p0) { }
		public virtual void ReplaceCellCollection(DevExpress.XtraSpreadsheet.Model.ShiftableCellCollection p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ICellCollection ReplaceCellCollection(DevExpress.XtraSpreadsheet.Model.CopyOperation.CellCollectionProxyThatStoreRemovedItems p0) { return default; }
		public virtual void ReplaceCellCollection(DevExpress.XtraSpreadsheet.Model.ICellCollection p0) { }
		public virtual void ReplaceFormulaByValue(string p0) { }
		public virtual void ReplaceFormulaByValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void ReplaceValueByValueCore(string p0) { }
		public virtual void ReplaceValueByValueCore(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual void SetCellFormatIndex(short p0) { }
		public virtual void SetFormattedValueClearExistingFormatting(DevExpress.XtraSpreadsheet.Model.FormattedVariantValue p0, bool p1) { }
		public virtual void SetFormula(DevExpress.XtraSpreadsheet.Model.Formula p0) { }
		public virtual void SetFormulaBody(string p0) { }
		public virtual void SetTextSmart(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ToRange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual void TransactedSetFormula(DevExpress.XtraSpreadsheet.Model.ArrayFormula p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual dynamic ActualAlignment { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IActualApplyInfo ActualApplyInfo { get; set; }
		public virtual System.Drawing.Color ActualBackgroundColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IActualBorderInfo ActualBorder { get; set; }
		public virtual dynamic ActualFill { get; set; }
		public virtual dynamic ActualFont { get; set; }
		public virtual dynamic ActualFormat { get; set; }
		public virtual string ActualFormatString { get; set; }
		public virtual dynamic ActualProtection { get; set; }
		public virtual dynamic Alignment { get; set; }
		public virtual bool ApplyAlignment { get; set; }
		public virtual bool ApplyBorder { get; set; }
		public virtual bool ApplyFill { get; set; }
		public virtual bool ApplyFont { get; set; }
		public virtual bool ApplyNumberFormat { get; set; }
		public virtual bool ApplyProtection { get; set; }
		public virtual bool ApplyStyle { get; set; }
		public virtual dynamic Border { get; set; }
		public virtual System.Drawing.Color BottomColor { get; set; }
		public virtual int BottomColorIndex { get; set; }
		public virtual dynamic BottomLineStyle { get; set; }
		public static dynamic CellFormatIndexAccessor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ICellCollection Cells { get; set; }
		public virtual dynamic ColumnIndex { get; set; }
		public virtual dynamic ConditionalFormatAccumulator { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.WorkbookDataContext Context { get; set; }
		public virtual System.Drawing.Color DiagonalColor { get; set; }
		public virtual dynamic DiagonalDownLineStyle { get; set; }
		public virtual dynamic DiagonalUpLineStyle { get; set; }
		public virtual string DisplayText { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic FillChanger { get; set; }
		public virtual int FirstColumnIndex { get; set; }
		public virtual dynamic Font { get; set; }
		public virtual short FormatIndex { get; set; }
		public virtual dynamic FormatInfo { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.FormulaBase Formula { get; set; }
		public virtual string FormulaBody { get; set; }
		public virtual dynamic FormulaInfo { get; set; }
		public virtual bool HasContent { get; set; }
		public virtual bool HasError { get; set; }
		public virtual bool HasFormula { get; set; }
		public virtual bool HasNoValue { get; set; }
		public virtual bool HasVisibleFill { get; set; }
		public virtual dynamic HeightIndex { get; set; }
		public virtual int Index { get; set; }
		public virtual dynamic InfoIndex { get; set; }
		public virtual bool IsDateTime { get; set; }
		public virtual dynamic Key { get; set; }
		public virtual System.Drawing.Color LeftColor { get; set; }
		public virtual int LeftColorIndex { get; set; }
		public virtual dynamic LeftLineStyle { get; set; }
		public virtual int NumberFormatIndex { get; set; }
		public virtual uint PackedFormat { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition Position { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual System.Drawing.Color RightColor { get; set; }
		public virtual int RightColorIndex { get; set; }
		public virtual dynamic RightLineStyle { get; set; }
		public virtual int RowIndex { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual int SheetId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellStyleBase Style { get; set; }
		public virtual string Text { get; set; }
		public virtual System.Drawing.Color TopColor { get; set; }
		public virtual int TopColorIndex { get; set; }
		public virtual dynamic TopLineStyle { get; set; }
		public virtual dynamic Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public partial class RowsChangedEventArgs {
		public RowsChangedEventArgs() { }
		public RowsChangedEventArgs(string p0, int p1, int p2) { }
	}
	public partial class RowsChangingEventArgs {
		public RowsChangingEventArgs() { }
		public RowsChangingEventArgs(object p0, int p1, int p2) { }
		public virtual bool Cancel { get; set; }
	}
	public partial class RowsForCopyEnumerable {
		public RowsForCopyEnumerable() { }
		public RowsForCopyEnumerable(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, bool p2) { }
		public RowsForCopyEnumerable(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, bool p2, bool p3) { }
		protected virtual bool ValidateTargetObject() { return default; }
		public virtual dynamic TargetFar { get; set; }
		public virtual dynamic TargetNear { get; set; }
		public virtual dynamic TargetObjectIndexCurrent { get; set; }
	}
	public partial class RunFontInfo {
		public RunFontInfo() { }
		public virtual DevExpress.XtraSpreadsheet.Model.RunFontInfo Clone() { return default; }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.IActualRunFontInfo p0) { }
		public static DevExpress.XtraSpreadsheet.Model.RunFontInfo CreateDefault() { return default; }
		public virtual DevExpress.Office.Model.ColorModelInfo GetColorModelInfo(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { return default; }
		public static int GetFontInfoIndex(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, string p1, double p2, bool p3, bool p4, DevExpress.Export.Xl.XlScriptType p5, bool p6, DevExpress.Export.Xl.XlUnderlineType p7, int p8) { return default; }
		public virtual dynamic Bold { get; set; }
		public virtual int Charset { get; set; }
		public virtual dynamic ColorIndex { get; set; }
		public virtual bool Condense { get; set; }
		public virtual bool Extend { get; set; }
		public virtual int FontFamily { get; set; }
		public virtual dynamic Italic { get; set; }
		public virtual dynamic Name { get; set; }
		public virtual bool Outline { get; set; }
		public virtual dynamic SchemeStyle { get; set; }
		public virtual dynamic Script { get; set; }
		public virtual bool Shadow { get; set; }
		public virtual dynamic Size { get; set; }
		public virtual dynamic StrikeThrough { get; set; }
		public virtual int TextRotation { get; set; }
		public virtual dynamic Underline { get; set; }
	}
	public enum ScatterChartStyle {
		Smooth,
		SmoothMarker,
		Marker,
		LineMarker,
		Line,
	}
	public partial class ScatterSeries : DevExpress.XtraSpreadsheet.Model.SeriesBase, DevExpress.XtraSpreadsheet.Model.ISeries {
		public ScatterSeries() { }
		public ScatterSeries(DevExpress.XtraSpreadsheet.Model.IChartView p0) { }
		public virtual void SetSmoothCore(bool p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Arguments { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataLabels DataLabels { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataPointCollection DataPoints { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ErrorBarsCollection ErrorBars { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Marker Marker { get; set; }
		public virtual int Order { get; set; }
		public virtual dynamic SeriesType { get; set; }
		public virtual dynamic Smooth { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.TrendlineCollection Trendlines { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Values { get; set; }
		public virtual dynamic View { get; set; }
	}
	public partial class SchemeColorValues {
		public SchemeColorValues() { }
		public static dynamic Accent1 { get; set; }
		public static dynamic Accent2 { get; set; }
		public static dynamic Accent3 { get; set; }
		public static dynamic Accent4 { get; set; }
		public static dynamic Accent5 { get; set; }
		public static dynamic Accent6 { get; set; }
		public static dynamic Dark1 { get; set; }
		public static dynamic Light1 { get; set; }
		public static dynamic Text1 { get; set; }
	}
	public partial class SelectedRangeTypeForBorderPreview {
		public SelectedRangeTypeForBorderPreview() { }
		public static DevExpress.XtraSpreadsheet.Model.SelectedRangeTypeForBorderPreview Cell { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.SelectedRangeTypeForBorderPreview Column { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.SelectedRangeTypeForBorderPreview Row { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.SelectedRangeTypeForBorderPreview Table { get; set; }
	}
	public enum SelectionType {
		Single,
		None,
	}
	public enum SequenceType {
		Text,
		DateTime,
		Numeric,
	}
	public partial class SeriesAxis : DevExpress.XtraSpreadsheet.Model.AxisBase {
		public SeriesAxis() { }
		public SeriesAxis(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual void SetTickLabelSkipCore(int p0) { }
		public virtual void SetTickMarkSkipCore(int p0) { }
		public virtual dynamic TickLabelSkip { get; set; }
		public virtual dynamic TickMarkSkip { get; set; }
	}
	public partial class SeriesBase : DevExpress.XtraSpreadsheet.Export.SeriesWithDataLabelsAndPoints, DevExpress.XtraSpreadsheet.Model.ISeries {
		public SeriesBase() { }
		public SeriesBase(DevExpress.XtraSpreadsheet.Model.IChartView p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISeries CloneTo(DevExpress.XtraSpreadsheet.Model.IChartView p0) { return default; }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.SurfaceSeries p0) { }
		public virtual bool IsCompatible(DevExpress.XtraSpreadsheet.Model.IChartView p0) { return default; }
		public virtual void SetArgumentsCore(DevExpress.XtraSpreadsheet.Model.IDataReference p0) { }
		public virtual void SetIndexCore(int p0) { }
		public virtual void SetOrderCore(int p0) { }
		public virtual void SetTextCore(DevExpress.XtraSpreadsheet.Model.IChartText p0) { }
		public virtual void SetValuesCore(DevExpress.XtraSpreadsheet.Model.IDataReference p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ISeriesVisitor p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Arguments { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartType ChartType { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual int Order { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChart Parent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartSeriesType SeriesType { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IChartText Text { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDataReference Values { get; set; }
		public virtual dynamic View { get; set; }
	}
	public partial class SeriesFormulaDataWalker {
		public SeriesFormulaDataWalker() { }
		public SeriesFormulaDataWalker(System.Action<DevExpress.XtraSpreadsheet.Model.IDataReference> p0, System.Action<DevExpress.XtraSpreadsheet.Model.IChartText> p1) { }
		public virtual void Walk(DevExpress.XtraSpreadsheet.Model.Chart p0) { }
	}
	public partial class SetEncryptionPasswordCommand {
		public SetEncryptionPasswordCommand() { }
		public SetEncryptionPasswordCommand(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, string p1) { }
		public virtual void Execute() { }
	}
	public partial class SetGroupRangeCommand {
		public SetGroupRangeCommand() { }
		public SetGroupRangeCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual bool GroupHasRange(DevExpress.XtraSpreadsheet.Model.GroupInfo p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual dynamic GroupIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual bool NeedDetailRange { get; set; }
		protected virtual string RangeName { get; set; }
		protected virtual bool UseHeaderCommand { get; set; }
	}
	public partial class ShapeFillRenderVisitor {
		public ShapeFillRenderVisitor() { }
		public ShapeFillRenderVisitor(DevExpress.Office.Drawing.ShapePreset p0, System.Drawing.Color p1, object p2, System.Collections.Generic.List<System.Drawing.Drawing2D.GraphicsPath> p3, System.Drawing.Drawing2D.Matrix p4) { }
		public virtual dynamic HasPermanentFill { get; set; }
		public virtual dynamic Result { get; set; }
		public virtual float ScaleFactor { get; set; }
	}
	public partial class ShapeLayoutInfo : DevExpress.XtraSpreadsheet.Layout.IShapeLayoutInfo, System.IDisposable {
		public ShapeLayoutInfo() { }
		public virtual void Dispose() { }
		public virtual System.Drawing.Rectangle GetBounds() { return default; }
		public static DevExpress.XtraSpreadsheet.Model.ShapeLayoutInfo GetShapeLayoutInfo(bool p0, bool p1) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.ShapeLayoutInfo GetShapeLayoutInfo(DevExpress.Office.Drawing.ShapeProperties p0, bool p1) { return default; }
		public virtual bool HitTest(System.Drawing.Point p0) { return default; }
		public virtual bool SelectionHitTest(System.Drawing.Point p0) { return default; }
		public virtual void SetSelectionMargin(int p0) { }
		public virtual void SetupHitTestPen(float p0) { }
		public virtual System.Drawing.Rectangle InitialBounds { get; set; }
		public virtual dynamic Paths { get; set; }
		public virtual dynamic PenInfo { get; set; }
		public virtual float ScaleFactor { get; set; }
		public virtual dynamic ShapeTransform { get; set; }
	}
	public partial class ShapeLocks : DevExpress.Office.Drawing.IDrawingLocks {
		public ShapeLocks() { }
		public ShapeLocks(object p0) { }
		public virtual bool NoChangeArrowheads { get; set; }
		public virtual bool NoChangeShapeType { get; set; }
		public virtual bool NoTextEdit { get; set; }
	}
	public partial class ShapeRenderHelper {
		public ShapeRenderHelper() { }
		public static void ApplyEffects(DevExpress.Office.Drawing.ShapeProperties p0, DevExpress.XtraSpreadsheet.Model.ShapeStyle p1, DevExpress.XtraSpreadsheet.Model.ShapeLayoutInfo p2) { }
		public static void ApplyEffects(DevExpress.Office.Drawing.ShapeProperties p0, object p1, DevExpress.XtraSpreadsheet.Model.ShapeLayoutInfo p2) { }
		public static System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Drawing.PathInfo> CalculateConnectionShapePathsInfo(DevExpress.XtraSpreadsheet.Model.ModelShapeCustomGeometry p0, System.Collections.Generic.List<System.Drawing.Drawing2D.GraphicsPath> p1, object p2) { return default; }
		public static System.Collections.Generic.List<System.Drawing.Drawing2D.GraphicsPath> CalculateGraphicsPaths(DevExpress.XtraSpreadsheet.Model.ModelShapeCustomGeometry p0, System.Drawing.Rectangle p1, float p2) { return default; }
		public static dynamic CalculatePathsInfo(DevExpress.XtraSpreadsheet.Model.ModelShapeCustomGeometry p0, System.Collections.Generic.List<System.Drawing.Drawing2D.GraphicsPath> p1, System.Drawing.Brush p2, object p3) { return default; }
		public static dynamic CalculatePathsInfo(DevExpress.XtraSpreadsheet.Model.ModelShapeCustomGeometry p0, System.Collections.Generic.List<System.Drawing.Drawing2D.GraphicsPath> p1, object p2, object p3) { return default; }
		public static System.Drawing.RectangleF CalculateTextRect(object p0, System.Drawing.Rectangle p1, DevExpress.XtraSpreadsheet.Model.DocumentModel p2, object p3, object p4) { return default; }
		public static System.Drawing.RectangleF CorrectTextRectangleForUprightText(System.Drawing.RectangleF p0, float p1) { return default; }
		public static dynamic CreateMetafilePathInfo(DevExpress.Office.Drawing.DrawingBlipFill p0, DevExpress.XtraSpreadsheet.Model.ModelShapeCustomGeometry p1, System.Collections.Generic.List<System.Drawing.Drawing2D.GraphicsPath> p2, object p3) { return default; }
		public static dynamic CreateShapeTransform(DevExpress.Office.Drawing.ShapeProperties p0, System.Drawing.Rectangle p1, System.Drawing.Drawing2D.Matrix p2) { return default; }
		public static System.Drawing.Drawing2D.Matrix CreateShapeTransform(DevExpress.Office.Drawing.Transform2D p0, System.Drawing.Rectangle p1, object p2) { return default; }
		public static dynamic CreateShapeTransform(DevExpress.Office.Drawing.Transform2D p0, System.Drawing.Rectangle p1, System.Drawing.Drawing2D.Matrix p2) { return default; }
		public static System.Drawing.Drawing2D.Matrix CreateSpecificTextTransform(System.Drawing.Drawing2D.Matrix p0, System.Drawing.Rectangle p1, float p2, bool p3, bool p4, bool p5) { return default; }
		public static System.Drawing.Drawing2D.Matrix CreateSpecificTextTransform(System.Drawing.Drawing2D.Matrix p0, System.Drawing.Rectangle p1, object p2, bool p3, bool p4, bool p5) { return default; }
		public static void Draw(DevExpress.XtraSpreadsheet.Model.ShapeLayoutInfo p0, System.Drawing.Graphics p1) { }
		public static void FillShapeLayoutInfo(DevExpress.XtraSpreadsheet.Model.ShapeLayoutInfo p0, DevExpress.Office.Drawing.ShapeProperties p1, DevExpress.XtraSpreadsheet.Model.ShapeStyle p2, DevExpress.Office.Drawing.Transform2D p3, DevExpress.XtraSpreadsheet.Model.ModelShapeCustomGeometry p4, System.Drawing.Rectangle p5, System.Drawing.Drawing2D.Matrix p6, DevExpress.XtraSpreadsheet.Model.TextRectanglePathInfo p7, bool p8) { }
		public static void FillShapeLayoutInfoWithoutEffects(DevExpress.XtraSpreadsheet.Model.ShapeLayoutInfo p0, DevExpress.Office.Drawing.ShapeProperties p1, DevExpress.XtraSpreadsheet.Model.ShapeStyle p2, DevExpress.Office.Drawing.Transform2D p3, DevExpress.XtraSpreadsheet.Model.ModelShapeCustomGeometry p4, System.Drawing.Rectangle p5, System.Drawing.Drawing2D.Matrix p6, DevExpress.XtraSpreadsheet.Model.TextRectanglePathInfo p7, bool p8) { }
		public static DevExpress.XtraSpreadsheet.Model.BrushInfo GetBrush(DevExpress.Office.Drawing.ShapeProperties p0, DevExpress.XtraSpreadsheet.Model.ShapeStyle p1, System.Collections.Generic.List<System.Drawing.Drawing2D.GraphicsPath> p2, System.Drawing.Drawing2D.Matrix p3, float p4) { return default; }
		public static dynamic GetPenInfo(DevExpress.Office.Drawing.ShapeProperties p0, DevExpress.XtraSpreadsheet.Model.ShapeStyle p1, System.Collections.Generic.List<System.Drawing.Drawing2D.GraphicsPath> p2) { return default; }
		public static bool RenderAsMetafile(DevExpress.Office.Drawing.ShapeProperties p0) { return default; }
		public static bool RenderAsMetafile(object p0) { return default; }
		public static bool RenderAsMetafile(DevExpress.Office.Drawing.DrawingBlipFill p0) { return default; }
	}
	public partial class ShapeStyle {
		public ShapeStyle() { }
		public ShapeStyle(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void BeginUpdate() { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.ShapeStyle p0) { }
		public virtual void EndUpdate() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual DevExpress.Office.DrawingColor EffectColor { get; set; }
		public virtual int EffectReferenceIdx { get; set; }
		public virtual DevExpress.Office.DrawingColor FillColor { get; set; }
		public virtual int FillReferenceIdx { get; set; }
		public virtual DevExpress.Office.DrawingColor FontColor { get; set; }
		public virtual dynamic FontReferenceIdx { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.Office.DrawingColor LineColor { get; set; }
		public virtual int LineReferenceIdx { get; set; }
	}
	public partial class SharedFormula : DevExpress.XtraSpreadsheet.Model.IChainPrecedent {
		public SharedFormula() { }
		public SharedFormula(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public virtual void AddItemsTo(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ICell> p0, DevExpress.XtraSpreadsheet.Model.ISheetPosition p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ToRange(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export.ModelExporter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression Expression { get; set; }
		public virtual dynamic Range { get; set; }
	}
	public partial class SharedFormulaRangeCopyCalculator {
		public SharedFormulaRangeCopyCalculator() { }
		public SharedFormulaRangeCopyCalculator(DevExpress.XtraSpreadsheet.Model.ITargetRangeCalculatorOwner p0, DevExpress.XtraSpreadsheet.Model.IRangeCopySharedFormulaPart p1) { }
		public virtual void Execute(DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo p0, DevExpress.XtraSpreadsheet.Model.SharedFormula p1, int p2, DevExpress.XtraSpreadsheet.Model.CellRange p3) { }
		protected virtual bool ShouldCreateNewSharedFormula(DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { return default; }
		public virtual dynamic Owner { get; set; }
		public virtual dynamic RangeCopy { get; set; }
	}
	public partial class SharedFormulaRef {
		public SharedFormulaRef() { }
		public SharedFormulaRef(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
		public static implicit operator DevExpress.XtraSpreadsheet.Model.FormulaBase(DevExpress.XtraSpreadsheet.Model.SharedFormulaRef p0) { return default; }
	}
	public partial class SharedItemComparer<T> : System.Collections.Generic.IComparer<DevExpress.XtraSpreadsheet.Model.SlicerCacheItem> {
		public SharedItemComparer() { }
		public SharedItemComparer(bool p0, DevExpress.Office.SimpleCollection<DevExpress.XtraSpreadsheet.Model.IPivotCacheRecordValue> p1) { }
		public virtual int Compare(DevExpress.XtraSpreadsheet.Model.SlicerCacheItem p0, DevExpress.XtraSpreadsheet.Model.SlicerCacheItem p1) { return default; }
	}
	public partial class SharedStringIndex {
		public SharedStringIndex() { }
		public SharedStringIndex(object p0) { }
		public SharedStringIndex(int p0) { }
		public virtual dynamic ToInt() { return default; }
	}
	public partial class SharedStringTable {
		public SharedStringTable() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ISharedStringItem this[dynamic p0] { get { return default; } set { } }
		public virtual DevExpress.XtraSpreadsheet.Model.ISharedStringItem this[int p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PlainTextStringItem p0) { }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.FormattedStringItem p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.SharedStringIndex RegisterString(string p0) { return default; }
		public virtual int Count { get; set; }
	}
	public partial class Sheet {
		public Sheet() { }
		public static dynamic Rows { get; set; }
	}
	public partial class SheetAutoFilter : DevExpress.XtraSpreadsheet.Model.AutoFilterBase {

		public virtual void Disable() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetShrinkedRange() { return default; }
		public virtual void SetAllowExpandCore(bool p0) { }
		public virtual bool AllowExpand { get; set; }



	}
	public partial class SheetDefinition {
		public SheetDefinition() { }
		public virtual DevExpress.XtraSpreadsheet.Model.SheetDefinition Clone() { return default; }
		public virtual dynamic GetSheetStart(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { return default; }
		public virtual int ExternalReferenceIndex { get; set; }
		public virtual bool Is3DReference { get; set; }
		public virtual bool IsExternalReference { get; set; }
		public virtual string SheetNameEnd { get; set; }
		public virtual dynamic SheetNameStart { get; set; }
		public virtual bool ValidReference { get; set; }
	}
	public partial class SheetDefToOuterAreasReplaceMode {
		public SheetDefToOuterAreasReplaceMode() { }
	}
	public partial class SheetEventArgsBase {
		public SheetEventArgsBase() { }
		public SheetEventArgsBase(string p0) { }
	}
	public partial class SheetPropertiesBase {
		public SheetPropertiesBase() { }
		public SheetPropertiesBase(DevExpress.XtraSpreadsheet.Model.Chartsheet p0) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.ChartsheetProperties p0) { }
		public virtual dynamic GetTabColor() { return default; }
		public virtual void SetPrintSetup(DevExpress.XtraSpreadsheet.Model.ChartsheetPrintSetup p0) { }
		public virtual void SetProtectionOptions(DevExpress.XtraSpreadsheet.Model.ChartsheetProtectionOptions p0) { }
		public virtual string CodeName { get; set; }
		public virtual dynamic FormatProperties { get; set; }
		public virtual dynamic HeaderFooter { get; set; }
		public virtual dynamic Margins { get; set; }
		public virtual dynamic PrinterSettings { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PrintSetupBase PrintSetup { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual int TabColorIndex { get; set; }
	}
	public partial class SheetProtectionOptionsBase : DevExpress.XtraSpreadsheet.Model.WorksheetProtectionOptions {
		public SheetProtectionOptionsBase() { }
		public SheetProtectionOptionsBase(DevExpress.XtraSpreadsheet.Model.Chartsheet p0) { }
		public virtual void BeginUpdate() { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.ChartsheetProtectionOptions p0) { }
		public virtual void EndUpdate() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetPropertyValue(System.Func<DevExpress.XtraSpreadsheet.Model.WorksheetProtectionInfo, bool, DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions> p0, bool p1) { }
		protected internal virtual void UnprotectCore() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ProtectionCredentials Credentials { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool ObjectsLocked { get; set; }
		public virtual dynamic SheetLocked { get; set; }
	}
	public partial class SheetRemovedFormulaWalker {
		public SheetRemovedFormulaWalker() { }
	}
	public enum SheetType {
		ChartSheet,
		Worksheet,
		RegularWorksheet,
		External,
	}
	public partial class SheetViewSelection : DevExpress.XtraSpreadsheet.Model.SheetViewSelectionBase {
		public virtual void SetSelection(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public virtual void Read(System.IO.BinaryReader p0) { }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual void Read(DevExpress.Office.History.IHistoryReader p0) { }
		public virtual void Write(DevExpress.Office.History.IHistoryWriter p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase AsRange() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetActualCellRange(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual void SetSelection(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public SheetViewSelection() : base(null) { }
		public override DevExpress.XtraSpreadsheet.Model.Chart SelectedChart { get { return default; } }
		public virtual void AddSelectedDrawingIndex(object p0) { }
		public virtual void ClearDrawingSelection() { }
		public virtual bool ContainsPivotTableInActiveRange() { return default; }
		public virtual void RaiseSelectionChanged() { }
		public virtual void ResetDrawingContainer() { }
		public virtual void RestoreDrawingContainer() { }
		public virtual void SetSelectedDrawingIndex(int p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable TryGetActivePivotTable() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Commands.PivotZone TryGetActivePivotZone() { return default; }
		public virtual dynamic TryGetActiveTable() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition ActiveCell { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange ActiveRange { get; set; }
		public virtual dynamic CurrentContainer { get; set; }
		public virtual bool IsChartSelected { get; set; }
		public virtual bool IsCommentSelected { get; set; }
		public virtual bool IsDefaultContainer { get; set; }
		public virtual bool IsDrawingMultiSelection { get; set; }
		public virtual bool IsDrawingSelected { get; set; }
		public virtual dynamic SelectedDrawingIndexes { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRange> SelectedRanges { get; set; }
	}
	public enum SheetVisibleState {
		Visible,
		Hidden,
	}
	public partial class ShiftableCollectionCombinedEnumerator<T> : System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICell> {
		public ShiftableCollectionCombinedEnumerator() { }
		public ShiftableCollectionCombinedEnumerator(System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICell> p0, System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICell> p1) { }
		public virtual void Dispose() { }
		public virtual bool MoveNext() { return default; }
		public virtual void Reset() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ICell Current { get; set; }
		object System.Collections.IEnumerator.Current { get { return Current; } }
	}
	public partial class ShiftableRowCollection : DevExpress.XtraSpreadsheet.Model.IRowCollection {
		public virtual bool Contains(DevExpress.XtraSpreadsheet.Model.Row p0) { return default; }
		public virtual bool Contains(int p0) { return default; }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
		System.Collections.IEnumerable DevExpress.XtraSpreadsheet.Model.IRowCollectionBase.GetExistingRows(int p0, int p1, bool p2) { return GetExistingRows(p0, p1, p2); }
		System.Collections.IEnumerator DevExpress.XtraSpreadsheet.Model.IRowCollectionBase.GetExistingRowsEnumerator(int p0, int p1) { return GetExistingRowsEnumerator(p0, p1); }
		System.Collections.IEnumerator DevExpress.XtraSpreadsheet.Model.IRowCollectionBase.GetExistingRowsEnumerator(int p0, int p1, bool p2) { return GetExistingRowsEnumerator(p0, p1, p2); }
		System.Collections.IEnumerable DevExpress.XtraSpreadsheet.Model.IRowCollectionBase.GetExistingVisibleRows(int p0, int p1, bool p2) { return GetExistingVisibleRows(p0, p1, p2); }
		DevExpress.XtraSpreadsheet.Model.IRowBase DevExpress.XtraSpreadsheet.Model.IRowCollectionBase.TryGetRow(int p0) { return TryGetRow(p0); }
		public ShiftableRowCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.Row this[int p0] { get { return default; } set { } }
		public virtual void CheckForEmptyRows(int p0, int p1) { }
		public virtual void Clear() { }
		public virtual void CreateAndAddSetItemHistoryItem(int p0, DevExpress.XtraSpreadsheet.Model.Row p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.Row CreateItem(int p0) { return default; }
		public virtual void ForEach(System.Action<DevExpress.XtraSpreadsheet.Model.Row> p0) { }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.Row> GetAllRows(int p0, int p1) { return default; }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.Row> GetAllRowsWithFake(int p0, int p1, bool p2) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetAllVisibleRowsEnumerator(int p0, int p1, bool p2) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetEnumerator() { return default; }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.Row> GetExistingRows() { return default; }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.Row> GetExistingRows(int p0, int p1, bool p2) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetExistingRowsEnumerator(int p0, int p1) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetExistingRowsEnumerator(int p0, int p1, bool p2) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetExistingRowsEnumerator(int p0, int p1, bool p2, System.Predicate<DevExpress.XtraSpreadsheet.Model.Row> p3) { return default; }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.Row> GetExistingVisibleRows(int p0, int p1, bool p2) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetExistingVisibleRowsEnumerator(int p0, int p1, bool p2, System.Predicate<DevExpress.XtraSpreadsheet.Model.Row> p3) { return default; }
		public virtual System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.Row> GetExistingVisibleRowsEnumerator(int p0, int p1, bool p2) { return default; }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.Row> GetOrCreateAllRows(int p0, int p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.Row GetRow(int p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.Row GetRowForReading(int p0) { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.Row> GetRowsForReading(int p0, int p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.Row GetRowWithoutHistory(int p0) { return default; }
		public virtual void InsertRowsShiftDown(int p0, int p1) { }
		public virtual void Remove(int p0) { }
		public virtual void RemoveRange(int p0, int p1) { }
		public virtual void SetItemFromHistory(object p0, DevExpress.XtraSpreadsheet.Model.Row p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.Row TryGetRow(int p0) { return default; }
		public virtual int Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Row First { get; set; }
		public virtual bool IsEmpty { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Row Last { get; set; }
		public virtual int LastRowIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IRowsVisibility RowsVisibility { get; set; }
	}
	public partial class ShiftCellsNotificationMode {
		public ShiftCellsNotificationMode() { }
	}
	public partial class Slicer {
		public Slicer() { }
		public Slicer(string p0, DevExpress.XtraSpreadsheet.Model.SlicerCache p1) { }
		public virtual dynamic Cache { get; set; }
		public virtual dynamic Caption { get; set; }
		public virtual dynamic ColumnCount { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SlicerFloatingObject FloatingObject { get; set; }
		public virtual dynamic Locked { get; set; }
		public virtual dynamic Name { get; set; }
		public virtual dynamic OlapLevel { get; set; }
		public virtual dynamic RowHeight { get; set; }
		public virtual dynamic ShowCaption { get; set; }
		public virtual dynamic StartItem { get; set; }
		public virtual dynamic StyleName { get; set; }
	}
	public enum SlicerCacheCrossFilter {
		ShowItemsWithDataAtTop,
		ShowItemsWithNoData,
		None,
	}
	public enum SlicerCacheSortOrder {
		Ascending,
	}
	public partial class SlicerNotifications {
		public SlicerNotifications() { }
		public static bool CanChangePivotCache(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { return default; }
		public static void OnPivotCacheChanged(DevExpress.XtraSpreadsheet.Model.PivotCache p0, DevExpress.XtraSpreadsheet.Model.PivotCache p1) { }
		public static void OnPivotCacheRefreshed(DevExpress.XtraSpreadsheet.Model.PivotTable p0, DevExpress.XtraSpreadsheet.Model.PivotTableCacheRefreshInfo p1) { }
		public static void OnTableRemoved(DevExpress.XtraSpreadsheet.Model.Table p0) { }
	}
	public partial class SlicerStyle {
		public SlicerStyle() { }
		public SlicerStyle(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.Import.SlicerStyleElementCollection Elements { get; set; }
		public virtual string Name { get; set; }
	}
	public partial class SlicerStyleCollection {
		public SlicerStyleCollection() { }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.SlicerStyle p0) { }
		public virtual void Clear() { }
		public virtual void ForEach(System.Action<DevExpress.XtraSpreadsheet.Model.SlicerStyle> p0) { }
		public virtual dynamic Count { get; set; }
		public virtual dynamic DefaultSlicerStyleName { get; set; }
	}
	public partial class SlicerStyleElement {
		public SlicerStyleElement() { }
		public virtual dynamic DifferentialFormatIndex { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public enum SortBy {
		Value,
	}
	public partial class SortCondition {
		public SortCondition() { }
		public SortCondition(object p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public SortCondition(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual bool Descending { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange SortReference { get; set; }
	}
	public partial class SortConditionInfo {
		public SortConditionInfo() { }
		public virtual string CustomList { get; set; }
		public virtual bool Descending { get; set; }
		public virtual int IconId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IconSetType IconSet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SortBy SortBy { get; set; }
	}
	public partial class SortState {
		public SortState() { }
		public SortState(object p0) { }
		public virtual void Apply(object p0) { }
		public virtual void Clear() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetSortRangeCore(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Sheet { get; set; }
		public virtual dynamic SortConditions { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange SortRange { get; set; }
	}
	public partial class SourceHyperlinkProcessorForRangeCopyOperation {
		public SourceHyperlinkProcessorForRangeCopyOperation() { }
		public SourceHyperlinkProcessorForRangeCopyOperation(DevExpress.XtraSpreadsheet.Model.ITargetRangeCalculatorOwner p0, DevExpress.XtraSpreadsheet.Model.IRangeCopyHyperlinkPart p1) { }
		public virtual void Execute(DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo p0, DevExpress.XtraSpreadsheet.Model.ModelHyperlink p1) { }
		public virtual dynamic Owner { get; set; }
		public virtual dynamic RangeCopy { get; set; }
	}
	public enum SourceRangeIntersectsTargetRangeType {
		SourceRangeIsTheFirst,
		WithOffet_Case2OrEquals,
		Simple,
	}
	public partial class SourceTargetRangeForCopyCalculator {
		public SourceTargetRangeForCopyCalculator() { }
		public SourceTargetRangeForCopyCalculator(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		protected virtual void Calculate(DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo p0) { }
		public virtual int GetGrowthSize(DevExpress.XtraSpreadsheet.Model.GrowthDirectionOfConjugatedRanges p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo> Process(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange SourceRange { get; set; }
		public virtual int SourceRangeHeight { get; set; }
		public virtual int SourceRangeWidth { get; set; }
	}
	public partial class SourceTargetRangesForCopy {
		public SourceTargetRangesForCopy() { }
		public SourceTargetRangesForCopy(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.Worksheet p1) { }
		public SourceTargetRangesForCopy(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public SourceTargetRangesForCopy(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1) { }
		protected virtual DevExpress.XtraSpreadsheet.Model.SourceTargetRangeForCopyCalculator GetCalculator(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CopyOperation.RangeCopyInfo First { get; set; }
	}
	public partial class SparklineGroup {
		public virtual void OnRangeInserting(object p0, object p1) { }
		public SparklineGroup() { }
		public SparklineGroup(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public virtual bool OnRangeRemoving(object p0, object p1) { return default; }
		public virtual void SetExpressionCore(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual dynamic ColorIndexes { get; set; }
		public virtual dynamic ColorOf { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase DateRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression Expression { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic LineWeightInPoints { get; set; }
		public virtual dynamic MaxAxisScaleType { get; set; }
		public virtual double MaxAxisValue { get; set; }
		public virtual double MaxValue { get; set; }
		public virtual dynamic MinAxisScaleType { get; set; }
		public virtual double MinAxisValue { get; set; }
		public virtual double MinValue { get; set; }
		public virtual bool RightToLeft { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Sheet { get; set; }
		public virtual dynamic ShowFirst { get; set; }
		public virtual dynamic ShowHighest { get; set; }
		public virtual dynamic ShowLast { get; set; }
		public virtual dynamic ShowLowest { get; set; }
		public virtual dynamic ShowMarkers { get; set; }
		public virtual dynamic ShowNegative { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SparklineCollection Sparklines { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Internal.SparklineGroupType Type { get; set; }
		public virtual bool UseDateAxis { get; set; }
	}
	public partial class SparklineGroupInfo {
		public SparklineGroupInfo() { }
	}
	public partial class SparklineNotificationsHelper {
		public SparklineNotificationsHelper() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange OriginalRange { get; set; }
		public virtual bool ShouldMultiplySparklines { get; set; }
	}
	public partial class SpecialFormulaConditionalFormatting : DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting {
		public SpecialFormulaConditionalFormatting() { }
		public SpecialFormulaConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingSpecialCondition p2) { }
		public virtual dynamic Condition { get; set; }
	}
	public partial class SpreadsheetCellPositionHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetCellPositionHistoryItem() { }
		public SpreadsheetCellPositionHistoryItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, DevExpress.XtraSpreadsheet.Model.CellPosition p2) { }
		public virtual void Execute() { }
		public virtual dynamic GetTargetObject() { return default; }
		protected virtual void RedoCore() { }
		protected virtual void UndoCore() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition NewValue { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition OldValue { get; set; }
	}
	public enum SpreadsheetCustomAssemblyBehavior {
		NeverLoad,
	}
	public partial class SpreadsheetEmptyHistory {
		public SpreadsheetEmptyHistory() { }
		public SpreadsheetEmptyHistory(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
	}
	public partial class SpreadsheetParsedExpressionHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetParsedExpressionHistoryItem() { }
		public SpreadsheetParsedExpressionHistoryItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2) { }
		public SpreadsheetParsedExpressionHistoryItem(object p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
		public virtual dynamic GetTargetObject() { return default; }
		protected virtual void RedoCore() { }
		protected virtual void UndoCore() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression NewExpression { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression OldExpression { get; set; }
	}
	public partial class StyleMatrixElementType {
		public StyleMatrixElementType() { }
		public static DevExpress.XtraSpreadsheet.Model.StyleMatrixElementType Intense { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.StyleMatrixElementType None { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.StyleMatrixElementType Subtle { get; set; }
	}
	public partial class StyleSheet {
		public StyleSheet() { }
		public virtual dynamic CellStyles { get; set; }
		public virtual int DefaultCellFormatIndex { get; set; }
	}
	public partial class SubscriptSuperscriptOffsetCalculator {
		public SubscriptSuperscriptOffsetCalculator() { }
		public static int CalculateSubscriptOrSuperScriptOffset(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.Office.Drawing.FontInfo p1, DevExpress.Export.Xl.XlScriptType p2, DevExpress.Export.Xl.XlVerticalAlignment p3) { return default; }
		public static int CalculateSubscriptOrSuperScriptOffset(object p0, DevExpress.Office.Drawing.FontInfo p1, DevExpress.Export.Xl.XlScriptType p2, DevExpress.Export.Xl.XlVerticalAlignment p3) { return default; }
		public static int CalculateSubscriptOrSuperScriptOffset(object p0, DevExpress.XtraSpreadsheet.Model.IActualRunFontInfo p1, object p2) { return default; }
	}
	public partial class Table : DevExpress.XtraSpreadsheet.Model.ITableBase {
		public Table() { }
		public Table(DevExpress.XtraSpreadsheet.Model.Worksheet p0, string p1, string p2, DevExpress.XtraSpreadsheet.Model.CellRange p3, bool p4) { }
		public virtual event System.EventHandler HasHeadersRowChanged;
		public virtual event System.EventHandler HasTotalsRowChanged;
		public virtual void AddColumn(DevExpress.Office.Commands.ErrorHandler p0) { }
		public virtual void AddColumn(DevExpress.XtraSpreadsheet.Model.IErrorHandler p0) { }
		public virtual void AddRows(int p0, object p1) { }
		public virtual void AssignApplyFlagsIndex(int p0) { }
		public virtual void AssignTableInfoIndex(int p0) { }
		public virtual void ChangeHeaders(bool p0, bool p1, bool p2, object p3) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ActualTableStyleCellFormatting GetActualCellFormatting(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual dynamic GetBatchUpdateChangeActions() { return default; }
		public virtual dynamic GetDataRange() { return default; }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.TableStyleFormatRangeInfo> GetStyleElementFormattingInfoes() { return default; }
		public virtual void InsertColumnCore(DevExpress.XtraSpreadsheet.Model.TableColumn p0, int p1) { }
		public virtual void InsertColumns(object p0, int p1, DevExpress.Office.Commands.ErrorHandler p2) { }
		public virtual void InsertColumns(dynamic p0, int p1, DevExpress.XtraSpreadsheet.Model.IErrorHandler p2) { }
		public virtual void InsertRows(int p0, int p1, object p2) { }
		public virtual void InsertRows(object p0, int p1, object p2) { }
		public virtual void OnRangeInserting(DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext p0) { }
		public virtual void OnRangeRemoving(DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p0) { }
		public virtual void RemoveColumns(object p0, int p1, DevExpress.Office.Commands.ErrorHandler p2) { }
		public virtual void RemoveColumns(dynamic p0, int p1, DevExpress.XtraSpreadsheet.Model.IErrorHandler p2) { }
		public virtual void RemoveRows(int p0, int p1, object p2) { }
		public virtual void RemoveRows(object p0, int p1, DevExpress.Office.Commands.ErrorHandler p2) { }
		public virtual bool ReplaceInfo(DevExpress.XtraSpreadsheet.Model.TableApplyFlagsIndexAccessor p0, DevExpress.XtraSpreadsheet.Model.TableCellStyleApplyFlagsInfo p1, object p2) { return default; }
		public virtual void SetHasTotalsRow(bool p0) { }
		public virtual void SetHasTotalsRowCore(bool p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange TryGetHeadersRowRange() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange TryGetTotalsRowRange() { return default; }
		public virtual void UpdateColumnFormulas() { }
		public virtual void UpdateTotalsRow() { }
		public virtual int ApplyFlagsIndex { get; set; }
		public virtual bool ApplyTableStyle { get; set; }
		public virtual dynamic AutoFilter { get; set; }
		public virtual DevExpress.Office.MultiIndexBatchUpdateHelper BatchUpdateHelper { get; set; }
		public virtual dynamic BorderFormatIndexes { get; set; }
		public virtual dynamic CellFormatIndexes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TableColumnInfoCollection Columns { get; set; }
		public virtual dynamic Comment { get; set; }
		public virtual dynamic DifferentialFormatIndexes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual bool HasAutoFilter { get; set; }
		public virtual bool HasHeadersRow { get; set; }
		public virtual bool HasTotalsRow { get; set; }
		public virtual string Name { get; set; }
		public virtual string OriginalName { get; set; }
		public virtual int QueryTableContentId { get; set; }
		public virtual dynamic Range { get; set; }
		public virtual bool ShowAutoFilterButton { get; set; }
		public virtual bool ShowColumnStripes { get; set; }
		public virtual bool ShowFirstColumn { get; set; }
		public virtual bool ShowLastColumn { get; set; }
		public virtual bool ShowRowStripes { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TableStyle Style { get; set; }
		public virtual dynamic TableInfo { get; set; }
		public virtual dynamic TableInfoIndex { get; set; }
		public virtual bool TotalsRowCreated { get; set; }
		public virtual dynamic WholeRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public partial interface TableAutoFilter {
		dynamic Range { get; }
	}
	public partial class TableBatchUpdateHelper : DevExpress.Office.MultiIndexBatchUpdateHelper {
		public virtual dynamic ApplyFlagsInfo { get; set; }
		public TableBatchUpdateHelper() { }
	}
	public partial class TableCellStyleApplyFlagsInfo {
		public TableCellStyleApplyFlagsInfo() { }
		public virtual dynamic Clone() { return default; }
		public virtual int PackedValues { get; set; }
	}
	public partial class TableCollection : DevExpress.Office.UndoableCollection<DevExpress.XtraSpreadsheet.Model.Table> {
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.Table> GetItems(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, bool p1) { return default; }
		public virtual bool ContainsItemsInRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, bool p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.Table TryGetItem(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual bool TryGetItemByName(string p0, out DevExpress.XtraSpreadsheet.Model.Table p1) { p1 = default; return default; }
		public TableCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.Table this[int p0] { get { return default; } set { } }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.Table> GetItems(DevExpress.XtraSpreadsheet.Model.CellPosition p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, bool p2) { return default; }
		public virtual int IndexOf(DevExpress.XtraSpreadsheet.Model.Table p0) { return default; }
		public virtual int Count { get; set; }
	}
	public partial class TableColumn {
		public TableColumn() { }
		public TableColumn(DevExpress.XtraSpreadsheet.Model.Table p0) { }
		public TableColumn(DevExpress.XtraSpreadsheet.Model.Table p0, string p1) { }
		public virtual void AssignApplyFlagsIndex(int p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetColumnRangeWithoutHeadersAndTotalsRows() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DifferentialFormat GetDifferentialFormat(int p0) { return default; }
		public virtual void ParseTemporarilySavedFormulaBodies() { }
		public virtual void SetHeadersCellValue(int p0) { }
		public virtual void SetNameCore(string p0) { }
		public virtual void SetTotalsCellValue(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
		public virtual void SetTotalsRowFunctionCore(DevExpress.XtraSpreadsheet.Model.TotalsRowFunctionType p0) { }
		public virtual void SetTotalsRowLabelCore(string p0) { }
		public virtual dynamic ApplyFlagsIndex { get; set; }
		public virtual dynamic CellFormatIndexes { get; set; }
		public virtual dynamic ColumnFormulaProvider { get; set; }
		public virtual dynamic DifferentialFormatIndexes { get; set; }
		public virtual bool HasColumnFormula { get; set; }
		public virtual bool HasTotalsRowFormula { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ITableColumnInfoElementFormat HeaderRow { get; set; }
		public virtual int Id { get; set; }
		public virtual string Name { get; set; }
		public virtual int QueryTableFieldId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Table Table { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ITableColumnInfoElementFormat TotalsRow { get; set; }
		public virtual dynamic TotalsRowFormulaProvider { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TotalsRowFunctionType TotalsRowFunction { get; set; }
		public virtual string TotalsRowLabel { get; set; }
		public virtual string UniqueName { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart Worksheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.XmlColumnProperties XmlProperties { get; set; }
	}
	public partial class TableColumnInfoCollection : DevExpress.XtraSpreadsheet.Model.DXCollectionBase<DevExpress.XtraSpreadsheet.Model.TableColumn> {
		public TableColumnInfoCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual bool ContainsName(string p0) { return default; }
		public virtual int Count { get; set; }
	}
	public partial class TableColumnNamesCorrectedOperationBase {
		public TableColumnNamesCorrectedOperationBase() { }
		public virtual string CalculateColumnNameByPostfixCore(int p0) { return default; }
		protected virtual bool ContainsColumnNameCore(string p0, int p1) { return default; }
		public virtual void Execute() { }
		protected virtual void ExecuteCore() { }
		protected virtual bool InitCore(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1) { return default; }
		public virtual void RegisterColumnNameCore(int p0, string p1) { }
		public virtual dynamic CachedTexts { get; set; }
		public virtual dynamic Columns { get; set; }
		public virtual bool ShouldCorrectColumnFormulas { get; set; }
		public virtual bool ShouldUpdateColumnCells { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Table Table { get; set; }
		public virtual dynamic TableRange { get; set; }
	}
	public partial class TableColumnRenameOperation {
		public TableColumnRenameOperation() { }
		public TableColumnRenameOperation(DevExpress.XtraSpreadsheet.Model.TableColumn p0, string p1) { }
		public virtual void Execute() { }
		public virtual System.Collections.Generic.Dictionary<string, string> RenamedColumnNames { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Table Table { get; set; }
	}
	public partial class TableConvertedToRangeFormulaWalker {
		public TableConvertedToRangeFormulaWalker() { }
		public TableConvertedToRangeFormulaWalker(object p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public virtual void Walk(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
	}
	public partial class TableInfo {
		public TableInfo() { }
		public virtual string Comment { get; set; }
		public virtual int ConnectionId { get; set; }
		public virtual int PackedValues { get; set; }
		public virtual dynamic ShowColumnStripes { get; set; }
		public virtual dynamic ShowFirstColumn { get; set; }
		public virtual dynamic ShowLastColumn { get; set; }
		public virtual dynamic ShowRowStripes { get; set; }
		public virtual string StyleName { get; set; }
	}
	public enum TableRowEnum {
	}
	public partial class TableSavedDescriptionsBeforeOperationHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableSavedDescriptionsBeforeOperationHistoryItem() { }
	}
	public partial class TableSavedDescriptionsHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableSavedDescriptionsHistoryItem() { }
	}
	public partial class TableStyle {
		public TableStyle() { }
		public TableStyle(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.TableStyleName p1, DevExpress.XtraSpreadsheet.Model.TableStyleElementIndexTableType p2) { }
		public TableStyle(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.TableStyleName p1, object p2) { }
		public static DevExpress.XtraSpreadsheet.Model.TableStyle CreateTablePredefinedStyle(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, object p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic FormatIndexes { get; set; }
		public virtual bool IsHidden { get; set; }
		public virtual dynamic Name { get; set; }
		public virtual dynamic TableType { get; set; }
	}
	public partial class TableStyleCollection {
		public TableStyleCollection() { }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.TableStyle p0) { }
		public virtual void BeginUpdate() { }
		public virtual void ClearAllCore() { }
		public virtual bool ContainsStyleName(object p0) { return default; }
		public virtual void EndUpdate() { }
		public virtual void ForEach(System.Action<DevExpress.XtraSpreadsheet.Model.TableStyle> p0) { }
		public virtual dynamic Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.TableStyle DefaultTableStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual bool HasDefaultTableStyleName { get; set; }
	}
	public enum TableStyleElementIndexTableType {
		Table,
		Pivot,
	}
	public partial class TableStyleElementInfoCache {
		public TableStyleElementInfoCache() { }
		public virtual int GetDifferentialFormatIndex(object p0) { return default; }
		public virtual bool HasDifferentialFormatting(object p0) { return default; }
		public virtual int FirstColumnStripeSize { get; set; }
		public virtual int SecondColumnStripeSize { get; set; }
	}
	public enum TableStyleElementType {
		GrandTotalRow,
		GrandTotalColumn,
		ThirdRowSubheading,
		SecondRowSubheading,
		ThirdColumnSubheading,
		FirstRowSubheading,
		FirstColumnSubheading,
		SecondSubtotalRow,
		FirstSubtotalRow,
		ThirdSubtotalColumn,
		FirstSubtotalColumn,
		SecondSubtotalColumn,
		FirstPageFieldValues,
		FirstPageFieldLabels,
		SecondColumnStripe,
		FirstColumnStripe,
		BlankRow,
		SecondColumnSubheading,
		ThirdSubtotalRow,
	}
	public partial class TableStyleFormatBordersOutlineInfo {
		public TableStyleFormatBordersOutlineInfo() { }
		public TableStyleFormatBordersOutlineInfo(object p0, object p1, bool p2, bool p3) { }
	}
	public partial class TableStyleFormatBuilderFactory {
		public TableStyleFormatBuilderFactory() { }
		public static dynamic ApplyPropertyBuilder { get; set; }
		public static dynamic ConvertToRangeBuilder { get; set; }
		public static dynamic DisplayBorderBuilder { get; set; }
	}
	public partial class TableStyleFormatRangeInfo {
		public TableStyleFormatRangeInfo() { }
		public virtual int DifferentialFormatIndex { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase Range { get; set; }
	}
	public partial class TableStyleName {
		public TableStyleName() { }
		public static DevExpress.XtraSpreadsheet.Model.TableStyleName Create(int? p0, string p1) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.TableStyleName CreatePredefined(DevExpress.XtraSpreadsheet.Model.PredefinedTableStyleId p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.TableStyleName CreatePredefined(DevExpress.XtraSpreadsheet.Model.PredefinedPivotStyleId p0) { return default; }
		public static dynamic DefaultStyleName { get; set; }
		public virtual dynamic Name { get; set; }
	}
	public partial class TableStyleStripeInfo {
		public TableStyleStripeInfo() { }
		public virtual dynamic IsFirstOutline { get; set; }
		public virtual bool IsFirstStripe { get; set; }
		public virtual dynamic IsLastOutline { get; set; }
	}
	public partial class TextFormulaConditionalFormatting : DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting {
		public TextFormulaConditionalFormatting() { }
		public TextFormulaConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingTextCondition p2, DevExpress.XtraSpreadsheet.Model.ParsedExpression p3) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase CellRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingTextCondition Condition { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual string Value { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ParsedExpression ValueExpression { get; set; }
	}
	public partial class TextNumberFormat : DevExpress.XtraSpreadsheet.Model.NumberFormatting.SimpleNumberFormat {
		public TextNumberFormat() { }
		public TextNumberFormat(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.NumberFormatting.INumberFormatElement> p0, object p1) : base(p0, p1 as DevExpress.XtraSpreadsheet.Model.NumberFormatting.NumberFormatDisplayLocaleId) { }
		public TextNumberFormat(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.NumberFormatting.INumberFormatElement> p0) : this(p0, null) { }
		public override DevExpress.XtraSpreadsheet.Model.NumberFormatType Type { get { return DevExpress.XtraSpreadsheet.Model.NumberFormatType.Text; } }
		public override DevExpress.XtraSpreadsheet.Model.NumberFormatType GetType(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { return Type; }
		public override DevExpress.XtraSpreadsheet.Model.NumberFormatResult FormatCore(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.Model.NumberFormatContext p1) {
			DevExpress.XtraSpreadsheet.Model.NumberFormatResult result = new DevExpress.XtraSpreadsheet.Model.NumberFormatResult();
			foreach (DevExpress.XtraSpreadsheet.Model.NumberFormatting.INumberFormatElement element in this)
				element.Format(p0, p1, result);
			return result;
		}
		public override DevExpress.XtraSpreadsheet.Model.NumberFormatting.SimpleNumberFormat Clone() { return new TextNumberFormat(new System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.NumberFormatting.INumberFormatElement>(this), Locale); }
	}
	public partial class TextProperties {
		public TextProperties() { }
		public TextProperties(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.TextProperties p0) { }
		public virtual DevExpress.Office.Drawing.DrawingTextBodyProperties BodyProperties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic ListStyles { get; set; }
		public virtual dynamic Paragraphs { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelShape Parent { get; set; }
	}
	public partial class TextRectanglePathInfo : DevExpress.XtraSpreadsheet.Drawing.PathInfoBase {
		public TextRectanglePathInfo() { }
		public virtual System.Drawing.Drawing2D.Matrix TextTransform { get; set; }
	}
	public partial class TextRenderer {
		public TextRenderer() { }
		public TextRenderer(object p0, DevExpress.Office.Drawing.DrawingTextBodyProperties p1, System.Drawing.RectangleF p2, DevExpress.XtraSpreadsheet.Model.ShapeStyle p3, object p4) { }
		public virtual DevExpress.XtraSpreadsheet.Model.TextRectanglePathInfo CalculateTextLayoutInfo(bool p0) { return default; }
	}
	public partial class TextSequence : DevExpress.XtraSpreadsheet.Model.ISequence {
		public TextSequence() { }
		public TextSequence(bool p0, string p1, int p2) { }
		public virtual void AddValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue NextValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0) { return default; }
		public virtual dynamic Root { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SequenceType Type { get; set; }
	}
	public partial class TextSequenceWithZeros : DevExpress.XtraSpreadsheet.Model.TextSequence {
		public TextSequenceWithZeros() { }
		public TextSequenceWithZeros(bool p0, string p1, int p2, int p3) { }
	}
	public enum TextStrikeThroughType {
		None,
	}
	public enum TextUnderlineType {
		None,
	}
	public partial class TileLayoutCalculator<T> where T : DevExpress.XtraSpreadsheet.TileLayout.TileLayout {
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public TileLayoutCalculator() { }
		public TileLayoutCalculator(DevExpress.XtraSpreadsheet.TileLayout.View.WorksheetLayout p0, DevExpress.XtraSpreadsheet.TileLayout.NormalLayoutCalculatorBehaviour p1) { }
		public TileLayoutCalculator(DevExpress.XtraSpreadsheet.TileLayout.Print.WorksheetLayout p0, DevExpress.XtraSpreadsheet.TileLayout.PrintingLayoutCalculatorBehaviour p1) { }
		public virtual void Calculate(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		protected virtual DevExpress.XtraSpreadsheet.TileLayout.IDrawingBox CreateDrawingBox(DevExpress.XtraSpreadsheet.Model.IDrawingObject p0, System.Drawing.RectangleF p1) { return default; }
		protected virtual void ExpandByLongText(DevExpress.XtraSpreadsheet.TileLayout.LayoutCoordinate p0) { }
		protected virtual DevExpress.XtraSpreadsheet.TileLayout.LayoutCoordinate GetMaxAvailableColumnPosition() { return default; }
		public virtual DevExpress.XtraSpreadsheet.TileLayout.GridCalculator GridCalculator { get; set; }
		public virtual T Layout { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Layout.PageInfo PageInfo { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Layout.ScaleFactor ScaleFactor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Sheet { get; set; }
	}
	public partial class TimePeriodFormulaConditionalFormatting : DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting {
		public TimePeriodFormulaConditionalFormatting() { }
		public TimePeriodFormulaConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingTimePeriod p2) { }
		public virtual dynamic TimePeriod { get; set; }
	}
	public enum Top10FilterType {
		Count,
		Percent,
		Number,
	}
	public enum TotalsRowFunctionType {
		Count,
		Sum,
	}
	public partial class TransformMatrixExtensions {
		public TransformMatrixExtensions() { }
		public static System.Drawing.Drawing2D.Matrix CreateTransformUnsafe(float p0, System.Drawing.Rectangle p1) { return default; }
	}
	public partial class Trendline {
		public Trendline() { }
		public Trendline(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetNameCore(string p0) { }
		public virtual dynamic Index { get; set; }
		public virtual dynamic Label { get; set; }
		public virtual string Name { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual DevExpress.Office.Drawing.ShapeProperties ShapeProperties { get; set; }
	}
	public partial class TriStateFlowControlValue {
		public TriStateFlowControlValue() { }
		public static DevExpress.XtraSpreadsheet.Model.TriStateFlowControlValue Break { get; set; }
	}
	public partial class UndoableCollectionAddEventArgs<T> : System.EventArgs {
		public UndoableCollectionAddEventArgs() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheCalculatedItem Item { get; set; }
	}
	public partial class UndoableCollectionAddHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableCollectionAddHistoryItem() { }
		public UndoableCollectionAddHistoryItem(dynamic p0, object p1, object p2) { }
	}
	public partial class UndoableCollectionAddRangeEventArgs<T> : System.EventArgs {
		public UndoableCollectionAddRangeEventArgs() { }
		public virtual dynamic Collection { get; set; }
	}
	public partial class UndoableCollectionClearHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableCollectionClearHistoryItem() { }
		public UndoableCollectionClearHistoryItem(dynamic p0, object p1) { }
	}
	public partial class UndoableCollectionInsertEventArgs<T> : System.EventArgs {
		public UndoableCollectionInsertEventArgs() { }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCacheCalculatedItem Item { get; set; }
	}
	public partial class UndoableCollectionInsertHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableCollectionInsertHistoryItem() { }
		public UndoableCollectionInsertHistoryItem(dynamic p0, object p1, int p2, object p3) { }
	}
	public partial class UndoableCollectionMoveHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableCollectionMoveHistoryItem() { }
		public UndoableCollectionMoveHistoryItem(dynamic p0, object p1, int p2, int p3) { }
	}
	public partial class UndoableCollectionRemoveAtHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableCollectionRemoveAtHistoryItem() { }
		public UndoableCollectionRemoveAtHistoryItem(dynamic p0, object p1, int p2) { }
	}
	public partial class UndoableCollectionSetItemHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableCollectionSetItemHistoryItem() { }
		public UndoableCollectionSetItemHistoryItem(dynamic p0, object p1, int p2, object p3) { }
	}
	public partial class UndoableIndexBasedObject<T1, T2> {
		public UndoableIndexBasedObject() { }
		public UndoableIndexBasedObject(DevExpress.XtraSpreadsheet.Model.IDocumentModelPartWithApplyChanges p0) { }
		protected virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions p0) { }
		public virtual void BeginUpdate() { }
		public virtual void CopyFrom(object p0) { }
		public virtual void EndUpdate() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions GetBatchUpdateChangeActions() { return default; }
		protected virtual DevExpress.Office.UniqueItemsCache<T1> GetCache(DevExpress.Office.IDocumentModel p0) { return default; }
		public virtual float GetRotationAngleInDegrees() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetPropertyValue(System.Func<DevExpress.XtraSpreadsheet.Model.HFPictureInfo, float, DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions> p0, float p1) { }
		public virtual void SetPropertyValue(System.Func<DevExpress.XtraSpreadsheet.Model.HFPictureInfo, bool, DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions> p0, bool p1) { }
		public virtual void SetPropertyValue(System.Func<DevExpress.XtraSpreadsheet.Model.ModelShapeInfo, bool, DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions> p0, bool p1) { }
		public virtual void SetPropertyValue(System.Func<DevExpress.XtraSpreadsheet.Model.ModelShapeInfo, string, DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions> p0, string p1) { }
		public virtual dynamic ActualBorder { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType AnchorType { get; set; }
		public virtual dynamic Border { get; set; }
		public virtual DevExpress.Office.Drawing.IFloatingContainer Container { get; set; }
		public virtual DevExpress.Office.IDocumentModel DocumentModel { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObject DrawingObject { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		public virtual dynamic GeometryCalculator { get; set; }
		public virtual float Height { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic Info { get; set; }
		public virtual bool IsUpdateLocked { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType ResizingBehavior { get; set; }
		public virtual dynamic ShapesPresetGeometry { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
		public virtual float Width { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public abstract partial class UndoableNamedItemCollection<T> : DevExpress.Office.UndoableClonableCollection<T> {
		public UndoableNamedItemCollection(object p0) : base(p0) { }
	}
	public partial class Units {
		public Units() { }
		public static dynamic TwipsToDocuments(int p0) { return default; }
	}
	public partial class ValidateCustomSqlQueryEventArgs {
		public ValidateCustomSqlQueryEventArgs() { }
		public virtual dynamic CustomSqlQuery { get; set; }
		public virtual string ExceptionMessage { get; set; }
		public virtual bool Valid { get; set; }
	}
	public partial class Value1ConditionalFormattingStrongLogic {
		public Value1ConditionalFormattingStrongLogic() { }
		public Value1ConditionalFormattingStrongLogic(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ValueBasedFormulaConditionalFormatting> p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.ShiftCellsNotificationMode p2, object p3) { }
		public virtual void Process() { }
	}
	public partial class Value2ConditionalFormattingStrongLogic {
		public Value2ConditionalFormattingStrongLogic() { }
		public Value2ConditionalFormattingStrongLogic(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ValueBasedFormulaConditionalFormatting> p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.ShiftCellsNotificationMode p2, object p3) { }
		public virtual void Process() { }
	}
	public partial class ValueAxis : DevExpress.XtraSpreadsheet.Model.AxisBase {
		public ValueAxis() { }
		public ValueAxis(DevExpress.XtraSpreadsheet.Model.IChart p0) { }
		public virtual void SetMajorUnitCore(double p0) { }
		public virtual void SetMinorUnitCore(double p0) { }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.DisplayUnitOptions DisplayUnit { get; set; }
		public virtual dynamic MajorUnit { get; set; }
		public virtual dynamic MinorUnit { get; set; }
	}
	public partial class ValueBasedFormulaConditionalFormatting : DevExpress.XtraSpreadsheet.Model.ExpressionFormulaConditionalFormatting {
		public ValueBasedFormulaConditionalFormatting() { }
		public ValueBasedFormulaConditionalFormatting(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2) { }
		protected virtual void CopyFormulaData(DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting p0) { }
		public virtual string GetStringValue(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { return default; }
		protected internal virtual void ProcessAllValues(DevExpress.XtraSpreadsheet.Model.ParsedThingVisitor p0) { }
		public virtual void RefreshCachedExpression() { }
		protected virtual bool ShouldUseStrongLogic(DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRelativeReferenceChecker p0) { return default; }
		protected virtual void UseStrongLogic(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ValueBasedFormulaConditionalFormatting> p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.ShiftCellsNotificationMode p2) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase CellRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Sheet { get; set; }
		public virtual string Value { get; set; }
		public virtual dynamic ValueExpression { get; set; }
	}
	public partial struct VariantValue {
		public static DevExpress.XtraSpreadsheet.Model.VariantValue FromSharedString(object p0) { return default; }
		public void SetSharedString(object p0, object p1) { }
		public dynamic SharedStringIndexValue { get; set; }
	}
	public partial class View3DOptions {
		public View3DOptions() { }
		public virtual void BeginUpdate() { }
		public virtual void EndUpdate() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual dynamic Index { get; set; }
		public virtual int Perspective { get; set; }
		public virtual bool RightAngleAxes { get; set; }
		public virtual int XRotation { get; set; }
		public virtual int YRotation { get; set; }
	}
	public partial class VmlAnchorData {
		public VmlAnchorData() { }
		public VmlAnchorData(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0) { }
		public static DevExpress.XtraSpreadsheet.Model.VmlAnchorData FromString(string p0, DevExpress.XtraSpreadsheet.Model.InternalSheetBase p1) { return default; }
		public virtual void OnRangeInserting(DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext p0) { }
		public virtual void OnRangeRemoving(DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p0) { }
		public virtual void SetFrom(int p0, object p1, object p2, object p3, object p4) { }
		public virtual void SetTo(int p0, object p1, object p2, object p3, object p4) { }
		public virtual dynamic AnchorData { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		public virtual int Height { get; set; }
		public virtual bool LockAspectRatio { get; set; }
		public virtual bool MoveWithCells { get; set; }
		public virtual bool SizeWithCells { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
		public virtual int Width { get; set; }
	}
	public enum VmlCheckedState {
	}
	public enum VmlDashStyle {
		Solid,
		Dash,
		Dot,
		DashDot,
		ShortDash,
		ShortDot,
		ShortDashDot,
		LongDash,
		LongDashDot,
		LongDashDotDot,
		ShortDashDotDot,
	}
	public enum VmlDrawingType {
		Rectangle,
		RoundRectangle,
	}
	public enum VmlDropStyle {
	}
	public enum VmlFillType {
		Solid,
		Pattern,
	}
	public enum VmlInsetMode {
		Custom,
		Auto,
	}
	public partial class VmlLineStrokeSettings {
		public VmlLineStrokeSettings() { }
		public VmlLineStrokeSettings(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual dynamic Color { get; set; }
		public virtual dynamic Color2 { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VmlDashStyle DashStyle { get; set; }
		public virtual DevExpress.Office.IDocumentModel DocumentModel { get; set; }
		public virtual dynamic EmbeddedImage { get; set; }
		public virtual dynamic FillType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlStrokeJoinStyle JoinStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VmlLineStyle LineStyle { get; set; }
		public virtual float Opacity { get; set; }
		public virtual bool? Stroked { get; set; }
		public virtual dynamic StrokeWeight { get; set; }
		public virtual string Title { get; set; }
	}
	public enum VmlLineStyle {
		Single,
		Double,
		ThickThin,
		Triple,
	}
	public enum VmlObjectType {
		Note,
	}
	public enum VmlSelectionType {
		Single,
	}
	public partial class VmlShape {
		public virtual string Type { get; set; }
		public VmlShape() { }
		public VmlShape(DevExpress.XtraSpreadsheet.Model.InternalSheetBase p0) { }
		public VmlShape(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public virtual void OnRangeInserting(DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext p0) { }
		public virtual void OnRangeRemoving(DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p0) { }
		public virtual void SetHasClientDataCore(bool p0) { }
		public virtual void SetHasFillPropertiesCore(bool p0) { }
		public virtual void SetHasImageDataCore(bool p0) { }
		public virtual void SetHasPathCore(bool p0) { }
		public virtual void SetHasShadowCore(bool p0) { }
		public virtual void SetHasStrokeSettingsCore(bool p0) { }
		public virtual void SetHasTextBoxCore(bool p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetIsHiddenCore(bool p0) { }
		public virtual string Alt { get; set; }
		public virtual dynamic ClientData { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VmlDrawingType DrawingType { get; set; }
		public virtual dynamic Fill { get; set; }
		public virtual dynamic FillColor { get; set; }
		public virtual dynamic Filled { get; set; }
		public virtual bool HasClientData { get; set; }
		public virtual bool HasFillProperties { get; set; }
		public virtual bool HasImageData { get; set; }
		public virtual bool HasPath { get; set; }
		public virtual bool HasShadow { get; set; }
		public virtual bool HasStrokeSettings { get; set; }
		public virtual bool HasTextBox { get; set; }
		public virtual string Id { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlShapeImageData ImageData { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic InsetMode { get; set; }
		public virtual dynamic IsHidden { get; set; }
		public virtual dynamic Path { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlShadowEffect Shadow { get; set; }
		public virtual dynamic Sheet { get; set; }
		public virtual string SpId { get; set; }
		public virtual dynamic StrokeColor { get; set; }
		public virtual bool Stroked { get; set; }
		public virtual dynamic StrokeSettings { get; set; }
		public virtual dynamic StrokeWeight { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VmlTextBox TextBox { get; set; }
	}
	public partial class VmlShapeType {
		public VmlShapeType() { }
		public VmlShapeType(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public static dynamic CreateCommentShapeType(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { return default; }
		public virtual int?[] AdjustValues { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlBlackAndWhiteMode BlackAndWhiteMode { get; set; }
		public virtual DevExpress.Office.Drawing.VmlCoordUnit CoordOrigin { get; set; }
		public virtual DevExpress.Office.Drawing.VmlCoordUnit CoordSize { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlShapeFillProperties Fill { get; set; }
		public virtual System.Drawing.Color FillColor { get; set; }
		public virtual bool? Filled { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlSingleFormulasCollection Formulas { get; set; }
		public virtual string Id { get; set; }
		public virtual string Path { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlShadowEffect ShadowEffect { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlShapePath ShapePath { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.VmlShapeProtections ShapeProtections { get; set; }
		public virtual float Spt { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VmlLineStrokeSettings Stroke { get; set; }
		public virtual System.Drawing.Color StrokeColor { get; set; }
		public virtual bool? Stroked { get; set; }
		public virtual int StrokeWeight { get; set; }
	}
	public partial class VmlTextBox {
		public VmlTextBox() { }
		public virtual dynamic FontBold { get; set; }
		public virtual dynamic FontColor { get; set; }
		public virtual dynamic FontFace { get; set; }
		public virtual dynamic FontItalic { get; set; }
		public virtual float FontSize { get; set; }
		public virtual bool FontStrikethrough { get; set; }
		public virtual bool FontSubscript { get; set; }
		public virtual bool FontSuperscript { get; set; }
		public virtual bool FontUnderline { get; set; }
		public virtual bool HasFont { get; set; }
		public virtual dynamic Inset { get; set; }
		public virtual string Style { get; set; }
		public virtual string Text { get; set; }
		public virtual DevExpress.Export.Xl.XlHorizontalAlignment TextAlign { get; set; }
		public virtual dynamic TextDirection { get; set; }
		public virtual dynamic TextStyle { get; set; }
	}
	public partial class Workbook {
		public Workbook() { }
		public static TArg GetService<TArg>() { return default; }
		public static dynamic Chartsheets { get; set; }
		public static dynamic UnitConverter { get; set; }
	}
	public partial class WorkbookDataContext {
		public virtual bool ContainsSheetDefinition(object p0) { return default; }
		public virtual dynamic GetDefinedName(string p0) { return default; }
		public virtual dynamic GetDefinedName(object p0, object p1) { return default; }
		public virtual dynamic GetListSeparator() { return default; }
		public virtual int GetNumberFormatIndexSafe(string p0) { return default; }
		public virtual dynamic GetSheetDefinition(object p0) { return default; }
		public virtual dynamic GetSheetDefinition(int p0) { return default; }
		public static bool IsIdent(string p0) { return default; }
		public static bool IsValidIdentifier(string p0) { return default; }
		public virtual dynamic ParseExpression(string p0, object p1, bool p2) { return default; }
		public virtual void PopCurrentCell() { }
		public virtual void PopCurrentRCLetters() { }
		public virtual void PopCurrentWorkbook() { }
		public virtual void PopCurrentWorksheet() { }
		public virtual void PopDefinedNameProcessing() { }
		public virtual void PopRelativeToCurrentCell() { }
		public virtual void PopSharedFormulaProcessing() { }
		public virtual void PopUseR1C1() { }
		public virtual void PushCurrentCell(int p0, int p1) { }
		public virtual void PushCurrentCell(object p0) { }
		public virtual void PushCurrentRCLetters(string p0) { }
		public virtual void PushCurrentWorkbook(object p0) { }
		public virtual void PushCurrentWorksheet(object p0) { }
		public virtual void PushDefinedNameProcessing(object p0) { }
		public virtual void PushRelativeToCurrentCell(bool p0) { }
		public virtual void PushSharedFormulaProcessing(bool p0) { }
		public virtual void PushUseR1C1(bool p0) { }
		public virtual void PushUseR1C1(object p0) { }
		public virtual int RegisterSheetDefinition(object p0) { return default; }
		public virtual string SerialNumberToString(double p0) { return default; }
		public virtual bool ArrayFormulaProcessing { get; set; }
		public virtual dynamic CurrentCell { get; set; }
		public virtual int CurrentColumnIndex { get; set; }
		public virtual int CurrentFieldIndex { get; set; }
		public virtual dynamic CurrentPivotCache { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotCellCalculationContext CurrentPivotCellCalculationContext { get; set; }
		public virtual dynamic CurrentPivotTable { get; set; }
		public virtual int CurrentRowIndex { get; set; }
		public virtual dynamic CurrentWorkbook { get; set; }
		public virtual dynamic CurrentWorksheet { get; set; }
		public virtual bool ImportExportMode { get; set; }
		public virtual dynamic RPNContext { get; set; }
		public virtual dynamic TableSavedDescriptions { get; set; }
		public virtual bool TransitionFormulaEvaluation { get; set; }
		public virtual dynamic UseR1C1ReferenceStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
	}
	public partial class WorkbookFormulaWalker {
		public WorkbookFormulaWalker() { }
		public WorkbookFormulaWalker(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { }
		public virtual void ProcessDefinedNameCollection(object p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingTable p0) { }
		public virtual void Walk(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public virtual void Walk(DevExpress.XtraSpreadsheet.Model.PivotCache p0) { }
		public virtual bool FormulaChanged { get; set; }
	}
	public partial class WorkbookProtectionOptions {
		public WorkbookProtectionOptions() { }
		public virtual bool IsLocked { get; set; }
		public virtual bool LockStructure { get; set; }
	}
	public partial class Worksheet : DevExpress.XtraSpreadsheet.Model.InternalSheetBase, DevExpress.XtraSpreadsheet.Model.IDrawingObjectsContainer, DevExpress.XtraSpreadsheet.Model.ICellTable, DevExpress.Office.IDocumentModelPart, DevExpress.XtraSpreadsheet.Model.IDocumentModelPartWithApplyChanges {
		public virtual bool CheckProtection(DevExpress.XtraSpreadsheet.Model.ICell p0, bool p1) { return default; }
		public virtual bool CheckProtection(DevExpress.XtraSpreadsheet.Model.CellPosition p0, bool p1) { return default; }
		public virtual void CheckingChangingPartOfArray(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public virtual bool CheckProtection(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, bool p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ICell GetCellOrCreate(int p0, int p1) { return default; }
		public virtual void RemoveArrayFormulasFromCollectionInsideRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public virtual void LocateFormulaToMultipleCells(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.CellPosition p1, string p2, bool p3) { }
		public virtual void CheckArrayFormulaChangingMergedCellsTablesOrPivots(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public virtual void CheckingChangingUncoveredMergedCell(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId p1) { }
		public virtual void TryBestFitColumn(DevExpress.XtraSpreadsheet.Model.ICell p0, object p1) { }
		public virtual bool ShowColumnHeaders { get; set; }
		public virtual bool ShowRowHeaders { get; set; }
		public Worksheet() { }
		public Worksheet(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public Worksheet(object p0, string p1) { }
		public Worksheet(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, int p1, string p2) { }
		public static implicit operator DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { return default; }
		public virtual dynamic this[DevExpress.XtraSpreadsheet.Model.CellPosition p0] { get { return default; } set { } }
		public virtual DevExpress.XtraSpreadsheet.Model.ICell this[int p0, int p1] { get { return default; } set { } }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions p0) { }
		public virtual void ChangeVisibleStateCore(object p0) { }
		public virtual void CheckValidName(string p0) { }
		public virtual void CheckValidNameCore(string p0, DevExpress.XtraSpreadsheet.Services.IChartsheetNameCreationService p1) { }
		public virtual void ClearAll(object p0, DevExpress.XtraSpreadsheet.Model.IErrorHandler p1) { }
		public virtual void ClearAll(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.IErrorHandler p1) { }
		public virtual void ClearAutoFilter(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public static void ClearAutoFilter(object p0) { }
		public static void ClearConditionalFormattingsFromRangeCore(object p0, object p1) { }
		public virtual void ClearContents(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.IErrorHandler p1) { }
		public virtual void ClearDrawingObjectsCollection() { }
		public virtual void CreateArray(string p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ICell CreateCellCore(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DefinedName CreateDefinedName(string p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1) { return default; }
		public virtual void DeleteFloatingObject(object p0) { }
		public virtual dynamic GenerateSheetNameCore(DevExpress.XtraSpreadsheet.Services.IChartsheetNameCreationService p0, object p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ICellBase GetCell(int p0, int p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ICell GetCellForFormatting(object p0, object p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.IDrawingObject GetDrawingObject(int p0) { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRange> GetFilteredRanges(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { return default; }
		public virtual System.Drawing.Color GetTabColor() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetUsedRange() { return default; }
		public virtual dynamic GetUsedRange(bool p0, bool p1) { return default; }
		public virtual int GetZOrder(DevExpress.XtraSpreadsheet.Model.IDrawingObject p0) { return default; }
		public virtual bool HasMergedCells(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual void InsertChart(DevExpress.XtraSpreadsheet.Model.Chart p0) { }
		public virtual void InsertRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, object p1, object p2, bool p3, DevExpress.XtraSpreadsheet.Model.IErrorHandler p4) { }
		public virtual void InsertRows(int p0, int p1, object p2, DevExpress.XtraSpreadsheet.Model.IErrorHandler p3) { }
		public virtual bool IsColumnVisible(int p0) { return default; }
		public virtual bool IsRowFiltered(int p0, System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRange> p1) { return default; }
		public virtual bool IsRowVisible(int p0) { return default; }
		public static System.Drawing.SizeF NormalizePictureSize(object p0) { return default; }
		public virtual void OnCellValueChanged(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
		public virtual void Protect(string p0) { }
		public virtual void RemoveArrayFormulasAndValuesFrom(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public virtual void RemoveDrawing(DevExpress.XtraSpreadsheet.Model.Chart p0) { }
		public virtual void RemoveRows(int p0, int p1, DevExpress.XtraSpreadsheet.Model.IErrorHandler p2) { }
		public virtual void RemoveTable(DevExpress.XtraSpreadsheet.Model.Table p0) { }
		public virtual void Rename(string p0) { }
		public virtual void RenameCore(string p0) { }
		public virtual void ResetFilteredRanges() { }
		public virtual void SetNameCore(string p0) { }
		public virtual void SetNameCore(object p0) { }
		public virtual void SetProperties(DevExpress.XtraSpreadsheet.Model.ChartsheetProperties p0) { }
		public virtual void SetSheetViewSelection(DevExpress.XtraSpreadsheet.Model.ChartsheetViewSelection p0) { }
		public virtual void SetTabColor(System.Drawing.Color p0) { }
		public virtual void SetVisibleStateAndValidateActiveSheet(DevExpress.XtraSpreadsheet.Model.SheetVisibleState p0) { }
		public static DevExpress.XtraSpreadsheet.Model.ICell TryGetCell(object p0, object p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ICell TryGetCell(int p0, int p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.Table TryGetTable(object p0) { return default; }
		public virtual void UnhideRows(object p0, object p1) { }
		public virtual dynamic UnProtect(string p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ISheetVisitor p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IAccumulatedOffset AccumulatedOffset { get; set; }
		public virtual dynamic ActiveView { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ArrayFormulaRangesCollection ArrayFormulaRanges { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SheetAutoFilter AutoFilter { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.BoundedRangesCollection BoundedRanges { get; set; }
		public virtual dynamic ColumnBreaks { get; set; }
		public virtual dynamic Columns { get; set; }
		public virtual dynamic Comments { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCollection ConditionalFormattings { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Internal.CustomCellInplaceEditorCollection CustomCellInplaceEditors { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.WorkbookDataContext DataContext { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DataValidationCollection DataValidations { get; set; }
		public virtual dynamic DefinedNames { get; set; }
		public virtual DevExpress.Office.IDocumentModel DocumentModel { get; set; }
		public virtual DevExpress.Office.DrawingObjectsCollection DrawingObjects { get; set; }
		public virtual dynamic DrawingObjectsByZOrderCollections { get; set; }
		public virtual dynamic HeaderFooter { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelHyperlinkCollection Hyperlinks { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.IgnoredErrorCollection IgnoredErrors { get; set; }
		public virtual bool IsProtected { get; set; }
		public virtual bool IsSelected { get; set; }
		public virtual dynamic Margins { get; set; }
		public virtual int MaxColumnCount { get; set; }
		public virtual int MaxRowCount { get; set; }
		public virtual dynamic MergedCells { get; set; }
		public virtual string Name { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTableCollection PivotTables { get; set; }
		public virtual dynamic PivotTableStaticInfo { get; set; }
		public virtual dynamic PrintSetup { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ChartsheetProperties Properties { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ModelProtectedRangeCollection ProtectedRanges { get; set; }
		public virtual dynamic ReferenceEditSelection { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PageBreakCollection RowBreaks { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ShiftableRowCollection Rows { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ScenarioCollection Scenarios { get; set; }
		public new virtual DevExpress.XtraSpreadsheet.Model.SheetViewSelection Selection { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SharedFormulaCollection SharedFormulas { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SharedStringTable SharedStringTable { get; set; }
		public virtual int SheetId { get; set; }
		public virtual dynamic SheetType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SlicerCollection Slicers { get; set; }
		public virtual dynamic SparklineGroups { get; set; }
		public new virtual DevExpress.XtraSpreadsheet.Model.TableCollection Tables { get; set; }
		public virtual dynamic VisibleState { get; set; }
		public virtual dynamic VmlDrawing { get; set; }
		public virtual dynamic WebRanges { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
	}
	public partial class WorksheetCollectionBase<T> : System.Collections.Generic.IEnumerable<T> where T : DevExpress.XtraSpreadsheet.Model.InternalSheetBase {
		public virtual int GetSheetIndexByName(string p0) { return default; }
		public virtual System.Collections.Generic.List<string> GetSheetNames() { return default; }
		public virtual T GetById(int p0) { return default; }
		public virtual bool Contains(string p0) { return default; }
		public virtual int IndexOf(string p0) { return default; }
		public virtual bool Contains(T p0) { return default; }
		public WorksheetCollectionBase() { }
		public WorksheetCollectionBase(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { Workbook = p0; }
		public virtual T this[int p0] { get { return default; } set { } }
		public virtual int Add(T p0) { return default; }
		public virtual void Clear() { }
		public System.Collections.Generic.IEnumerator<T> GetEnumerator() { return default; }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public virtual int IndexOf(T p0) { return default; }
		public virtual void Insert(int p0, T p1) { }
		public virtual bool Remove(T p0) { return default; }
		public virtual void RemoveAt(int p0) { }
		public virtual bool RemoveCore(T p0) { return default; }
		public virtual int Count { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
	}
	public partial class WorksheetDataBinding {
		public WorksheetDataBinding() { }
		public virtual dynamic Range { get; set; }
	}
	public partial class WorksheetFunctionSingleDoubleArgumentBase {
	}
	public partial class WorksheetGenericFunctionBase {
	}
	public partial class WorksheetProtectionInfo {
		public WorksheetProtectionInfo() { }
		public virtual void Read(System.IO.BinaryReader p0) { }
		public virtual bool ContentLocked { get; set; }
	}
	public partial class WorksheetProtectionOptions {
		public WorksheetProtectionOptions() { }
		public virtual bool AutoFiltersLocked { get; set; }
		public virtual bool DeleteColumnsLocked { get; set; }
		public virtual bool DeleteRowsLocked { get; set; }
		public virtual bool FormatCellsLocked { get; set; }
		public virtual bool FormatColumnsLocked { get; set; }
		public virtual bool FormatRowsLocked { get; set; }
		public virtual bool InsertColumnsLocked { get; set; }
		public virtual bool InsertHyperlinksLocked { get; set; }
		public virtual bool InsertRowsLocked { get; set; }
		public virtual bool ObjectsLocked { get; set; }
		public virtual bool PivotTablesLocked { get; set; }
		public virtual bool ScenariosLocked { get; set; }
		public virtual bool SelectLockedCellsLocked { get; set; }
		public virtual bool SelectUnlockedCellsLocked { get; set; }
		public virtual bool SheetLocked { get; set; }
		public virtual bool SortLocked { get; set; }
	}
	public partial class XlsCommentsHelper {
		public XlsCommentsHelper() { }
		public static int CountInXlsCellRange(dynamic p0) { return default; }
	}
	public partial class XmlColumnProperties {
		public XmlColumnProperties() { }
		public static dynamic DefaultMapId { get; set; }
		public virtual dynamic Denormalized { get; set; }
		public virtual dynamic MapId { get; set; }
		public virtual dynamic XmlDataType { get; set; }
		public virtual dynamic Xpath { get; set; }
	}
}
