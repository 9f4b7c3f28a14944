// Stand-in for namespace DevExpress.XtraSpreadsheet.API.Native.Implementation (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	public partial class ApiErrorHandler : DevExpress.XtraSpreadsheet.Model.IErrorHandler {
		public ApiErrorHandler() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ErrorHandlingResult HandleError(DevExpress.XtraSpreadsheet.Model.IModelErrorInfo p0) { return default; }
		public virtual dynamic ErrorDescriptionsTable { get; set; }
		public static dynamic Instance { get; set; }
	}
	public partial class CopyWorksheetOperation {
		public CopyWorksheetOperation() { }
		public CopyWorksheetOperation(DevExpress.XtraSpreadsheet.Model.SourceTargetRangesForCopy p0) { }
		public virtual void Execute() { }
		public virtual void PrepereOperationForReuse(DevExpress.XtraSpreadsheet.Model.CopyOperation.ReusablePartsForRangeCopy p0) { }
		public virtual void SetSheetNamesThatAreUsedInBatchCopy(System.Collections.Generic.HashSet<string> p0) { }
		public virtual void SetSheetRenamePairs(System.Collections.Generic.Dictionary<string, string> p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CopyOperation.DefinedNameValidationState DefinedNameCopyState { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual dynamic PasteSpecialOptions { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SheetDefToOuterAreasReplaceMode SheetDefinitionToOuterAreasReplaceMode { get; set; }
		public virtual string SourceWorkbookFilePath { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ICopiedTableNameProvider TableNamePairsFromPreviousOperation { get; set; }
	}
	public partial interface IComparers {
	}
	public partial interface INameWithPostfixPattern {
	}
	public partial interface ISimpleCollection<T> : System.Collections.ICollection, System.Collections.IEnumerable {
	}
	public partial interface IVariantValueConverter {
		dynamic ConvertToObject(DevExpress.XtraSpreadsheet.Model.VariantValue p0, System.Type p1, int p2, bool p3);
		DevExpress.XtraSpreadsheet.Model.VariantValue TryConvertFromObject(object p0);
	}
	public partial interface IWorksheetNameCreationService {
		DevExpress.XtraSpreadsheet.Services.WorksheetNameError VerifyName(string p0, string[] p1);
	}
	public partial class NativeAutoFilterBase {
		public NativeAutoFilterBase() { }
		public NativeAutoFilterBase(DevExpress.XtraSpreadsheet.Model.TableAutoFilter p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p1) { }
		public NativeAutoFilterBase(DevExpress.XtraSpreadsheet.Model.SheetAutoFilter p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p1) { }
		public virtual void CheckValid() { }
		public virtual void Disable() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual bool Enabled { get; set; }
		public virtual dynamic ModelAutoFilter { get; set; }
		public virtual DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet NativeWorksheet { get; set; }
	}
	public partial class NativeAutoFilterColumn : DevExpress.Spreadsheet.AutoFilterColumn {
		public NativeAutoFilterColumn() { }
		public virtual bool IsValid { get; set; }
	}
	public partial class NativeBuiltInFunction : DevExpress.Spreadsheet.IBuiltInFunction {
		public NativeBuiltInFunction() { }
		public NativeBuiltInFunction(DevExpress.XtraSpreadsheet.Model.ISpreadsheetFunction p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbook p1) { }
	}
	public partial class NativeCell : DevExpress.Spreadsheet.Cell {
		public NativeCell() { }
	}
	public partial class NativeCellStyle : DevExpress.XtraSpreadsheet.Style {
		public NativeCellStyle() { }
		public virtual dynamic ModelCellStyle { get; set; }
	}
	public partial class NativeCellValueComparer : System.Collections.Generic.IComparer<DevExpress.Spreadsheet.CellValue> {
		public NativeCellValueComparer() { }
		public NativeCellValueComparer(DevExpress.XtraSpreadsheet.Model.SortVariantValueComparer p0) { }
		public NativeCellValueComparer(DevExpress.XtraSpreadsheet.Model.DescendingSortVariantValueComparer p0) { }
		public virtual int Compare(DevExpress.Spreadsheet.CellValue p0, DevExpress.Spreadsheet.CellValue p1) { return default; }
	}
	public partial class NativeChart : DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeDrawingObject {
		public NativeChart() { }
		public NativeChart(DevExpress.XtraSpreadsheet.Model.Chart p0, object p1) { }
	}
	public partial class NativeChartObject : DevExpress.Spreadsheet.Charts.ChartObject {
		public NativeChartObject() { }
		public NativeChartObject(DevExpress.XtraSpreadsheet.Model.Chart p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbook p1) { }
		public virtual bool IsValid { get; set; }
	}
	public partial class NativeCommentRunCollection : DevExpress.XtraSpreadsheet.Model.CommentRunCollection {
		public NativeCommentRunCollection() { }
		public NativeCommentRunCollection(object p0) { }
	}
	public partial class NativeCompatibilityFunctions : DevExpress.Spreadsheet.ICompatibilityFunctions {
		public NativeCompatibilityFunctions() { }
		internal NativeCompatibilityFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeConditionalFormatting {
		public NativeConditionalFormatting() { }
		public NativeConditionalFormatting(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p0, object p1) { }
		public NativeConditionalFormatting(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p0, DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormatting p1) { }
		public NativeConditionalFormatting(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p0, DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting p1) { }
		public NativeConditionalFormatting(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p0, DevExpress.XtraSpreadsheet.Model.DataBarConditionalFormatting p1) { }
		public NativeConditionalFormatting(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p0, DevExpress.XtraSpreadsheet.Model.ColorScaleConditionalFormatting p1) { }
		public virtual dynamic ModelConditionBase { get; set; }
	}
	public partial class NativeConditionalFormattingIconSetValue : DevExpress.Spreadsheet.ConditionalFormattingIconSetValue {
		public NativeConditionalFormattingIconSetValue() { }
		public NativeConditionalFormattingIconSetValue(object p0, object p1, DevExpress.Spreadsheet.ConditionalFormattingValueOperator p2) { }
	}
	public partial class NativeConditionalFormattingValue : DevExpress.Spreadsheet.ConditionalFormattingValue {
		public NativeConditionalFormattingValue() { }
		public NativeConditionalFormattingValue(object p0, object p1) { }
	}
	public partial class NativeDatabaseFunctions : DevExpress.Spreadsheet.IDatabaseFunctions {
		public NativeDatabaseFunctions() { }
		internal NativeDatabaseFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeDateAndTimeFunctions : DevExpress.Spreadsheet.IDateAndTimeFunctions {
		public NativeDateAndTimeFunctions() { }
		internal NativeDateAndTimeFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeDrawingObject : DevExpress.Spreadsheet.Shape {
		public NativeDrawingObject() { }
		public NativeDrawingObject(object p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p1) { }
		public NativeDrawingObject(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p1) { }
		public virtual void CheckValid() { }
		public virtual System.Collections.Generic.IReadOnlyList<DevExpress.Spreadsheet.Shape> GetChildren() { return default; }
		public virtual void IncrementRotation(int p0) { }
		protected virtual void SetIsValid(bool p0) { }
		public virtual DevExpress.Spreadsheet.ConnectorFormat ConnectorFormat { get; set; }
		public virtual DevExpress.Spreadsheet.ShapeFill Fill { get; set; }
		public virtual bool IsValid { get; set; }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.IDrawingObject ModelDrawing { get; set; }
		public virtual dynamic ModelDrawingObject { get; set; }
		public virtual DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbook NativeWorkbook { get; set; }
		public virtual DevExpress.Spreadsheet.Drawings.ShapeOutline Outline { get; set; }
		public virtual int Rotation { get; set; }
		public virtual DevExpress.Spreadsheet.ShapeGeometry ShapeGeometry { get; set; }
		public virtual DevExpress.Spreadsheet.ShapeText ShapeText { get; set; }
		public virtual DevExpress.Spreadsheet.ShapeType ShapeType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
		public virtual int ZOrderPosition { get; set; }
	}
	public partial class NativeEngineeringFunctions : DevExpress.Spreadsheet.IEngineeringFunctions {
		public NativeEngineeringFunctions() { }
		internal NativeEngineeringFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeFinancialFunctions : DevExpress.Spreadsheet.IFinancialFunctions {
		public NativeFinancialFunctions() { }
		internal NativeFinancialFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeInformationFunctions : DevExpress.Spreadsheet.IInformationFunctions {
		public NativeInformationFunctions() { }
		internal NativeInformationFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeLogicalFunctions : DevExpress.Spreadsheet.ILogicalFunctions {
		public NativeLogicalFunctions() { }
		internal NativeLogicalFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeLookupAndReferenceFunctions : DevExpress.Spreadsheet.ILookupAndReferenceFunctions {
		public NativeLookupAndReferenceFunctions() { }
		internal NativeLookupAndReferenceFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeMargins : DevExpress.Spreadsheet.Margins {
		public NativeMargins() { }
		public NativeMargins(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbook p0, object p1) { }
	}
	public partial class NativeMathAndTrigonometryFunctions : DevExpress.Spreadsheet.IMathAndTrigonometryFunctions {
		public NativeMathAndTrigonometryFunctions() { }
		internal NativeMathAndTrigonometryFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeObjectBase {
		public NativeObjectBase() { }
		public virtual void CheckValid() { }
		protected virtual void SetIsValid(bool p0) { }
		public virtual bool IsValid { get; set; }
		public virtual dynamic ValueObjectCreator { get; set; }
	}
	public partial class NativePicture : DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeDrawingObject {
		public NativePicture() { }
		public NativePicture(DevExpress.XtraSpreadsheet.Model.Picture p0, object p1) { }
	}
	public partial class NativePivotField : DevExpress.Spreadsheet.PivotField {
		public NativePivotField() { }
		public NativePivotField(DevExpress.XtraSpreadsheet.Model.PivotField p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativePivotTable p1, int p2) { }
		public virtual int FieldIndex { get; set; }
		public virtual bool IsValid { get; set; }
		public virtual dynamic ModelItem { get; set; }
		public virtual dynamic ModelPivotTable { get; set; }
		public virtual dynamic Name { get; set; }
	}
	public partial class NativePivotItem : DevExpress.Spreadsheet.PivotItem {
		public NativePivotItem() { }
		public NativePivotItem(object p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativePivotField p1) { }
		public virtual bool IsValid { get; set; }
		public virtual int ItemIndex { get; set; }
	}
	public partial class NativePivotTable {
		public NativePivotTable() { }
		public virtual dynamic ModelItem { get; set; }
	}
	public partial class NativeRange : DevExpress.Spreadsheet.Range {
		public NativeRange() { }
		public NativeRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p1) { }
		public NativeRange(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p1) { }
		public NativeRange(DevExpress.XtraSpreadsheet.Model.CellUnion p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p1) { }
		public NativeRange(DevExpress.XtraSpreadsheet.Model.CellIntervalRange p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase ModelRange { get; set; }
		public virtual dynamic ModelWorkbook { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet ModelWorksheet { get; set; }
		public virtual dynamic Worksheet { get; set; }
	}
	public partial class NativeShapeFill : DevExpress.Spreadsheet.ShapeFill {
		public NativeShapeFill() { }
		public NativeShapeFill(object p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbook p1) { }
		public NativeShapeFill(DevExpress.Office.Drawing.ShapeProperties p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbook p1) { }
		public virtual bool IsValid { get; set; }
	}
	public partial class NativeShapeOutline : DevExpress.Spreadsheet.Drawings.ShapeOutline {
		public NativeShapeOutline() { }
		public NativeShapeOutline(object p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbook p1) { }
		public NativeShapeOutline(object p0, object p1) { }
		public virtual bool IsValid { get; set; }
	}
	public partial class NativeStatisticalFunctions : DevExpress.Spreadsheet.IStatisticalFunctions {
		public NativeStatisticalFunctions() { }
		internal NativeStatisticalFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeTable : DevExpress.XtraSpreadsheet.Model.Table {
		public NativeTable() { }
		public virtual DevExpress.XtraSpreadsheet.Model.Table ModelTable { get; set; }
	}
	public partial class NativeTableCollection {
		public NativeTableCollection() { }
		public virtual int Count { get; set; }
		public virtual dynamic InnerList { get; set; }
	}
	public partial class NativeTextFunctions : DevExpress.Spreadsheet.ITextFunctions {
		public NativeTextFunctions() { }
		internal NativeTextFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeWebFunctions : DevExpress.Spreadsheet.IWebFunctions {
		public NativeWebFunctions() { }
		internal NativeWebFunctions(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbookFunctions p0) { }
	}
	public partial class NativeWorkbook : DevExpress.Spreadsheet.IWorkbook {
		public NativeWorkbook() { }
		public NativeWorkbook(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void CheckValid() { }
		public virtual double ModelUnitsToUnitsF(object p0) { return default; }
		public virtual float ModelUnitsToUnitsF(float p0) { return default; }
		public virtual void Print(int p0) { }
		public virtual void Print(int p0, System.Drawing.Printing.PrinterSettings p1) { }
		public virtual dynamic UnitsToModelUnitsF(float p0) { return default; }
		public virtual dynamic ChartSheets { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic Model { get; set; }
		public virtual dynamic ModelWorkbook { get; set; }
		public virtual dynamic NativeFunctions { get; set; }
		public virtual dynamic NativeSheets { get; set; }
		public virtual dynamic NativeWorksheets { get; set; }
		public virtual dynamic PrintableImplementation { get; set; }
		public virtual dynamic Sheets { get; set; }
		public virtual dynamic UnitConverter { get; set; }
		public virtual dynamic Worksheets { get; set; }
	}
	public partial class NativeWorksheet : DevExpress.Spreadsheet.Worksheet {
		public virtual System.ComponentModel.PropertyDescriptorCollection GetSourceProperties(object p0) { return default; }
		public virtual dynamic Range { get; set; }
		public NativeWorksheet() { }
		public virtual dynamic this[dynamic p0, dynamic p1] { get { return default; } set { } }
		public virtual void CheckValid() { }
		public static bool ContainsPivotTable(DevExpress.Spreadsheet.Range p0) { return default; }
		public virtual DevExpress.Spreadsheet.Range CreateRange(object p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeCell GetCell(string p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase GetModelRange(DevExpress.Spreadsheet.Range p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase GetModelRangeCheckThisWorksheet(DevExpress.Spreadsheet.Range p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetModelSingleRange(DevExpress.Spreadsheet.Range p0) { return default; }
		public virtual dynamic Cells { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel ModelWorkbook { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet ModelWorksheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbook NativeWorkbook { get; set; }
		public virtual dynamic Tables { get; set; }
	}
	public partial class NativeWorksheetHeaderFooterOptions : DevExpress.Spreadsheet.WorksheetHeaderFooterOptions {
		public NativeWorksheetHeaderFooterOptions() { }
		public NativeWorksheetHeaderFooterOptions(object p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbook p1, DevExpress.XtraSpreadsheet.Model.Chartsheet p2) { }
		public virtual bool IsValid { get; set; }
	}
	public partial class TableSortDataOption {
		public TableSortDataOption() { }
	}
	public partial class TableSortOrder {
		public TableSortOrder() { }
	}
}
