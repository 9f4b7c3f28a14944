// Stand-in for namespace DevExpress.Spreadsheet (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Spreadsheet {
	public partial interface ArrowSettings {
	}
	public partial class AutoFilterColumn {
		public AutoFilterColumn() { }
		public virtual void Clear() { }
		public virtual dynamic FilterByTopOrder { get; set; }
		public virtual bool IsTop10Filter { get; set; }
		public virtual dynamic Top10FilterType { get; set; }
		public virtual dynamic TopOrBottomDoubleValue { get; set; }
	}
	public partial interface AutoFilterColumnCollection : System.Collections.IEnumerable {
	}
	public partial interface AverageConditionalFormatting {
	}
	public partial class BindingListAdapterBase {
		public BindingListAdapterBase() { }
		public static System.ComponentModel.IBindingList CreateFromList(System.Collections.IList p0, object p1) { return default; }
		public virtual dynamic OriginalDataSource { get; set; }
		public virtual bool RaisesItemChangedEvents { get; set; }
	}
	public partial class Cell {
		public Cell() { }
		public virtual dynamic ColumnIndex { get; set; }
		public virtual dynamic RowIndex { get; set; }
	}
	public partial interface CellCollection {
	}
	public partial class CellValue {
		public CellValue() { }
		public CellValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0, bool p1, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p2) { }
		public CellValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public CellValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0, object p1) { }
		public CellValue(object p0, object p1, object p2) { }
		public static implicit operator DevExpress.Spreadsheet.CellValue(string p0) { return default; }
		public static implicit operator DevExpress.Spreadsheet.CellValue(System.DateTime p0) { return default; }
		public static implicit operator DevExpress.Spreadsheet.CellValue(System.TimeSpan p0) { return default; }
		public static implicit operator DevExpress.Spreadsheet.CellValue(bool p0) { return default; }
		public static implicit operator DevExpress.Spreadsheet.CellValue(double p0) { return default; }
		public static implicit operator DevExpress.Spreadsheet.CellValue(float p0) { return default; }
		public virtual DevExpress.Spreadsheet.CellValue Clone() { return default; }
		public virtual dynamic BooleanValue { get; set; }
		public virtual dynamic DateTimeValue { get; set; }
		public static DevExpress.Spreadsheet.CellValue Empty { get; set; }
		public static DevExpress.Spreadsheet.CellValue ErrorReference { get; set; }
		public virtual dynamic ErrorValue { get; set; }
		public virtual dynamic ModelVariantValue { get; set; }
		public virtual dynamic NumericValue { get; set; }
		public virtual dynamic TextValue { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public partial interface ChartSheet {
	}
	public partial class ChartSheetCollection {
		public ChartSheetCollection() { }
	}
	public partial interface ChartSheetPrintOptions {
	}
	public enum ChartSheetProtection {
		Content,
		Objects,
	}
	public partial interface ChartSheetView {
	}
	public partial interface ColorScale2ConditionalFormatting {
	}
	public partial interface ColorScale3ConditionalFormatting {
	}
	public partial interface Comment {
	}
	public enum ConditionalFormattingAverageCondition {
	}
	public partial class ConditionalFormattingCustomIcon {
		public ConditionalFormattingCustomIcon() { }
		public virtual dynamic IconIndex { get; set; }
		public virtual dynamic IconSet { get; set; }
	}
	public enum ConditionalFormattingDataBarAxisPosition {
		
	}
	public enum ConditionalFormattingDataBarDirection {
		
	}
	public enum ConditionalFormattingExpressionCondition {
	}
	public partial class ConditionalFormattingIconSetValue {
		public ConditionalFormattingIconSetValue() { }
	}
	public enum ConditionalFormattingRangeCondition {
	}
	public enum ConditionalFormattingRankCondition {
	}
	public enum ConditionalFormattingSpecialCondition {
	}
	public enum ConditionalFormattingTextCondition {
	}
	public enum ConditionalFormattingTimePeriod {
	}
	public partial class ConditionalFormattingValue {
		public ConditionalFormattingValue() { }
	}
	public partial class ConditionalFormattingValueOperator {
		public ConditionalFormattingValueOperator() { }
		public static dynamic GreaterThan { get; set; }
		public static dynamic GreaterThanOrEqual { get; set; }
	}
	public partial interface ConnectorFormat {
	}
	public partial class ConnectorType {
		public ConnectorType() { }
		public virtual DevExpress.Spreadsheet.ConnectorType Curved { get; set; }
		public virtual DevExpress.Spreadsheet.ConnectorType Elbow { get; set; }
		public virtual DevExpress.Spreadsheet.ConnectorType Straight { get; set; }
	}
	public partial interface CustomCellInplaceEditor {
		DevExpress.Spreadsheet.ValueObject Value { get; set; }
	}
	public partial interface CustomCellInplaceEditorCollection : System.Collections.IEnumerable {
	}
	public enum CustomCellInplaceEditorType {
		ComboBox,
	}
	public partial class CustomFunctionEvaluateEventArgs {
		public CustomFunctionEvaluateEventArgs() { }
		public virtual System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.VariantValue> Arguments { get; set; }
		public virtual string Name { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue Result { get; set; }
	}
	public partial interface DataBarConditionalFormatting {
	}
	public partial class DataBindingErrorEventArgs {
		public DataBindingErrorEventArgs() { }
		public DataBindingErrorEventArgs(DevExpress.Spreadsheet.DataBindingErrorType p0, object p1, int p2, int p3) { }
		internal virtual void SetDataBinding(object p0) { }
	}
	public delegate void DataBindingErrorEventHandler(object p0, DevExpress.Spreadsheet.DataBindingErrorEventArgs p1);
	public partial class DataBindingErrorType {
		public DataBindingErrorType() { }
		public static DevExpress.Spreadsheet.DataBindingErrorType BindingRangeHasMergedCells { get; set; }
		public static DevExpress.Spreadsheet.DataBindingErrorType CannotDeleteLastRow { get; set; }
		public static DevExpress.Spreadsheet.DataBindingErrorType CannotInsertRows { get; set; }
		public static DevExpress.Spreadsheet.DataBindingErrorType CannotModifyCellsWithFormulas { get; set; }
		public static DevExpress.Spreadsheet.DataBindingErrorType CannotRemoveRows { get; set; }
		public static DevExpress.Spreadsheet.DataBindingErrorType ColumnCountMismatch { get; set; }
		public static DevExpress.Spreadsheet.DataBindingErrorType DataOutOfSync { get; set; }
		public static DevExpress.Spreadsheet.DataBindingErrorType MaximumNumberOfColumnsExceeded { get; set; }
		public static DevExpress.Spreadsheet.DataBindingErrorType MaximumNumberOfRowsExceeded { get; set; }
	}
	public enum DataSourceEditingOptions {
		ReadOnly,
		AllowEdit,
		AllowNew,
		AllowRemove,
		AllowSort,
	}
	public partial class DataSourceOptionsBase {
		public DataSourceOptionsBase() { }
		public virtual dynamic CellValueConverter { get; set; }
		public virtual bool SkipHiddenColumns { get; set; }
		public virtual bool SkipHiddenRows { get; set; }
	}
	public enum DocumentFormat {
		Undefined,
		Csv,
		Text,
		Xlsx,
		Xltx,
		Xlsm,
		Xltm,
		Xls,
		Xlt,
		OpenXml,
	}
	public partial class DocumentOptions {
		public DocumentOptions() { }
		public DocumentOptions(DevExpress.XtraSpreadsheet.Localization.InnerSpreadsheetDocumentServer p0) { }
	}
	public partial interface ExpressionConditionalFormatting {
	}
	public partial class ExternalDataSourceOptions : DevExpress.Spreadsheet.DataSourceOptionsBase {
		public ExternalDataSourceOptions() { }
		public virtual bool ImportHeaders { get; set; }
	}
	public partial interface FormulaExpressionConditionalFormatting {
	}
	public enum FormulaReplacementMode {
		UseExternalReferences,
	}
	public partial interface HeaderFooterPicture {
	}
	public partial interface IBasePrintable {
		void CreateArea(string p0, DevExpress.XtraPrinting.IBrickGraphics p1);
		void Finalize(DevExpress.Spreadsheet.IPrintingSystem p0, DevExpress.Spreadsheet.ILink p1);
		void Initialize(DevExpress.Spreadsheet.IPrintingSystem p0, DevExpress.Spreadsheet.ILink p1);
	}
	public partial interface IBindingRangeValueConverter {
		dynamic ConvertToObject(DevExpress.Spreadsheet.CellValue p0, System.Type p1, int p2);
		DevExpress.Spreadsheet.CellValue TryConvertFromObject(object p0);
	}
	public partial interface IBuiltInFunction {
	}
	public partial interface ICellValueConverter {
	}
	public partial interface ICompatibilityFunctions {
	}
	public partial interface IconSetConditionalFormatting {
	}
	public enum IconSetType {
	}
	public partial interface ICustomXmlPart {
		string CustomXmlGuid { get; }
		System.Xml.XmlDocument CustomXmlPartDocument { get; }
	}
	public partial interface IDatabaseFunctions {
	}
	public partial interface IDataSourceColumnTypeDetector {
		string GetColumnName(int p0, int p1, DevExpress.Spreadsheet.Range p2);
		System.Type GetColumnType(int p0, int p1, DevExpress.Spreadsheet.Range p2);
	}
	public partial interface IDateAndTimeFunctions {
	}
	public partial interface IEngineeringFunctions {
	}
	public partial interface IFinancialFunctions {
	}
	public partial interface IFunction {
		DevExpress.Spreadsheet.ParameterValue Evaluate(System.Collections.Generic.IList<DevExpress.Spreadsheet.ParameterValue> p0, DevExpress.Spreadsheet.Functions.EvaluationContext p1);
		string GetName(System.Globalization.CultureInfo p0);
		string Name { get; }
		DevExpress.Spreadsheet.Functions.ParameterInfo[] Parameters { get; }
		DevExpress.Spreadsheet.ParameterType ReturnType { get; }
		bool Volatile { get; }
	}
	public partial interface IInformationFunctions {
	}
	public partial interface ILink {
	}
	public partial interface ILogicalFunctions {
	}
	public partial interface ILookupAndReferenceFunctions {
	}
	public partial interface IMathAndTrigonometryFunctions {
	}
	public partial class InternalAPI {
		public virtual void OnTableCollectionClear(object p0) { }
		public virtual void OnBeforeMergedCellsRemoved(object p0, object p1) { }
		public virtual void OnRangeDataSourceDisposed(object p0, object p1) { }
		public virtual void RaiseCellValueChanged(object p0, DevExpress.XtraSpreadsheet.CellValueChangedAction p1) { }
		public virtual void LoadDocumentXlsmContent(System.IO.Stream p0, object p1) { }
		public virtual void LoadDocumentXltmContent(System.IO.Stream p0, object p1) { }
		public virtual void SaveDocumentCsvContent(System.IO.Stream p0, object p1) { }
		public virtual void SaveDocumentXlsContent(System.IO.Stream p0, object p1) { }
		public virtual void SaveDocumentXltxContent(System.IO.Stream p0, object p1) { }
		public virtual void SaveDocumentXltContent(System.IO.Stream p0, object p1) { }
		public virtual void SaveDocumentOpenXmlContent(System.IO.Stream p0, object p1) { }
		public InternalAPI() { }
		public virtual event System.EventHandler<DevExpress.Spreadsheet.RangeDataSourceDisposedEventArgs> RangeDataSourceDisposed;
		public virtual event System.Action<object, DevExpress.Spreadsheet.TableAddEventArgs> TableAdd;
		public virtual event System.Action<object, DevExpress.Spreadsheet.TableCollectionClearEventArgs> TableCollectionClear;
	}
	public partial interface IPrintable : DevExpress.Spreadsheet.IBasePrintable {
		void AcceptChanges();
		bool HasPropertyEditor();
		void RejectChanges();
		void ShowHelp();
		bool SupportsHelp();
		bool CreatesIntersectedBricks { get; }
		System.Windows.Forms.UserControl PropertyEditorControl { get; }
	}
	public partial interface IPrintingSystem {
	}
	public partial interface IStatisticalFunctions {
	}
	public partial interface ITextFunctions {
	}
	public partial interface IUsedNameSet {
		bool ContainsDefinedName(string p0);
		System.Collections.Generic.HashSet<string> TableNames { get; }
	}
	public partial interface IValueType {
	}
	public partial interface IWebFunctions {
	}
	public partial interface IWorkbook {
		dynamic Sheets { get; }
	}
	public partial interface IWorkbookMergeResult {
	}
	public partial class Margins {
		public Margins() { }
	}
	public enum PageOrientation {
		
	}
	public enum ParameterType {
		
	}
	public partial class ParameterValue {
		public ParameterValue() { }
		public ParameterValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorkbook p1) { }
		public ParameterValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
		public static DevExpress.Spreadsheet.ParameterValue ErrorValueNotAvailable { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ModelVariantValue { get; set; }
	}
	public enum PasteSpecial {
		All
	}
	public partial interface PivotCalculatedFieldCollection : System.Collections.ICollection, System.Collections.IEnumerable {
	}
	public partial interface PivotCalculatedItemCollection : System.Collections.ICollection, System.Collections.IEnumerable {
	}
	public partial class PivotField {
		public PivotField() { }
	}
	public partial class PivotItem {
		public PivotItem() { }
	}
	public partial interface PivotItemReferenceCollection {
	}
	public enum Placement {
		
	}
	public partial class Range {
		public Range() { }
		public static implicit operator DevExpress.Spreadsheet.Range(DevExpress.XtraSpreadsheet.Model.Cell p0) { return default; }
		public virtual System.Collections.Generic.IList<DevExpress.Spreadsheet.Range> GetMergedRanges() { return default; }
		public virtual DevExpress.Spreadsheet.Range GetRangeWithAbsoluteReference() { return default; }
		public virtual bool IsIntersecting(object p0) { return default; }
		public virtual dynamic BottomRowIndex { get; set; }
		public virtual dynamic LeftColumnIndex { get; set; }
		public virtual dynamic RightColumnIndex { get; set; }
		public virtual dynamic TopRowIndex { get; set; }
		public virtual dynamic Worksheet { get; set; }
	}
	public partial interface RangeConditionalFormatting {
	}
	public partial class RangeDataSourceDisposedEventArgs {
		public RangeDataSourceDisposedEventArgs() { }
		public virtual dynamic DataSource { get; set; }
		public virtual dynamic Worksheet { get; set; }
	}
	public partial class RangeDataSourceOptions : DevExpress.Spreadsheet.DataSourceOptionsBase {
		public RangeDataSourceOptions() { }
		public virtual System.Collections.Generic.IComparer<DevExpress.Spreadsheet.CellValue> CellValueComparer { get; set; }
		public virtual DevExpress.Spreadsheet.IDataSourceColumnTypeDetector DataSourceColumnTypeDetector { get; set; }
		public virtual DevExpress.Spreadsheet.DataSourceEditingOptions EditingOptions { get; set; }
		public virtual bool PreserveFormulas { get; set; }
		public virtual bool UseFirstRowAsHeader { get; set; }
	}
	public partial class RangeSortEngine {
		public RangeSortEngine() { }
		public RangeSortEngine(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public virtual void Sort(DevExpress.XtraSpreadsheet.Model.CellRange p0, System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.ModelSortField> p1) { }
	}
	public partial interface RankConditionalFormatting {
	}
	public enum ReferenceStyle {
		UseDocumentSettings,
		Default,
		R1C1,
	}
	public partial class ResultTypedList {
		public ResultTypedList() { }
	}
	public partial class RichTextRange {
		public RichTextRange() { }
	}
	public partial class RichTextRun {
		public RichTextRun() { }
		public virtual dynamic Font { get; set; }
		public virtual dynamic Text { get; set; }
	}
	public partial class RichTextRunFont : DevExpress.Spreadsheet.SpreadsheetFont {
		public RichTextRunFont() { }
		public RichTextRunFont(DevExpress.Spreadsheet.SpreadsheetFont p0) { }
		public virtual dynamic Bold { get; set; }
		public virtual dynamic Color { get; set; }
		public virtual dynamic FontStyle { get; set; }
		public virtual dynamic Italic { get; set; }
		public virtual dynamic Name { get; set; }
		public virtual dynamic SchemeStyle { get; set; }
		public virtual dynamic Script { get; set; }
		public virtual dynamic Size { get; set; }
		public virtual dynamic Strikethrough { get; set; }
		public virtual dynamic UnderlineType { get; set; }
	}
	public partial class RichTextString {
		public RichTextString() { }
		public virtual void AddTextRun(object p0, DevExpress.Spreadsheet.RichTextRunFont p1) { }
		public virtual dynamic Runs { get; set; }
		public virtual string Text { get; set; }
	}
	public partial class RowsVisibility {
		public RowsVisibility() { }
		public virtual int GetHiddenRowsCount(int p0, object p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Utils.IRleCollection<bool> GetRange(int p0, object p1) { return default; }
		public virtual void OnRowsVisibilityChange(int p0, object p1, bool p2) { }
		public virtual void SetRange(int p0, DevExpress.XtraSpreadsheet.Utils.IRleCollection<bool> p1) { }
	}
	public partial class ScriptType {
		public ScriptType() { }
		public static dynamic None { get; set; }
		public virtual dynamic Value { get; set; }
	}
	public partial class Shape {
		public Shape() { }
		public virtual int Id { get; set; }
		public virtual dynamic ShapeGeometry { get; set; }
		public virtual dynamic ShapeType { get; set; }
	}
	public partial interface ShapeFill {
	}
	public enum ShapeFillPatternType {
		
	}
	public enum ShapeFillType {
		Auto,
	}
	public partial interface ShapeFormatBase {
	}
	public partial interface ShapeGeometry {
	}
	public partial interface ShapeGradientFill {
	}
	public partial class ShapeGradientType {
		public ShapeGradientType() { }
	}
	public partial interface ShapeOutlineFill {
	}
	public partial interface ShapePatternFill {
	}
	public partial interface ShapeSolidFill {
	}
	public partial interface ShapeText {
	}
	public enum ShapeTextAutoSizeType {
		None, Automatic, Normal, Shape
	}
	public partial class ShapeTextCapsType : DevExpress.Office.DrawingTextCapsType {
		public ShapeTextCapsType() { }
		public static DevExpress.Spreadsheet.ShapeTextCapsType None { get; set; }
	}
	public partial interface ShapeTextFont {
		void SetAuto();
		bool Auto { get; }
		bool Bold { get; set; }
		DevExpress.Spreadsheet.ShapeTextCapsType CapsType { get; set; }
		System.Drawing.Color Color { get; set; }
		bool Italic { get; set; }
		string Name { get; set; }
		DevExpress.Spreadsheet.ScriptType Script { get; set; }
		double Size { get; set; }
		DevExpress.Spreadsheet.ShapeTextStrikeType StrikeType { get; set; }
		DevExpress.Spreadsheet.ShapeTextUnderlineType UnderlineType { get; set; }
	}
	public enum ShapeTextHorizontalAnchorType {
		None, Center
	}
	public partial class ShapeTextHorizontalOverflowType {
		public ShapeTextHorizontalOverflowType() { }
	}
	public partial class ShapeTextOrientationType {
		public ShapeTextOrientationType() { }
	}
	public enum ShapeTextParagraphAlignment {
		Left
	}
	public partial class ShapeTextParagraphFormat {
		public ShapeTextParagraphFormat() { }
		public virtual dynamic DrawingTextSpacingValueType { get; set; }
	}
	public partial class ShapeTextRange {
		public ShapeTextRange() { }
		public virtual dynamic DrawingTextCharacterPropertiesHelper { get; set; }
	}
	public partial class ShapeTextReadingOrderType {
		public ShapeTextReadingOrderType() { }
		public static DevExpress.Spreadsheet.ShapeTextReadingOrderType LeftToRight { get; set; }
		public static DevExpress.Spreadsheet.ShapeTextReadingOrderType RightToLeft { get; set; }
	}
	public partial class ShapeTextStrikeType {
		public ShapeTextStrikeType() { }
		public static implicit operator DevExpress.Office.Drawing.DrawingTextStrikeType(DevExpress.Spreadsheet.ShapeTextStrikeType p0) { return default; }
		public static DevExpress.Spreadsheet.ShapeTextStrikeType None { get; set; }
	}
	public partial class ShapeTextUnderlineType {
		public ShapeTextUnderlineType() { }
		public static implicit operator DevExpress.Office.Drawing.DrawingTextUnderlineType(DevExpress.Spreadsheet.ShapeTextUnderlineType p0) { return default; }
		public static DevExpress.Spreadsheet.ShapeTextUnderlineType None { get; set; }
	}
	public partial class ShapeTextVerticalAnchorType {
		public ShapeTextVerticalAnchorType() { }
	}
	public partial class ShapeTextVerticalOverflowType {
		public ShapeTextVerticalOverflowType() { }
	}
	public partial class ShapeTextWarpFormat {
		public ShapeTextWarpFormat() { }
	}
	public partial class ShapeType {
		public ShapeType() { }
		public static dynamic Chart { get; set; }
		public static dynamic Connector { get; set; }
		public static dynamic Group { get; set; }
		public virtual DevExpress.Spreadsheet.ShapeType Shape { get; set; }
	}
	public partial class Sheet : DevExpress.Spreadsheet.Worksheet {
		public Sheet() { }
		public virtual dynamic SheetType { get; set; }
	}
	public partial interface SheetAutoFilter {
	}
	public partial class SheetCancelEventArgsBase {
		public SheetCancelEventArgsBase() { }
		public SheetCancelEventArgsBase(string p0) { }
	}
	public partial interface SheetCollection : System.Collections.Generic.IEnumerable<DevExpress.Spreadsheet.Sheet> {
	}
	public partial class SheetRemovingEventArgs {
		public SheetRemovingEventArgs() { }
		public SheetRemovingEventArgs(object p0) { }
		public virtual bool Cancel { get; set; }
	}
	public partial class SortConditionCollection {
		public SortConditionCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.SortCondition this[int p0] { get { return default; } set { } }
		public virtual int Count { get; set; }
	}
	public partial interface SpecialConditionalFormatting {
	}
	public partial class SpreadsheetFont {
		public SpreadsheetFont() { }
	}
	public partial interface SpreadsheetFontProperties {
		bool? Bold { get; set; }
		System.Drawing.Color? Color { get; set; }
		DevExpress.Spreadsheet.SpreadsheetFontStyle? FontStyle { get; set; }
		bool? Italic { get; set; }
		string Name { get; set; }
		DevExpress.Office.Model.FontSchemeStyles SchemeStyle { get; set; }
		DevExpress.Spreadsheet.ScriptType Script { get; set; }
		double? Size { get; set; }
		bool? Strikethrough { get; set; }
		DevExpress.Spreadsheet.UnderlineType UnderlineType { get; set; }
	}
	public enum SpreadsheetFontStyle {
		Regular,
		Italic,
		Bold,
		BoldItalic,
	}
	public partial class SpreadsheetImageSource {
		public SpreadsheetImageSource() { }
		public virtual DevExpress.Office.Utils.OfficeImage CreateImage(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { return default; }
	}
	public partial class SpreadsheetMailMergeOptions {
		public SpreadsheetMailMergeOptions() { }
	}
	public partial class Table {
		public Table() { }
	}
	public partial class TableAddEventArgs {
		public TableAddEventArgs() { }
		public virtual DevExpress.XtraSpreadsheet.Model.Table Table { get; set; }
		public virtual dynamic Worksheet { get; set; }
	}
	public partial interface TableAutoFilter {
	}
	public partial class TableCollectionClearEventArgs {
		public TableCollectionClearEventArgs() { }
		public virtual dynamic Worksheet { get; set; }
	}
	public partial class TableRowCollection {
		public TableRowCollection() { }
	}
	public partial interface TextConditionalFormatting {
	}
	public partial interface TimePeriodConditionalFormatting {
	}
	public partial class UnderlineType {
		public UnderlineType() { }
		public virtual dynamic Value { get; set; }
	}
	public partial class ValueObject {
		public ValueObject() { }
		public ValueObject(string p0, string p1) { }
		public static DevExpress.Spreadsheet.ValueObject Empty { get; set; }
		public virtual string Formula { get; set; }
		public virtual dynamic FormulaInvariant { get; set; }
		public virtual bool IsBoolean { get; set; }
		public virtual bool IsEmpty { get; set; }
		public virtual bool IsFormula { get; set; }
		public virtual bool IsNumeric { get; set; }
		public virtual bool IsRange { get; set; }
		public virtual bool IsText { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue ModelValue { get; set; }
		public virtual DevExpress.Spreadsheet.Range RangeValue { get; set; }
	}
	public partial interface WorkbookFunctions {
	}
	public partial class Worksheet {
		public Worksheet() { }
	}
	public partial class WorksheetCopyOptions {
		public WorksheetCopyOptions() { }
		public virtual dynamic InvalidFormulaReplacementMode { get; set; }
		public virtual bool OverwriteProtectionOnLockedWorksheet { get; set; }
		public virtual dynamic PasteOptions { get; set; }
		public virtual System.Collections.Generic.Dictionary<string, string> ReferencedSheetMappings { get; set; }
	}
	public partial interface WorksheetDataBindingCollection {
	}
	public partial class WorksheetHeaderFooterOptions {
		public WorksheetHeaderFooterOptions() { }
	}
	public partial class WorksheetPrintTitleOptions {
		public WorksheetPrintTitleOptions() { }
	}
	public partial interface WorksheetTableDataBinding {
	}
	public enum WorksheetVisibilityType {
		
	}
}
