// Stand-in for namespace DevExpress.SyvoRia (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia {
	public partial class CellEditorCommitMode {
		public CellEditorCommitMode() { }
		public static dynamic Always { get; set; }
		public static dynamic Auto { get; set; }
	}
	public partial class CellValueChangedAction {
		public CellValueChangedAction() { }
	}
	public enum DisplayTextIndentType {
		Icon,
		Pivot,
		Normal,
	}
	public partial class DocumentCapability {
		public DocumentCapability() { }
		public static dynamic Default { get; set; }
		public static DevExpress.SyvoRia.DocumentCapability Enabled { get; set; }
		public static dynamic Hidden { get; set; }
	}
	public partial class FormulaAutoCompleteSearchMode {
		public FormulaAutoCompleteSearchMode() { }
		public static dynamic StartsWith { get; set; }
	}
	public partial class FunctionDateIntlBase {
		public FunctionDateIntlBase() { }
		protected virtual DevExpress.SyvoRia.Model.VariantValue EvaluateCore(System.Collections.Generic.IList<DevExpress.SyvoRia.Model.VariantValue> p0, DevExpress.SyvoRia.Model.WorkbookDataContext p1) { return default; }
		public virtual DevExpress.SyvoRia.Model.VariantValue GetWeekdays(System.Collections.Generic.IList<DevExpress.SyvoRia.Model.VariantValue> p0, DevExpress.SyvoRia.Model.WorkbookDataContext p1, int[] p2, bool p3) { return default; }
		public virtual bool IsWorkdayCore(int[] p0, int p1, DevExpress.SyvoRia.Model.WorkbookDataContext p2) { return default; }
		public virtual DevExpress.SyvoRia.Model.VariantValue ToSerialNumber(DevExpress.SyvoRia.Model.VariantValue p0, DevExpress.SyvoRia.Model.WorkbookDataContext p1) { return default; }
		public virtual int Code { get; set; }
		public virtual string Name { get; set; }
		public virtual DevExpress.SyvoRia.Model.FunctionParameterCollection Parameters { get; set; }
		public virtual DevExpress.SyvoRia.Model.OperandDataType ReturnDataType { get; set; }
	}
	public partial class FunctionWorkdayIntl {
		public FunctionWorkdayIntl() { }
		protected virtual DevExpress.SyvoRia.Model.VariantValue EvaluateCore(System.Collections.Generic.IList<DevExpress.SyvoRia.Model.VariantValue> p0, DevExpress.SyvoRia.Model.WorkbookDataContext p1) { return default; }
		public virtual int Code { get; set; }
		public virtual string Name { get; set; }
		public virtual DevExpress.SyvoRia.Model.FunctionParameterCollection Parameters { get; set; }
	}
	public partial class Guard {
		public Guard() { }
		public static void ArgumentIsInRange(int p0, int p1, int p2, string p3) { }
		public static void ArgumentIsNotNullOrEmpty(string p0, string p1) { }
		public static void ArgumentNonNegative(int p0, string p1) { }
		public static void ArgumentNonNegative(float p0, string p1) { }
		public static void ArgumentNonNegative(short p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.IDataComponent p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.CellRange p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.FontInfoStringMeasurer p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.PreliminaryDocumentLayout p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.DocumentLayoutCache p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.InternalSheetBase p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.IList<DevExpress.SyvoRia.PrintLayoutEngine.IPageSet> p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.PreliminaryPageSetGrid p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.RangeFormatCache p0, string p1) { }
		public static void ArgumentNotNull(object p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Localization.IInnerSpreadsheetControlOwner p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Services.IDefinedNameValidator p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Spreadsheet.IUsedNameSet p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.DocumentModel p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.API.Native.Implementation.NativeWorksheet p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.DataValidationCollection p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.ISpreadsheetControl p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.RowCellsFormat p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.Page p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.IPageSet p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.List<DevExpress.SyvoRia.PrintLayoutEngine.PreliminaryPageRowInfo> p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.PageSetGridOffsets p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.PageSetGrids p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.RangeFormat p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Forms.ConditionalFormattingRuleViewModelBase p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.List<DevExpress.SyvoRia.Localization.EditGroupInfo> p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.CellRangeBase p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Office.Model.ColorModelInfo p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Localization.SpreadsheetView p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.API.Native.Implementation.NativeTable p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.API.Native.Implementation.NativeWorkbook p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.Chartsheet p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Internal.CustomCellInplaceEditorInfo p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Spreadsheet.ChartSheet p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.Comment p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.HFPicture p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.API.Native.Implementation.NativePivotField p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Spreadsheet.Range p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.API.Native.Implementation.NativePivotTable p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Layout.PreliminaryPage p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Office.Drawing.FontInfoMeasurer p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Office.Drawing.FontInfo p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Spreadsheet.Sheet p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ICell p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Layout.PageGrid p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.IDrawingObject p0, string p1) { }
		public static void ArgumentNotNull(System.IO.BinaryReader p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Office.Utils.OfficeArtRecordHeader p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ActiveXPictureObject p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ConnectionShapeContainer p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ICopiedTableNameProvider p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.IActiveXObjectPropertyOwner p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.DifferentialFormat p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ActiveXControlData p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.SlicerFloatingObject p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.FormControlProperties p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ConnectionShape p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.WorkbookDataContext p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.IComparer<DevExpress.Spreadsheet.CellValue> p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Import.OpenXml.FormControlCreator p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Office.Utils.OfficeImage p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.PictureInfo p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.DrawingObject p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.Row p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.VmlAnchorData p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.IDrawingObjectsContainer p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.DocumentCustomProperty p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Spreadsheet.CellValue p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Office.Drawing.IFloatingContainer p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ConnectionShapeProperties p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.MergedDifferentialFormat p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.PivotTable p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.IErrorHandler p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ChartsheetProperties p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Office.IDocumentModelPart p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.IList<System.Collections.Generic.IComparer<DevExpress.SyvoRia.Model.Row>> p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.HFPictureCollection p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Import.ExternalDdeLinkValue p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ExternalWorkbook p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ImportCellFormatInfo p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.TableColumn p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.TableInfo p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.HFPictureInfo p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.DrawingObjectInfo p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.IConnectionSiteProvider p0, string p1) { }
		internal static void ArgumentNotNull(DevExpress.SyvoRia.Model.ConnectorList p0, string p1) { }
		internal static void ArgumentNotNull(DevExpress.SyvoRia.Model.ConnectionSiteValue p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.IDataReference p0, string p1) { }
		public static void ArgumentNotNull(int[] p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.IChart p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.IComparer<DevExpress.SyvoRia.Model.VariantValue> p0, string p1) { }
		public static void ArgumentNotNull(System.Globalization.CultureInfo p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ModelShapeInfo p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ModelShape p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.SimpleTextBox p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.List<DevExpress.SyvoRia.Model.CellRange> p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Utils.IRowCellsFormat p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.IBorderLineBoxes p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Utils.IRowCellsFormatEnumerator p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.BorderDirectionBase p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.IEnumerator<DevExpress.SyvoRia.Model.ICell> p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.BorderSideAccessor p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.SmartArtDiagram p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.PageSetGrid p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.PrintLayoutEngine.IPageBreaksChecker p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.PageBreakCollection p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.Worksheet p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.IEnumerator<DevExpress.SyvoRia.Model.Row> p0, string p1) { }
		public static void ArgumentNotNull(System.Action<DevExpress.SyvoRia.PrintLayoutEngine.PageGridItem> p0, string p1) { }
		public static void ArgumentNotNull(System.Predicate<DevExpress.SyvoRia.PrintLayoutEngine.PageGridItem> p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Layout.RangeFormatCache p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.List<DevExpress.SyvoRia.Layout.BorderLineBox> p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Layout.RowCellsFormat p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Forms.FormatCellsFormProperties p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Export.SheetDefinitionWalkerXls p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.Spreadsheet.WorksheetCopyOptions p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.CopyOperation.SourceSheetDefinitionToTargetCache p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.ICopyEverythingArguments p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.IFormulaModificationPart p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.CopyOperation.DefinedNameValidationState p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.CopyOperation.ExternalReferencesHelper p0, string p1) { }
		public static void ArgumentNotNull(System.Collections.Generic.ISet<string> p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.DalratraPrinting.Export.Web.IScriptContainer p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.CopyOperation.ExternalReferencesHelperArgs p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Layout.RangeFormat p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.TableStyleCollection p0, string p1) { }
		public static void ArgumentNotNull(DevExpress.SyvoRia.Model.TableStyle p0, string p1) { }
		public static void ArgumentPositive(int p0, string p1) { }
		public static void ArgumentPositive(object p0, string p1) { }
		public static void ArgumentPositive(float p0, string p1) { }
	}
	public partial class HighDpiUnitCalculator {
		public HighDpiUnitCalculator() { }
		public static int GetCorrectedSize(int p0) { return default; }
		public static dynamic GetScaleFactor() { return default; }
	}
	public partial interface IClipboardProvider {
		void Clear();
		bool ContainsData(string p0);
		System.Windows.Forms.IDataObject GetDataObject();
		void SetDataObject(object p0, bool p1);
	}
	public partial interface IHelperParsedThing {
	}
	public partial interface IIndexedObject {
		dynamic Index { get; set; }
	}
	public partial interface IIndexedObjectColumns {
		int RowIndex { get; set; }
	}
	public partial interface IPageGridScaleMethod {
	}
	public partial interface IPivotCalculatedItemNameCreationService {
		string GetNewName(string[] p0);
		string GetUniqueName(string p0, string[] p1);
	}
	public partial interface IRowFormatProviderEnumerator {
		bool MoveNext();
		int ColumnIndex { get; }
		DevExpress.SyvoRia.PrintLayoutEngine.FormatProvider Current { get; }
	}
	public partial interface ISpreadsheetControl {
		dynamic CreateCommand(object p0);
		void ShowAddDataSourceForm(System.Action<object> p0);
		void ShowConditionalFormattingRulesManagerForm(DevExpress.SyvoRia.Forms.ConditionalFormattingRulesManagerViewModel p0);
		void ShowFormatPictureForm(DevExpress.SyvoRia.Forms.FormatPictureViewModel p0);
		bool ShowInsertHFPictureDialog(bool p0);
		void ShowInsertSheetForm(DevExpress.SyvoRia.Forms.InsertSheetViewModel p0);
		void ShowMailMergePreviewForm();
		void ShowNewEditConditionalFormattingRuleForm(DevExpress.SyvoRia.Forms.NewConditionalFormattingRuleViewModel p0);
		bool ShowOkCancelMessage(string p0);
		void ShowOutlineSettingsForm(DevExpress.SyvoRia.Model.OutlineSettingsViewModel p0);
		void ShowSelectDataMemberForm(DevExpress.SyvoRia.Commands.SelectDataMemberViewModel p0);
		void ShowSheetActivationForm(DevExpress.SyvoRia.Forms.SheetActivationViewModel p0);
		void ShowSimpleFilterForm(DevExpress.SyvoRia.Localization.SimpleFilterViewModel p0);
		System.Windows.Forms.DialogResult ShowSortWarningDialog();
		void ShowTop10FilterForm(DevExpress.SyvoRia.Localization.Top10FilterViewModel p0);
		void ShowViewZoomForm(DevExpress.SyvoRia.Forms.ViewZoomViewModel p0);
		void ShowWarningMessage(string p0);
		bool ShowYesNoMessage(string p0);
		dynamic Document { get; }
		dynamic InnerControl { get; }
		dynamic InnerDocumentServer { get; }
		System.Drawing.Rectangle LayoutViewBounds { get; }
	}
	public partial interface ISpreadsheetPasteSource {
	}
	public partial class NodeBase {
		public NodeBase() { }
		public NodeBase(int p0, int p1, int p2, int p3) { }
		public NodeBase(object p0, object p1, object p2, object p3) { }
		public virtual void ChangeCoordinate(DevExpress.SyvoRia.Utils.Trees.Node p0) { }
		public virtual void ChangeCoordinate(object p0) { }
		public virtual dynamic Union(DevExpress.SyvoRia.Utils.Trees.Node p0, DevExpress.SyvoRia.Utils.Trees.Node p1) { return default; }
		public virtual dynamic ColumnIndex { get; set; }
		public virtual dynamic Height { get; set; }
		public virtual dynamic LastColumnIndex { get; set; }
		public virtual dynamic LastRowIndex { get; set; }
		public virtual dynamic RowIndex { get; set; }
		public virtual dynamic Width { get; set; }
	}
	public partial class PivotSxNameThingItemMoveVisitor {
		public PivotSxNameThingItemMoveVisitor() { }
		public PivotSxNameThingItemMoveVisitor(int p0, int p1) { }
	}
	public partial class PivotTableErrorHandledCommand {
		public PivotTableErrorHandledCommand() { }
		public PivotTableErrorHandledCommand(DevExpress.SyvoRia.Model.PivotTable p0, DevExpress.SyvoRia.Model.IErrorHandler p1) { }
		public virtual bool Execute() { return default; }
		protected internal virtual void ExecuteCore() { }
		public virtual bool HandleError(DevExpress.SyvoRia.Model.ModelErrorInfo p0) { return default; }
		protected internal virtual bool Validate() { return default; }
		public virtual dynamic DataContext { get; set; }
		public virtual dynamic DocumentModel { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual dynamic HistoryHelper { get; set; }
		public virtual dynamic PivotAxis { get; set; }
		public virtual dynamic PivotSubtotalType { get; set; }
		public virtual dynamic PivotTable { get; set; }
	}
	public partial class ShiftableCollectionAfterModificationEventArgs {
		public ShiftableCollectionAfterModificationEventArgs() { }
		public ShiftableCollectionAfterModificationEventArgs(int p0, int p1) { }
	}
	public delegate void ShiftableCollectionAfterModificationEventHandler(object p0, DevExpress.SyvoRia.ShiftableCollectionAfterModificationEventArgs p1);
	public partial class SpreadsheetDecryptionError {
		public SpreadsheetDecryptionError() { }
	}
	public partial class Style {
		public Style() { }
		public static dynamic TextAlignment { get; set; }
	}
	public partial class TransposedVariantArray {
		public TransposedVariantArray() { }
		public TransposedVariantArray(object p0) { }
	}
	public partial class UnitConverter {
		public UnitConverter() { }
		public static object DegreeToModelUnits(int p0) { return default; }
		public static int ModelUnitsToDegree(dynamic p0) { return default; }
	}
	public partial class WorksheetDatabaseFunctionBase {
		public WorksheetDatabaseFunctionBase() { }
		protected virtual DevExpress.SyvoRia.Model.VariantValue CalculateFieldIndex(DevExpress.SyvoRia.Model.CellRange p0, DevExpress.SyvoRia.Model.VariantValue p1, DevExpress.SyvoRia.Model.WorkbookDataContext p2) { return default; }
		protected virtual DevExpress.SyvoRia.Model.FunctionResult CreateInitialFunctionResult(DevExpress.SyvoRia.Model.WorkbookDataContext p0) { return default; }
		public virtual int Code { get; set; }
		public virtual string Name { get; set; }
		public virtual DevExpress.SyvoRia.Model.FunctionParameterCollection Parameters { get; set; }
		public virtual DevExpress.SyvoRia.Model.OperandDataType ReturnDataType { get; set; }
	}
}
