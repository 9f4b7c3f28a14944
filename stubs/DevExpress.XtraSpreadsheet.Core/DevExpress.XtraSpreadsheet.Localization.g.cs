// Stand-in for namespace DevExpress.XtraSpreadsheet.Localization (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Localization {
	public partial class CellMergeCommand : DevExpress.XtraSpreadsheet.Localization.CellUnmergeCommand {
		public CellMergeCommand() { }
		public CellMergeCommand(object p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, bool p2, object p3, object p4) { }
	}
	public enum CellReferenceStyle {
		A1, R1C1
	}
	public partial class CellUnmergeCommand {
		public CellUnmergeCommand() { }
		public CellUnmergeCommand(object p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, object p2) { }
		public virtual void Execute() { }
		public virtual dynamic ForceAlignment { get; set; }
	}
	public partial class ChartsheetCollectionChangedEventArgs {
		public ChartsheetCollectionChangedEventArgs() { }
		public ChartsheetCollectionChangedEventArgs(DevExpress.XtraSpreadsheet.Model.Chartsheet p0, int p1) { }
		public virtual dynamic Index { get; set; }
	}
	public delegate void ChartsheetCollectionChangedEventHandler(DevExpress.XtraSpreadsheet.Model.ChartsheetCollection p0, DevExpress.XtraSpreadsheet.Localization.ChartsheetCollectionChangedEventArgs p1);
	public partial class ChartsheetMovedEventArgs {
		public ChartsheetMovedEventArgs() { }
		public ChartsheetMovedEventArgs(DevExpress.XtraSpreadsheet.Model.Chartsheet p0, int p1, int p2) { }
		public virtual int NewIndex { get; set; }
		public virtual dynamic OldIndex { get; set; }
	}
	public delegate void ChartsheetMovedEventHandler(DevExpress.XtraSpreadsheet.Model.ChartsheetCollection p0, DevExpress.XtraSpreadsheet.Localization.ChartsheetMovedEventArgs p1);
	public partial class ChartViewWithVaryColors {
		public ChartViewWithVaryColors() { }
	}
	public partial class CommentMouseHandlerStateBase {
		public virtual DevExpress.XtraSpreadsheet.ISpreadsheetControl Control { get; set; }
		public CommentMouseHandlerStateBase() { }
		public CommentMouseHandlerStateBase(DevExpress.XtraSpreadsheet.Mouse.SpreadsheetMouseHandler p0, DevExpress.XtraSpreadsheet.Layout.SpreadsheetHitTestResult p1) { }
		protected internal virtual DevExpress.XtraSpreadsheet.Layout.SpreadsheetCursor CalculateMouseCursor() { return default; }
		protected internal virtual System.Drawing.Rectangle CalculateVisualFeedbackBounds(System.Drawing.Rectangle p0, int p1, int p2) { return default; }
		protected internal virtual void CommitChanges(System.Drawing.Point p0) { }
		public virtual dynamic Box { get; set; }
		public virtual dynamic CurrentPoint { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic SpreadsheetCursors { get; set; }
		public virtual dynamic StartPoint { get; set; }
	}
	public partial class ConditionalFormattingRuleCreator {
		public ConditionalFormattingRuleCreator() { }
		public ConditionalFormattingRuleCreator(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingRuleViewModelBase p0, object p1) { }
		public virtual dynamic Create() { return default; }
	}
	public partial class CsvDocumentImporter {
		public CsvDocumentImporter() { }
		public virtual DevExpress.XtraSpreadsheet.Localization.IImporterOptions SetupLoading() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.FileDialogFilter Filter { get; set; }
		public virtual DevExpress.Spreadsheet.DocumentFormat Format { get; set; }
		public virtual dynamic TxtDocumentExporter { get; set; }
	}
	public partial class XtraLocalizer<T> {
		public XtraLocalizer() { }
		public static implicit operator DevExpress.XtraSpreadsheet.Localization.XtraLocalizer<T>(DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetFunctionArgumentsDescriptionsResLocalizer p0) { return default; }
		public static implicit operator DevExpress.XtraSpreadsheet.Localization.XtraLocalizer<T>(DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetResLocalizer p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraLocalizer<DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId> CreateResXLocalizer() { return default; }
		public static void SetActiveLocalizerProvider(DevExpress.Utils.Localization.Internal.DefaultActiveLocalizerProvider<DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetFunctionArgumentDescriptionStringId> p0) { }
		public static void SetActiveLocalizerProvider(DevExpress.Utils.Localization.Internal.DefaultActiveLocalizerProvider<DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId> p0) { }
		public static dynamic Active { get; set; }
	}
	public partial class DocumentUnit {
		public DocumentUnit() { }
		public static dynamic Centimeter { get; set; }
		public static dynamic Inch { get; set; }
	}
	public partial class EditGroupInfo {
		public EditGroupInfo() { }
	}
	public partial class EditingMergeCellsCommandBase {
		public virtual dynamic Selection { get; set; }
		public EditingMergeCellsCommandBase() { }
		public EditingMergeCellsCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected internal virtual void BeforeModifying() { }
		protected internal virtual void Modify(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		protected virtual void ModifyCore(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		protected virtual bool WillOverrideCellValues(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual bool WillOverrideCellValues(object p0) { return default; }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual dynamic MergeCellsMode { get; set; }
	}
	public partial class FileDialogFilter {
		public FileDialogFilter() { }
		public FileDialogFilter(string p0, string p1) { }
		public FileDialogFilter(string p0, string[] p1) { }
	}
	public partial class FilterDynamicCommandBase {
		public FilterDynamicCommandBase() { }
		public FilterDynamicCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.DynamicFilterType FilterType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class FilterValueNode {
		public FilterValueNode() { }
		public virtual bool IsChecked { get; set; }
	}
	public partial class FormatBordersCommandBase {
		public FormatBordersCommandBase() { }
		public FormatBordersCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.MergedBorderInfo BorderModifier { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic LineColor { get; set; }
		public virtual dynamic LineStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual bool UseOfficeImage { get; set; }
	}
	public partial class FormatCellsCommandBase {
		public FormatCellsCommandBase() { }
		public FormatCellsCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.FormatCellsFormInitialTabPage InitialTabPage { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class FormatNumberIncreaseDecreaseDecimalCommand {
		public FormatNumberIncreaseDecreaseDecimalCommand() { }
		public FormatNumberIncreaseDecreaseDecimalCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected internal virtual string ProcessFormat(string p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		internal virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class FormControllerParameters {
		public FormControllerParameters() { }
		public FormControllerParameters(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual dynamic Control { get; set; }
	}
	public partial class FormulaParser {
		public FormulaParser() { }
	}
	public partial class Function {
		public Function() { }
	}
	public partial class FunctionPresentation {
		public FunctionPresentation() { }
	}
	public partial class FunctionsSpecificAggregateFunctionCommand {
		public FunctionsSpecificAggregateFunctionCommand() { }
		public FunctionsSpecificAggregateFunctionCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0, string p1) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class GroupCommand {
		public GroupCommand() { }
		public GroupCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(bool p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
	}
	public partial class HotZoneCollection {
		public HotZoneCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual int Count { get; set; }
	}
	public partial interface IConditionalFormattingFormulaVisitor {
	}
	public partial interface IExporterOptions {
	}
	public partial interface IImporterOptions {
	}
	public partial interface IInnerSpreadsheetControlOwner {
	}
	public partial class InnerCommentInplaceEditor {
		public InnerCommentInplaceEditor() { }
		public virtual void Commit() { }
		public virtual void Deactivate() { }
	}
	public partial class InnerDataValidationInplaceEditor {
		public InnerDataValidationInplaceEditor() { }
		public virtual void Commit() { }
		public virtual void Deactivate() { }
	}
	public partial class InnerSpreadsheetDocumentServer {
		public InnerSpreadsheetDocumentServer() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual void ResetPrintableImplementation(bool p0, int p1) { }
	}
	public partial class InsertChartAreaCommandBase {
		public InsertChartAreaCommandBase() { }
		public InsertChartAreaCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual void SetupView3D(DevExpress.XtraSpreadsheet.Model.View3DOptions p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.ChartGrouping Grouping { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		protected virtual bool Is3D { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.ChartViewType ViewType { get; set; }
	}
	public partial class InsertChartBubbleCommandBase {
		public InsertChartBubbleCommandBase() { }
		public InsertChartBubbleCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		protected virtual bool Is3D { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class InsertChartDoughnut2DCommand {
		public InsertChartDoughnut2DCommand() { }
		public InsertChartDoughnut2DCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual int ExplosionPercent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class InsertChartPie3DCommand {
		public InsertChartPie3DCommand() { }
		public InsertChartPie3DCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual int ExplosionPercent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class InsertChartPieCommandBase {
		public InsertChartPieCommandBase() { }
		public InsertChartPieCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual bool AreSeriesCompatible(object p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Localization.ChartViewWithVaryColors CreateChartViewCore(DevExpress.XtraSpreadsheet.Model.IChart p0) { return default; }
		protected internal virtual bool IsCompatibleView(DevExpress.XtraSpreadsheet.Model.IChartView p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual int ExplosionPercent { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class InsertChartScatterCommandBase {
		public InsertChartScatterCommandBase() { }
		public InsertChartScatterCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.ScatterChartStyle ScatterStyle { get; set; }
	}
	public partial class MailMergeOrientationModeCommand {
		public MailMergeOrientationModeCommand() { }
		public MailMergeOrientationModeCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual bool Horizontal { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class ModifyTableCommandBase {
		public ModifyTableCommandBase() { }
		public ModifyTableCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected internal virtual void ExecuteCore() { }
		public virtual void ModifySelectedTable(DevExpress.XtraSpreadsheet.Model.Table p0) { }
		protected virtual void ModifyState(DevExpress.XtraSpreadsheet.Model.Table p0, DevExpress.Utils.Commands.ICommandUIState p1) { }
		protected virtual void ModifyTable(DevExpress.XtraSpreadsheet.Model.Table p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.Table TryGetSelectedTable() { return default; }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		internal virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IErrorHandler ErrorHandler { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual dynamic Protection { get; set; }
		protected virtual bool ProtectionOption { get; set; }
	}
	public partial class PaddingInfo {
		public PaddingInfo() { }
		public PaddingInfo(int p0, int p1, int p2, int p3) { }
	}
	public partial class PageSetupViewModel {
		public PageSetupViewModel() { }
	}
	public partial class PasteCommandBase {
		public PasteCommandBase() { }
		public PasteCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0, DevExpress.XtraSpreadsheet.Commands.IPasteSelectionParameters p1) { }
		public virtual bool CanExecute() { return default; }
		protected internal virtual bool ChangeSelection() { return default; }
		protected internal virtual bool IsDataAvailable() { return default; }
		protected internal virtual void PerformModifyModel() { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		internal virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.Spreadsheet.DocumentFormat Format { get; set; }
		public virtual string MenuCaption { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual dynamic PasteSource { get; set; }
	}
	public partial class PasteCsvText : DevExpress.XtraSpreadsheet.Model.PasteContentWorksheetCommand {
		public PasteCsvText() { }
		public PasteCsvText(object p0, object p1, DevExpress.XtraSpreadsheet.Commands.IPasteSelectionParameters p2) { }
	}
	public partial class PasteImageCommand {
		public PasteImageCommand() { }
		public PasteImageCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0, DevExpress.XtraSpreadsheet.Commands.IPasteSelectionParameters p1) { }
		protected internal virtual System.Drawing.Image AquireImage() { return default; }
		protected internal virtual bool IsDataAvailable() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual dynamic MetafileHelper { get; set; }
		public virtual dynamic OfficeDataFormats { get; set; }
		public virtual dynamic PasteSource { get; set; }
	}
	public partial class PredefinedFontSizeCollection {
		public PredefinedFontSizeCollection() { }
		public virtual double this[int p0] { get { return default; } set { } }
		public virtual int Count { get; set; }
	}
	public partial class SetGroupCommand {
		public SetGroupCommand() { }
		public SetGroupCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Localization.EditGroupInfo> p0) { }
	}
	public partial class SetRangeCommand {
		public SetRangeCommand() { }
		public SetRangeCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual bool AllowIntersectDetailRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual bool NeedDetailRange { get; set; }
		protected virtual string RangeName { get; set; }
	}
	public partial class ShowColumnDetailCommand {
		public ShowColumnDetailCommand() { }
		public ShowColumnDetailCommand(object p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public virtual void Execute() { }
	}
	public partial class ShowPageSetupFormCommandBase {
		public ShowPageSetupFormCommandBase() { }
		public ShowPageSetupFormCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Localization.PageSetupViewModel p0) { }
		public virtual bool Validate(DevExpress.XtraSpreadsheet.Localization.PageSetupViewModel p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.PageSetupFormInitialTabPage InitialTabPage { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class ShowRowDetailCommand {
		public ShowRowDetailCommand() { }
		public ShowRowDetailCommand(object p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public virtual void Execute() { }
	}
	public partial class SimpleFilterViewModel {
		public SimpleFilterViewModel() { }
		public SimpleFilterViewModel(object p0) { }
		public virtual void ModifyFilter(object p0) { }
		public virtual void SetupViewModel(DevExpress.XtraSpreadsheet.Model.AutoFilterBase p0, object p1, DevExpress.XtraSpreadsheet.Model.CellRange p2, DevExpress.XtraSpreadsheet.Model.CellRange p3) { }
		public virtual dynamic Root { get; set; }
	}
	public partial class SpreadsheetBehaviorOptions {
		public SpreadsheetBehaviorOptions() { }
		public virtual dynamic DefaultMaxZoomFactor { get; set; }
		public virtual float MaxZoomFactor { get; set; }
		public virtual float MinZoomFactor { get; set; }
	}
	public partial class SpreadsheetView {
		public SpreadsheetView() { }
		public virtual bool ShouldSerializeBackColor() { return default; }
		public virtual dynamic AutoFilterLayout { get; set; }
		public virtual dynamic Control { get; set; }
		public virtual dynamic PivotTableLayout { get; set; }
	}
	public partial class XtraSpreadsheetFunctionArgumentDescriptionStringId {
		public XtraSpreadsheetFunctionArgumentDescriptionStringId() { }
	}
	public partial class XtraSpreadsheetFunctionArgumentsDescriptionsLocalizer {
		public XtraSpreadsheetFunctionArgumentsDescriptionsLocalizer() { }
		public static string GetString(DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetFunctionArgumentDescriptionStringId p0) { return default; }
	}
	public partial class XtraSpreadsheetRes {
		public XtraSpreadsheetRes() { }
	}
	public enum XtraSpreadsheetStringId {
		Msg_DefinedNameInvalidName,
		Msg_ErrorDefinedNameAlreadyExists,
		Msg_ErrorUseRangeFromAnotherWorkbook,
		Msg_ErrorIncorrectReferenceExpression,
		Msg_ErrorCommandCannotPerformedWithMultipleSelections,
		Msg_ErrorSetShapeCustomPreset,
		Msg_CannotChangeValueCellInBindingRangeAPI,
		Caption_FunctionArgumentNumber,
		Caption_FunctionArgumentText,
		Caption_FunctionArgumentLogical,
		Caption_InvalidExpression,
		NewConditionalFormattingRuleForm_FormTitle,
		Msg_ErrorUseInvalidStyle,
		Msg_ErrorUseStyleFromAnotherWorkbook,
		MenuCmd_FormatNumberPercentage,
		FormatCellsForm_CategoryDescription_Percentage,
		Msg_CustomAssemblyWarning,
		PivotTableCalculatedFieldAndItemForm_InsertCalculatedItemIn,
		MenuCmd_InsertSheetColumnsContextMenuItem,
		MenuCmd_InsertSheetColumnsContextMenuItemDescription,
		MenuCmd_None,
		MenuCmd_PageSetupPaperKindCommandGroup,
		MenuCmd_PageSetupPaperKindCommandGroupDescription,
		Msg_BuiltInFunctionNotFound,
		Caption_FormatPictureAutomatic,
		Caption_FormatPictureGrayscale,
		Caption_FormatPictureBlackAndWhite,
		Caption_FormatPictureWashout,
		PivotTableCalculatedFieldAndItemForm_InsertCalculatedField,
		Msg_BuiltInReplaceInvalidVolatile,
		Msg_BuiltInReplaceInvalidReturnType,
		Msg_BuiltInReplaceInvalidParametersCount,
		Msg_BuiltInReplaceInvalidParameter,
		MenuCmd_UnhideSheetContextMenuItem,
		MenuCmd_UnhideSheetContextMenuItemDescription,
		MenuCmd_FunctionsAutoSumCommandGroup,
		MenuCmd_FunctionsAutoSumCommandGroupDescription,
		MenuCmd_PageSetupMarginsCommandGroup,
		MenuCmd_PageSetupMarginsCommandGroupDescription,
		MenuCmd_ViewFreezePanesCommandGroup,
		MenuCmd_ViewFreezePanesCommandGroupDescription,
		MenuCmd_InsertCellsCommandGroup,
		MenuCmd_InsertCellsCommandGroupDescription,
		MenuCmd_UnhideColumnsContextMenuItem,
		MenuCmd_UnhideColumnsContextMenuItemDescription,
		Caption_Subtotal_SumName,
		MenuCmd_FunctionsInsertSum,
		MenuCmd_FunctionsInsertCount,
		MenuCmd_FunctionsInsertAverage,
		MenuCmd_FunctionsInsertMax,
		MenuCmd_FunctionsInsertMin,
		MenuCmd_FunctionsInsertProduct,
		MenuCmd_FunctionsInsertCountNumbers,
		MenuCmd_FunctionsInsertStdDev,
		MenuCmd_FunctionsInsertStdDevp,
		MenuCmd_FunctionsInsertVar,
		MenuCmd_FunctionsInsertVarp,
		MenuCmd_UnhideRowsContextMenuItem,
		MenuCmd_UnhideRowsContextMenuItemDescription,
		PivotTableSortOptionsForms_SortTypeManualDescription,
		PivotTableSortOptionsForm_Title,
		MenuCmd_InsertSheetContextMenuItem,
		MenuCmd_InsertSheetContextMenuItemDescription,
		Msg_ErrorWorksheetIndexOutside,
		Msg_IncorrectNumberRange,
		Msg_ErrorIndexOutOfRange,
		Caption_FormatNumberCustom,
		FormatCellsForm_CategoryDescription_Custom,
		Msg_ErrorUseDeletedChartsheet,
		MenuCmd_EditingFindAndSelectCommandGroup,
		MenuCmd_EditingFindAndSelectCommandGroupDescription,
		MenuCmd_GroupCommand,
		MenuCmd_OutlineGroupCommandGroupDescription,
		MenuCmd_FormatNumberDecimal,
		FormatCellsForm_CategoryDescription_Number,
		EditConditionalFormattingRuleForm_FormTitle,
		MenuCmd_InsertSheetRowsContextMenuItem,
		MenuCmd_InsertSheetRowsContextMenuItemDescription,
		Msg_ErrorUseDeletedObject,
		MenuCmd_InsertChartPie2D,
		MenuCmd_InsertChartPie2DDescription,
		MenuCmd_InsertChartBubbleCommandGroup,
		MenuCmd_InsertChartBubbleCommandGroupDescription,
		ConditionalFormattingRulesManagerForm_FormulaCaption,
		ConditionalFormattingRulesManagerForm_CellValueCaption,
		PivotTableMoreSortOptionsForm_Title,
		PivotTableMoreSortOptionsForm_ValuesInSelectedColumn,
		PivotTableMoreSortOptionsForm_ValuesInSelectedRow,
		Msg_ErrorChartSheetWithNameNotFound,
		MenuCmd_TableToolsRenameTableCommand,
		MenuCmd_FormatFillColor,
		MenuCmd_FormatFillColorDescription,
		Msg_ErrorChartSheetToBeDeletedNotFound,
		DefaultDocumentName,
		Msg_ErrorChartSheetIndexOutside,
		PivotTableSortOptionsForms_SortTypeNonManualByPivotDataFieldUsingValuesInColumnDescription,
		Caption_ConditionalFormatting_Duplicate,
		Caption_ConditionalFormatting_Unique,
		PivotTableSortOptionsForms_SortInDescendingOrder,
		PivotTableSortOptionsForms_SortInAscendingOrder,
		PivotTableMoreSortOptionsForm_SortReferenceIsNotValid,
		PivotTableSortOptionsForms_SortTypeNonManualDescription,
		MenuCmd_FormatNumberFraction,
		PivotTableSortOptionsForms_SortTypeNonManualByPivotDataFieldDescription,
		MenuCmd_EditingSelectConstants,
		MenuCmd_EditingSelectConstantsDescription,
		FormatCellsForm_FractionUpToOneDigit,
		FormatCellsForm_FractionUpToTwoDigits,
		FormatCellsForm_FractionUpToThreeDigits,
		FormatCellsForm_FractionAsHalves,
		FormatCellsForm_FractionAsQuarters,
		FormatCellsForm_FractionAsEighths,
		FormatCellsForm_FractionAsSixteenths,
		FormatCellsForm_FractionAsTenths,
		FormatCellsForm_FractionAsHundredths,
		MenuCmd_CalculationModeManual,
		MenuCmd_CalculationModeManualDescription,
		MenuCmd_CalculationModeAutomatic,
		MenuCmd_CalculationModeAutomaticDescription,
		Msg_ErrorIncorrectIndexToInsert,
		MenuCmd_CalculateSheet,
		MenuCmd_CalculateSheetDescription,
		MenuCmd_CalculateNow,
		MenuCmd_CalculateNowDescription,
		MenuCmd_MailMergeDocumentsModeCommandDescription,
		MenuCmd_MailMergeDocumentsModeCommand,
		MenuCmd_FormatNumberText,
		FormatCellsForm_NumberDescription_Text,
		MenuCmd_PageSetupHeaderFooter,
		MenuCmd_PageSetupHeaderFooterDescription,
		MenuCmd_FormatNumberAccountingUK,
		MenuCmd_FormatNumberAccountingUKDescription,
		MenuCmd_MoveToPreviousSheetDescription,
		MenuCmd_EditingMergeAndCenterCells,
		MenuCmd_EditingMergeAndCenterCellsDescription,
		PivotTableSortOptionsForms_SortTypeNonManualByPivotDataFieldUsingValuesInRowDescription,
		MenuCmd_FormatWrapText,
		MenuCmd_FormatWrapTextDescription,
		ConditionalFormattingRulesManagerForm_CellValueBetweenCaption,
		ConditionalFormattingRulesManagerForm_CellValueNotBetweenCaption,
		Msg_ErrorDefinedNameNotFounded,
		Msg_ErrorIncorrectReferenceExpressionInDefinedName,
		Msg_ErrorUnionRangesWithDifferentWorksheets,
		MenuCmd_PasteCsvText,
		MenuCmd_PasteCsvTextDescription,
		MenuCmd_MailMergeVerticalModeCommandDescription,
		MenuCmd_MailMergeVerticalModeCommand,
		MenuCmd_FormatClearAll,
		MenuCmd_FormatClearAllDescription,
		Msg_ErrorExcludeRangeFromAnotherWorksheet,
		MenuCmd_EditingMergeCells,
		MenuCmd_EditingMergeCellsDescription,
		MenuCmd_FormatNoBorders,
		MenuCmd_FormatNoBordersDescription,
		MenuCmd_ConditionalFormattingBelowAverageRuleCommand,
		MenuCmd_ConditionalFormattingBelowAverageRuleCommandDescription,
		Caption_ConditionalFormattingBelowAverageRule_FormText,
		Caption_ConditionalFormattingBelowAverageRule_LabelHeaderText,
		Caption_ConditionalFormattingBelowAverageRule_LabelWithText,
		MenuCmd_ConditionalFormattingAboveAverageRuleCommand,
		MenuCmd_ConditionalFormattingAboveAverageRuleCommandDescription,
		Caption_ConditionalFormattingAboveAverageRule_FormText,
		MenuCmd_InsertChartScatterSmoothLines,
		Caption_ConditionalFormattingAboveAverageRule_LabelHeaderText,
		MenuCmd_InsertChartScatterSmoothLinesDescription,
		Caption_ConditionalFormattingAboveAverageRule_LabelWithText,
		MenuCmd_InsertChartArea2DCommandGroup,
		MenuCmd_InsertChartArea2DCommandGroupDescription,
		FormatCellsForm_NumberFormatCalendar_GregorianArabic,
		FormatCellsForm_NumberFormatCalendar_GregorianLocalized,
		FormatCellsForm_NumberFormatCalendar_GregorianMiddleEastFrench,
		FormatCellsForm_NumberFormatCalendar_GregorianTransliteratedEnglish,
		FormatCellsForm_NumberFormatCalendar_GregorianTransliteratedFrench,
		FormatCellsForm_NumberFormatCalendar_GregorianUSEnglish,
		FormatCellsForm_NumberFormatCalendar_Hijri,
		FormatCellsForm_NumberFormatCalendar_Japanese,
		FormatCellsForm_NumberFormatCalendar_Korean,
		FormatCellsForm_NumberFormatCalendar_ThaiBuddhist,
		FormatCellsForm_NumberFormatCalendar_UmAlQura,
		MenuCmd_ConditionalFormattingRulesManager,
		MenuCmd_ConditionalFormattingRulesManagerDescription,
		FileFilterDescription_XlsmFiles,
		FileFilterDescription_XltmFiles,
		MenuCmd_AddNewWorksheetDescription,
		FileFilterDescription_CSVFiles,
		FileFilterDescription_DocFiles,
		MenuCmd_FormatNumberScientific,
		FileFilterDescription_XltxFiles,
		MenuCmd_ViewFreezeTopRow,
		MenuCmd_ViewFreezeTopRowDescription,
		FormatCellsForm_CurrencySymbol_None,
		MenuCmd_FormatClearComments,
		MenuCmd_FormatClearCommentsDescription,
		ConditionalFormattingRulesManagerForm_CellValueBeginsWithCaption,
		ConditionalFormattingRulesManagerForm_CellValueContainsCaption,
		ConditionalFormattingRulesManagerForm_CellValueEndsWithCaption,
		ConditionalFormattingRulesManagerForm_CellValueDoesNotContainCaption,
		MenuCmd_DataFilterClear,
		MenuCmd_DataFilterClearDescription,
		FontStyle_Regular,
		FontStyle_Italic,
		FontStyle_Bold,
		FontStyle_BoldItalic,
		FormatCellsForm_UnderlineCaption_None,
		FormatCellsForm_UnderlineCaption_Single,
		FormatCellsForm_UnderlineCaption_Double,
		FileFilterDescription_XltFiles,
		MenuCmd_ViewZoom,
		MenuCmd_ViewZoomDescription,
		FileFilterDescription_OpenXmlFiles,
		MenuCmd_FormatNumberGeneral,
		FormatCellsForm_NumberDescription_General,
		Caption_PatternType_Solid,
		Caption_PatternType_HorizontalStripe,
		Caption_PatternType_ThinHorizontalStripe,
		Caption_PatternType_75Gray,
		Caption_PatternType_VerticalStripe,
		Caption_PatternType_ThinVerticalStripe,
		Caption_PatternType_50Gray,
		Caption_PatternType_ReverseDiagonalStripe,
		Caption_PatternType_ThinReserseDiagonalStripe,
		Caption_PatternType_25Gray,
		Caption_PatternType_DiagonalStripe,
		Caption_PatternType_ThinDiagonalStripe,
		Caption_PatternType_12Gray,
		Caption_PatternType_DiagonalCrosshatch,
		Caption_PatternType_ThinHorizontalCrosshatch,
		Caption_PatternType_6Gray,
		Caption_PatternType_ThickDiagonalCrosshatch,
		Caption_PatternType_ThinDiagonalCrosshatch,
		MenuCmd_FormatNumberAccountingCurrency,
		MenuCmd_ToggleCellLocked,
		MenuCmd_ToggleCellLockedDescription,
		MenuCmd_FormatTopAndBottomBorder,
		MenuCmd_FormatTopAndBottomBorderDescription,
		MenuCmd_MailMergeAddDataSourceCommandDescription,
		MenuCmd_MailMergeAddDataSourceCommand,
		MenuCmd_FormatNumberAccounting,
		FormatCellsForm_CategoryDescription_Accounting,
		MenuCmd_InsertChartScatterSmoothLinesAndMarkers,
		MenuCmd_InsertChartScatterSmoothLinesAndMarkersDescription,
		FormatCellsForm_CategoryDescription_Currency,
		FormatCellsForm_HorizontalAlignmentCaption_General,
		FormatCellsForm_HorizontalAlignmentCaption_LeftIndent,
		FormatCellsForm_HorizontalAlignmentCaption_Center,
		FormatCellsForm_HorizontalAlignmentCaption_RightIndent,
		FormatCellsForm_HorizontalAlignmentCaption_Fill,
		FormatCellsForm_HorizontalAlignmentCaption_Justify,
		FormatCellsForm_HorizontalAlignmentCaption_CenterAcrossSelection,
		FormatCellsForm_HorizontalAlignmentCaption_DistributedIndent,
		MenuCmd_MailMergeResetFilterCommandDescription,
		MenuCmd_MailMergeResetFilterCommand,
		FormatCellsForm_VerticalAlignmentCaption_Top,
		FormatCellsForm_VerticalAlignmentCaption_Center,
		FormatCellsForm_VerticalAlignmentCaption_Bottom,
		FormatCellsForm_VerticalAlignmentCaption_Justify,
		FormatCellsForm_VerticalAlignmentCaption_Distributed,
		FormatCellsForm_TextDirectionCaption_Context,
		FormatCellsForm_TextDirectionCaption_LeftToRight,
		FormatCellsForm_TextDirectionCaption_RightToLeft,
		MenuCmd_MailMergeOneSheetModeCommandDescription,
		MenuCmd_MailMergeOneSheetModeCommand,
		FormatCellsForm_UnderlineCaption_SingleAccounting,
		FormatCellsForm_UnderlineCaption_DoubleAccounting,
		Caption_FormatNumberDate,
		FormatCellsForm_CategoryDescription_Date,
		Msg_ErrorChangingPartOfAnArray,
		Caption_ChangeChartVerticalAxisTitleFormLabel,
		Caption_ChangeChartHorizontalAxisTitleFormLabel,
		Caption_ChangeChartTitleFormLabel,
		ConditionFormattingFormatCellsForm_FontDescription,
		MenuCmd_InsertSheet,
		MenuCmd_InsertSheetDescription,
		MenuCmd_MailMergeHorizontalModeCommandDescription,
		MenuCmd_MailMergeHorizontalModeCommand,
		MenuCmd_InsertTableRowBelow,
		MenuCmd_InsertTableRowBelowDescription,
		NewEditConditionalFormattingRuleForm_ConditionalFormattingValueObjectTypeLowestValueItem,
		NewEditConditionalFormattingRuleForm_ConditionalFormattingValueObjectTypeAutomatic,
		NewEditConditionalFormattingRuleForm_ConditionalFormattingValueObjectTypeHighestValueItem,
		MenuCmd_FormatNumberAccountingSwiss,
		MenuCmd_FormatNumberAccountingSwissDescription,
		MenuCmd_PasteEnhancedMetafile,
		MenuCmd_PasteEnhancedMetafileDescription,
		NewEditConditionalFormattingRuleForm_MinimumPoint,
		NewEditConditionalFormattingRuleForm_MaximumPoint,
		MenuCmd_TableToolsConvertToRange,
		MenuCmd_TableToolsConvertToRangeDescription,
		Caption_PermissionSelectLockedCells,
		Caption_PermissionSelectUnlockedCells,
		Caption_PermissionFormatCells,
		Caption_PermissionFormatColumns,
		Caption_PermissionFormatRows,
		Caption_PermissionInsertColumns,
		Caption_PermissionInsertRows,
		Caption_PermissionInsertHyperlinks,
		Caption_PermissionDeleteColumns,
		Caption_PermissionDeleteRows,
		Caption_PermissionSort,
		Caption_PermissionAutoFilter,
		Caption_PermissionPivotTable,
		Caption_PermissionEditObjects,
		Caption_PermissionEditScenarios,
		MenuCmd_ShowDetailCommandDescription,
		MenuCmd_ShowDetailCommand,
		MenuCmd_FormatNumberTime,
		FormatCellsForm_CategoryDescription_Time,
		Msg_CellOrChartIsReadonly,
		Msg_ErrorArrayFormulaCannotContainLockedAndUnlockedCells,
		Msg_ErrorSheetWithNameNotFound,
		MenuCmd_HeaderFooterFormatPicture,
		MenuCmd_HeaderFooterFormatPictureDescription,
		MenuCmd_UngroupFormCaption,
		MenuCmd_UngroupCommand,
		MenuCmd_GroupFormCaption,
		Msg_ErrorRowIntervalRangeExpected,
		MenuCmd_EditingUnmergeCells,
		MenuCmd_EditingUnmergeCellsDescription,
		Msg_ErrorSheetIndexOutside,
		Msg_ErrorChangingPartOfAMergedCell,
		Msg_PivotTableCanNotBeChanged,
		Msg_ErrorUseRangeFromAnotherWorksheet,
		Msg_InvalidHyperlinkRemoved,
		Msg_CustomFunctionAlreadyDefined,
		Msg_CustomFunctionInvalidName,
		Msg_CustomFunctionInvalidParameters,
		Msg_CouldNotCreatePropertyDecsriptorCollection,
		Msg_BindingRangeHasMergedCells,
		Msg_TopLeftOfBindingRangeBelongsMergedCells,
		Msg_ErrorUseShapeFromAnotherWorksheet,
		Msg_ErrorConnectionSiteOutOfRange,
		Msg_ErrorInplaceComboBoxMustBeUseRangeOrTextData,
		Msg_ErrorUseOnlyVisibleDataRangePropertyIncorrectUsing,
		HeaderFooterFormatTag_PageNumberAnalog,
		HeaderFooterFormatTag_PageTotalAnalog,
		HeaderFooterFormatTag_DateAnalog,
		HeaderFooterFormatTag_TimeAnalog,
		HeaderFooterFormatTag_WorkbookFilePathAnalog,
		HeaderFooterFormatTag_WorkbookFileNameAnalog,
		HeaderFooterFormatTag_WorksheetNameAnalog,
		HeaderFooterFormatTag_PictureAnalog,
		DefaultInitialTableColumnNamePrefix,
		Msg_ErrorDeleteSingularWorksheet,
		Msg_SortingInDataSourceRangeNotSupported,
		Msg_UnableToInsertRowsIntoBindingRangeAPI,
		Msg_UnableToRemoveRowsFromBindingRangeAPI,
		Msg_SearchingInDataSourceRangeNotSupported,
		Msg_BindedDataSourceDoesNotAllowEditing,
		Msg_BindedDataSourcePropertyIsReadonly,
		Msg_CannotFilterPartDataSourceRangeAPI,
		Msg_CannotFilterInBindingRangeAPI,
		Msg_RangeNotContainAllColumnsOfBindingRange,
		Msg_UnableToSortRangeContainsBindingRangeAPI,
		Msg_CannotBeModifiedCellsWithFormulasInBindingRangeAPI,
		Msg_UnsupportedChart,
		Msg_UnsupportedSlicer,
		Msg_ErrorWorksheetToBeDeletedNotFound,
		MenuCmd_DataFilterTop10,
		MenuCmd_DataFilterTop10Description,
		MenuCmd_DataFilterSimple,
		MenuCmd_DataFilterSimpleDescription,
		CancelButton_AbandonCaption,
		Cancel,
		ConditionalFormattingRulesManagerForm_ThisTable,
		ConditionalFormattingRulesManagerForm_ThisPivotTable,
		MenuCmd_NewConditionalFormattingRule,
		MenuCmd_NewConditionalFormattingRuleDescription,
		ConditionalFormattingRulesManagerForm_CurrentSelection,
		ConditionalFormattingRulesManagerForm_ThisWorksheet,
		ConditionalFormattingRulesManagerForm_Worksheet,
		ConditionalFormattingRulesManagerForm_Table,
		ConditionalFormattingRulesManagerForm_PivotTable,
		MenuCmd_InsertChartPyramidClustered,
		MenuCmd_InsertChartPyramidClusteredDescription,
		MenuCmd_InsertChartColumnCommandGroup,
		MenuCmd_InsertChartColumnCommandGroupDescription,
		MenuCmd_InsertChartPieCommandGroup,
		MenuCmd_InsertChartPieCommandGroupDescription,
		MenuCmd_InsertChartPie3DCommandGroup,
		MenuCmd_InsertChartPie3DCommandGroupDescription,
		MenuCmd_InsertChartPie2DCommandGroup,
		MenuCmd_InsertChartPie2DCommandGroupDescription,
		MenuCmd_InsertChartDoughnut2DCommandGroup,
		MenuCmd_InsertChartDoughnut2DCommandGroupDescription,
		MenuCmd_InsertChartStockVolumeOpenHighLowClose,
		MenuCmd_InsertChartStockVolumeOpenHighLowCloseDescription,
		MenuCmd_InsertChartStockVolumeHighLowClose,
		MenuCmd_InsertChartStockVolumeHighLowCloseDescription,
		MenuCmd_InsertChartStockCommandGroup,
		MenuCmd_InsertChartStockCommandGroupDescription,
		MenuCmd_InsertChartRadarCommandGroup,
		MenuCmd_InsertChartRadarCommandGroupDescription,
		MenuCmd_InsertChartOtherCommandGroup,
		MenuCmd_InsertChartLineCommandGroup,
		MenuCmd_InsertChartOtherCommandGroupDescription,
		MenuCmd_InsertChartLineCommandGroupDescription,
		MenuCmd_InsertChartLine3DCommandGroup,
		MenuCmd_InsertChartLine2DCommandGroup,
		MenuCmd_InsertChartLine3DCommandGroupDescription,
		MenuCmd_InsertChartLine2DCommandGroupDescription,
		MenuCmd_InsertChartConeCommandGroup,
		MenuCmd_InsertChartConeCommandGroupDescription,
		MenuCmd_InsertChartColumn3DCommandGroup,
		MenuCmd_InsertChartColumn3DCommandGroupDescription,
		MenuCmd_InsertChartColumn2DCommandGroup,
		MenuCmd_InsertChartColumn2DCommandGroupDescription,
		MenuCmd_InsertChartPyramidCommandGroup,
		MenuCmd_InsertChartCylinderCommandGroup,
		MenuCmd_InsertChartPyramidCommandGroupDescription,
		MenuCmd_InsertChartCylinderCommandGroupDescription,
		MenuCmd_InsertChartHorizontalPyramidStacked,
		MenuCmd_InsertChartHorizontalPyramidStackedDescription,
		MenuCmd_InsertChartHorizontalPyramidCommandGroup,
		MenuCmd_InsertChartHorizontalPyramidPercentStacked,
		MenuCmd_InsertChartHorizontalPyramidCommandGroupDescription,
		MenuCmd_InsertChartHorizontalPyramidPercentStackedDescription,
		MenuCmd_InsertChartHorizontalPyramidClustered,
		MenuCmd_InsertChartHorizontalPyramidClusteredDescription,
		Msg_TryingToSortDataNextToLockedCells,
		MenuCmd_InsertChartStockOpenHighLowClose,
		MenuCmd_InsertChartStockOpenHighLowCloseDescription,
		MenuCmd_InsertChartStockHighLowClose,
		MenuCmd_InsertChartStockHighLowCloseDescription,
		MenuCmd_InsertChartRadarWithMarkers,
		MenuCmd_InsertChartRadarWithMarkersDescription,
		MenuCmd_InsertChartRadarFilled,
		MenuCmd_InsertChartRadarFilledDescription,
		MenuCmd_InsertChartRadar,
		MenuCmd_InsertChartRadarDescription,
		MenuCmd_InsertChartStackedLine,
		MenuCmd_InsertChartStackedLineWithMarkers,
		MenuCmd_InsertChartStackedLineDescription,
		MenuCmd_InsertChartPercentStackedLineWithMarkers,
		MenuCmd_InsertChartLineWithMarkers,
		MenuCmd_InsertChartPercentStackedLineWithMarkersDescription,
		MenuCmd_InsertChartLineWithMarkersDescription,
		MenuCmd_InsertChartLine,
		MenuCmd_InsertChartCylinderPercentStacked,
		MenuCmd_InsertChartLineDescription,
		MenuCmd_InsertChartCylinderPercentStackedDescription,
		MenuCmd_MoveToNextSheetDescription,
		MenuCmd_InsertChartPieExploded2D,
		MenuCmd_InsertChartPieExploded2DDescription,
		MenuCmd_InsertChartStackedLineWithMarkersDescription,
		MenuCmd_MailMergeSetDetailRangeCommandDescription,
		MenuCmd_MailMergeSetDetailRangeCommand,
		MenuCmd_EditingMergeCellsAcross,
		MenuCmd_InsertChartArea,
		MenuCmd_EditingMergeCellsAcrossDescription,
		MenuCmd_InsertChartAreaDescription,
		MenuCmd_DataFilterAboveAverage,
		MenuCmd_SortAscendingDescription,
		MenuCmd_SortDescendingDescription,
		MenuCmd_DataFilterAboveAverageDescription,
		MenuCmd_SortAscending,
		MenuCmd_SortAscendingNumbers,
		MenuCmd_SortAscendingDates,
		MenuCmd_OutlineDialogCommand,
		MenuCmd_SortDescending,
		MenuCmd_SortDescendingNumbers,
		MenuCmd_SortDescendingDates,
		MenuCmd_OutlineDialogCommandDescription,
		MenuCmd_ViewShowGridlines,
		MenuCmd_ViewShowGridlinesDescription,
		NewEditConditionalFormattingRuleForm_MidPoint,
		MenuCmd_FormatThickBorder,
		MenuCmd_FunctionsInsertSumDescription,
		MenuCmd_FormatThickBorderDescription,
		MenuCmd_MailMergeOneDocumentModeCommandDescription,
		MenuCmd_MailMergeOneDocumentModeCommand,
		MenuCmd_FormatNumberDecreaseDecimal,
		MenuCmd_FormatNumberDecreaseDecimalDescription,
		MenuCmd_FormatRightBorder,
		MenuCmd_FormatRightBorderDescription,
		MenuCmd_InsertTableColumnToTheRight,
		MenuCmd_InsertTableColumnToTheRightDescription,
		MenuCmd_InsertTableColumnsToTheLeft,
		MenuCmd_InsertTableColumnsToTheLeftDescription,
		MenuCmd_RemoveTableRows,
		MenuCmd_RemoveTableRowsDescription,
		MenuCmd_RemoveTableColumns,
		MenuCmd_RemoveTableColumnsDescription,
		MenuCmd_MoveChart,
		MenuCmd_MoveChartDescription,
		MenuCmd_UnhideRows,
		MenuCmd_UnhideRowsDescription,
		MenuCmd_ViewShowFormulas,
		MenuCmd_ViewShowFormulasDescription,
		MenuCmd_MailMergeSetFooterRangeCommandDescription,
		MenuCmd_MailMergeSetFooterRangeCommand,
		MenuCmd_FormatClearHyperlinks,
		MenuCmd_FormatClearHyperlinksDescription,
		MenuCmd_PasteMSODrawingObject,
		MenuCmd_PasteMSODrawingObjectDescription,
		MenuCmd_FormatNumberAccountingEuro,
		MenuCmd_FormatNumberAccountingEuroDescription,
		MenuCmd_InsertChartHorizontalCylinderStacked,
		MenuCmd_InsertChartHorizontalCylinderPercentStacked,
		MenuCmd_InsertChartHorizontalCylinderStackedDescription,
		MenuCmd_InsertChartHorizontalCylinderPercentStackedDescription,
		MenuCmd_InsertChartHorizontalCylinderCommandGroup,
		MenuCmd_InsertChartHorizontalCylinderCommandGroupDescription,
		MenuCmd_InsertChartHorizontalConeStacked,
		MenuCmd_InsertChartHorizontalCylinderClustered,
		MenuCmd_InsertChartHorizontalConeStackedDescription,
		MenuCmd_InsertChartHorizontalCylinderClusteredDescription,
		MenuCmd_InsertChartHorizontalConePercentStacked,
		MenuCmd_InsertChartHorizontalConePercentStackedDescription,
		MenuCmd_InsertChartBarStacked3D,
		MenuCmd_InsertChartBarStacked3DDescription,
		MenuCmd_InsertChartHorizontalConeClustered,
		MenuCmd_InsertChartHorizontalConeClusteredDescription,
		MenuCmd_InsertChartBarStacked2D,
		MenuCmd_InsertChartBarStacked2DDescription,
		MenuCmd_InsertChartBarPercentStacked3D,
		MenuCmd_InsertChartBarPercentStacked3DDescription,
		MenuCmd_InsertChartBarPercentStacked2D,
		MenuCmd_InsertChartBarCommandGroup,
		MenuCmd_InsertChartBarPercentStacked2DDescription,
		MenuCmd_InsertChartBarCommandGroupDescription,
		MenuCmd_InsertChartBarClustered3D,
		MenuCmd_InsertChartBar3DCommandGroup,
		MenuCmd_InsertChartBarClustered3DDescription,
		MenuCmd_InsertChartBarClustered2D,
		MenuCmd_InsertChartBar3DCommandGroupDescription,
		MenuCmd_InsertChartBarClustered2DDescription,
		Caption_FunctionArgumentAny,
		Caption_FunctionArgumentArray,
		Caption_FunctionArgumentReference,
		MenuCmd_InsertChartBar2DCommandGroup,
		MenuCmd_InsertChartBar2DCommandGroupDescription,
		MenuCmd_FunctionsInsertMaxDescription,
		MenuCmd_FunctionsInsertAverageDescription,
		MenuCmd_FunctionsInsertCountNumbersDescription,
		MenuCmd_FunctionsInsertMinDescription,
		MenuCmd_InsertChartScatterMarkers,
		MenuCmd_InsertChartScatterMarkersDescription,
		MenuCmd_InsertChartHorizontalConeCommandGroup,
		MenuCmd_DataFilterBelowAverage,
		MenuCmd_InsertChartHorizontalConeCommandGroupDescription,
		MenuCmd_DataFilterDateBetween,
		MenuCmd_DataFilterBeginsWith,
		MenuCmd_DataFilterBelowAverageDescription,
		MenuCmd_DataFilterDateBetweenDescription,
		MenuCmd_DataFilterBeginsWithDescription,
		MenuCmd_DataFilterYearToDate,
		MenuCmd_DataFilterNextYear,
		MenuCmd_DataFilterYearToDateDescription,
		MenuCmd_DataFilterThisYear,
		MenuCmd_DataFilterNextYearDescription,
		MenuCmd_DataFilterLastYear,
		MenuCmd_DataFilterThisYearDescription,
		MenuCmd_DataFilterLastYearDescription,
		MenuCmd_DataFilterNextQuarter,
		MenuCmd_DataFilterThisQuarter,
		MenuCmd_DataFilterNextQuarterDescription,
		MenuCmd_DataFilterLastQuarter,
		MenuCmd_DataFilterThisQuarterDescription,
		MenuCmd_DataFilterLastQuarterDescription,
		MenuCmd_DataFilterNextMonth,
		MenuCmd_DataFilterNextMonthDescription,
		MenuCmd_DataFilterLastMonth,
		MenuCmd_DataFilterNextWeek,
		MenuCmd_DataFilterLastMonthDescription,
		MenuCmd_DataFilterNextWeekDescription,
		MenuCmd_DataFilterThisWeek,
		MenuCmd_DataFilterThisWeekDescription,
		MenuCmd_DataFilterLastWeek,
		MenuCmd_DataFilterLastWeekDescription,
		MenuCmd_DataFilterTomorrow,
		MenuCmd_DataFilterToday,
		MenuCmd_DataFilterTomorrowDescription,
		MenuCmd_DataFilterTodayDescription,
		MenuCmd_DataFilterYesterday,
		MenuCmd_DataFilterYesterdayDescription,
		MenuCmd_MailMergeSelectDataMemberCommandDescription,
		MenuCmd_MailMergeSelectDataMemberCommand,
		MenuCmd_EditingSelectConditionalFormatting,
		MenuCmd_EditingSelectConditionalFormattingDescription,
		MenuCmd_FormatTopBorder,
		MenuCmd_FormatTopBorderDescription,
		MenuCmd_FormatTopAndThickBottomBorder,
		MenuCmd_FormatTopAndThickBottomBorderDescription,
		MenuCmd_PageSetupSetPrintArea,
		MenuCmd_PageSetupSetPrintAreaDescription,
		MenuCmd_HeaderFooterInsertPicture,
		MenuCmd_HeaderFooterInsertPictureDescription,
		NewEditConditionalFormattingRuleForm_ShortestBar,
		NewEditConditionalFormattingRuleForm_LongestBar,
		MenuCmd_InsertChartDoughnutExploded2D,
		MenuCmd_InsertChartDoughnutExploded2DDescription,
		MenuCmd_PageSetupPrintTitles,
		MenuCmd_PageSetupPrintTitlesDescription,
		MenuCmd_PageSetupClearPrintArea,
		MenuCmd_PageSetupClearPrintAreaDescription,
		MenuCmd_ViewUnfreezePanes,
		MenuCmd_ViewUnfreezePanesDescription,
		MenuCmd_DataFilterThisMonth,
		MenuCmd_DataFilterThisMonthDescription,
		MenuCmd_InsertChartConeStacked,
		MenuCmd_InsertChartConeClustered,
		MenuCmd_InsertChartConePercentStacked,
		MenuCmd_InsertChartConeStackedDescription,
		MenuCmd_InsertChartConeClusteredDescription,
		MenuCmd_InsertChartConePercentStackedDescription,
		MenuCmd_InsertChartCone,
		MenuCmd_FormatNumberAccountingDefaultDescription,
		MenuCmd_InsertChartConeDescription,
		MenuCmd_InsertChartCylinderStacked,
		MenuCmd_InsertChartCylinderClustered,
		MenuCmd_InsertChartCylinder,
		MenuCmd_InsertChartCylinderStackedDescription,
		MenuCmd_InsertChartCylinderDescription,
		MenuCmd_InsertChartCylinderClusteredDescription,
		MenuCmd_InsertChartPyramidPercentStacked,
		MenuCmd_InsertChartPyramidPercentStackedDescription,
		MenuCmd_InsertChartPyramidStacked,
		MenuCmd_InsertChartPyramid,
		MenuCmd_InsertChartPyramidStackedDescription,
		MenuCmd_InsertChartPyramidDescription,
		MenuCmd_PasteBiff8Content,
		MenuCmd_InsertChartColumn3D,
		MenuCmd_PasteBiff8ContentDescription,
		MenuCmd_InsertChartColumn3DDescription,
		MenuCmd_InsertChartColumnPercentStacked3D,
		MenuCmd_InsertChartColumnPercentStacked3DDescription,
		MenuCmd_InsertChartColumnStacked3D,
		MenuCmd_InsertChartColumnClustered3D,
		MenuCmd_InsertChartColumnStacked3DDescription,
		MenuCmd_InsertChartColumnPercentStacked2D,
		MenuCmd_InsertChartColumnClustered3DDescription,
		MenuCmd_InsertChartColumnPercentStacked2DDescription,
		MenuCmd_InsertChartColumnStacked2D,
		MenuCmd_InsertChartColumnStacked2DDescription,
		MenuCmd_InsertChartColumnClustered2D,
		MenuCmd_InsertChartColumnClustered2DDescription,
		MenuCmd_FormatOutsideBorders,
		MenuCmd_EditingSelectDataValidation,
		MenuCmd_InsertChartScatterCommandGroup,
		MenuCmd_FormatOutsideBordersDescription,
		MenuCmd_EditingSelectDataValidationDescription,
		MenuCmd_InsertChartScatterCommandGroupDescription,
		MenuCmd_InsertChartBubble3D,
		MenuCmd_EditingFillDown,
		MenuCmd_InsertChartBubble3DDescription,
		MenuCmd_EditingFillDownDescription,
		MenuCmd_TableToolsToggleBandedRowsCommand,
		MenuCmd_FormatNumberAccountingPRC,
		MenuCmd_TableToolsToggleBandedColumnsCommand,
		MenuCmd_TableToolsToggleBandedRowsCommandDescription,
		MenuCmd_TableToolsToggleFirstColumnCommand,
		MenuCmd_FormatNumberAccountingPRCDescription,
		MenuCmd_TableToolsToggleBandedColumnsCommandDescription,
		MenuCmd_TableToolsToggleLastColumnCommand,
		MenuCmd_InsertChartBubble,
		MenuCmd_InsertChartBubbleDescription,
		MenuCmd_InsertChartScatterLinesAndMarkers,
		MenuCmd_InsertChartScatterLinesAndMarkersDescription,
		MenuCmd_ViewFreezeFirstColumn,
		MenuCmd_ViewFreezeFirstColumnDescription,
		MenuCmd_InsertChartArea3DCommandGroup,
		MenuCmd_InsertChartArea3DCommandGroupDescription,
		MenuCmd_FormatBottomBorder,
		MenuCmd_FormatBottomBorderDescription,
		MenuCmd_FormatNumberAccountingUS,
		MenuCmd_EditingSelectFormulas,
		MenuCmd_FormatTopAndDoubleBottomBorder,
		MenuCmd_FormatNumberAccountingUSDescription,
		MenuCmd_EditingSelectFormulasDescription,
		MenuCmd_FormatTopAndDoubleBottomBorderDescription,
		MenuCmd_InsertChartStackedArea,
		MenuCmd_InsertChartStackedArea3D,
		MenuCmd_InsertChartPercentStackedArea3D,
		MenuCmd_InsertChartPercentStackedArea,
		MenuCmd_InsertChartAreaCommandGroup,
		MenuCmd_InsertChartStackedAreaDescription,
		MenuCmd_InsertChartPercentStackedArea3DDescription,
		MenuCmd_InsertChartStackedArea3DDescription,
		MenuCmd_InsertChartPercentStackedAreaDescription,
		MenuCmd_InsertChartAreaCommandGroupDescription,
		MenuCmd_FormatBottomThickBorder,
		MenuCmd_FormatBottomThickBorderDescription,
		MenuCmd_FormatLeftBorder,
		MenuCmd_FormatLeftBorderDescription,
		MenuCmd_TableToolsToggleLastColumnCommandDescription,
		MenuCmd_ConditionalFormattingRemoveFromSheet,
		MenuCmd_FormatCellStyle,
		MenuCmd_ConditionalFormattingRemoveFromSheetDescription,
		MenuCmd_FormatCellStyleDescription,
		MenuCmd_ConditionalFormattingRemoveCommandGroup,
		MenuCmd_ConditionalFormattingRemove,
		MenuCmd_ConditionalFormattingRemoveCommandGroupDescription,
		MenuCmd_ConditionalFormattingRemoveDescription,
		MenuCmd_ConditionalFormattingIconSetBoxes5,
		MenuCmd_ConditionalFormattingIconSetQuarters5,
		MenuCmd_ConditionalFormattingIconSetBoxes5Description,
		MenuCmd_ConditionalFormattingIconSetQuarters5Description,
		MenuCmd_ConditionalFormattingIconSetRatings5,
		MenuCmd_ConditionalFormattingIconSetRatings4,
		MenuCmd_ConditionalFormattingIconSetRatings5Description,
		MenuCmd_ConditionalFormattingIconSetStars3,
		MenuCmd_ConditionalFormattingIconSetRatings4Description,
		MenuCmd_ConditionalFormattingIconSetStars3Description,
		MenuCmd_ConditionalFormattingIconSetFlags3,
		MenuCmd_ConditionalFormattingIconSetFlags3Description,
		MenuCmd_ConditionalFormattingIconSetSymbols3,
		MenuCmd_ConditionalFormattingIconSetSymbols3Description,
		MenuCmd_ConditionalFormattingIconSetSymbols3Circled,
		MenuCmd_ConditionalFormattingIconSetRedToBlack,
		MenuCmd_ConditionalFormattingLessThanRuleCommand,
		MenuCmd_ConditionalFormattingGreaterThanRuleCommand,
		MenuCmd_ConditionalFormattingLessThanRuleCommandDescription,
		MenuCmd_ViewShowHeadings,
		MenuCmd_ConditionalFormattingGreaterThanRuleCommandDescription,
		MenuCmd_ViewShowHeadingsDescription,
		Caption_ConditionalFormattingLessThanRule_FormText,
		Caption_ConditionalFormattingGreaterThanRule_FormText,
		Caption_ConditionalFormattingLessThanRule_LabelHeaderText,
		Caption_ConditionalFormattingGreaterThanRule_LabelHeaderText,
		MenuCmd_FormatNumberShortDate,
		MenuCmd_FormatNumberPercent,
		MenuCmd_FormatNumberPercentDescription,
		MenuCmd_FormatNumberLongDate,
		MenuCmd_FormatNumberGeneralDescription,
		MenuCmd_MailMergeSetHeaderRangeCommandDescription,
		MenuCmd_MailMergeSetHeaderRangeCommand,
		MenuCmd_MailMergeSetGroupFooterCommandDescription,
		MenuCmd_MailMergeSetGroupHeaderCommandDescription,
		MenuCmd_MailMergeSetGroupFooterCommand,
		MenuCmd_MailMergeSetGroupHeaderCommand,
		MenuCmd_FormatClearFormats,
		MenuCmd_FormatClearFormatsDescription,
		MenuCmd_FormatBottomDoubleBorder,
		MenuCmd_MailMergePreviewCommandDescription,
		MenuCmd_FormatBottomDoubleBorderDescription,
		MenuCmd_MailMergePreviewCommand,
		MenuCmd_FormatCellsProtection,
		MenuCmd_FormatCellsFill,
		MenuCmd_FormatCellsBorder,
		MenuCmd_FormatCellsProtectionDescription,
		MenuCmd_FormatCellsFillDescription,
		MenuCmd_FormatCellsBorderDescription,
		MenuCmd_FormatCellsFont,
		MenuCmd_FormatCellsAlignment,
		MenuCmd_FormatCellsFontDescription,
		MenuCmd_FormatCellsAlignmentDescription,
		MenuCmd_FormatCellsNumber,
		MenuCmd_InsertChartPieExploded3D,
		MenuCmd_FormatCellsNumberDescription,
		MenuCmd_InsertChartPieExploded3DDescription,
		MenuCmd_PivotTableInsertBlankLine,
		MenuCmd_PivotTableRemoveBlankLine,
		MenuCmd_ConditionalFormattingIconSetSymbols3CircledDescription,
		MenuCmd_PageSetupPrintHeadings,
		MenuCmd_ConditionalFormattingIconSetRedToBlackDescription,
		MenuCmd_PageSetupPrintHeadingsDescription,
		MenuCmd_InsertTableRowsAbove,
		MenuCmd_InsertTableRowsAboveDescription,
		MenuCmd_FormatNumberCommaStyle,
		MenuCmd_FormatNumberCommaStyleDescription,
		MenuCmd_TableToolsToggleFirstColumnCommandDescription,
		MenuCmd_ConditionalFormattingEqualToRuleCommand,
		MenuCmd_ConditionalFormattingEqualToRuleCommandDescription,
		Caption_ConditionalFormattingEqualToRule_FormText,
		Caption_ConditionalFormattingEqualToRule_LabelHeaderText,
		MenuCmd_InsertChartScatterLines,
		MenuCmd_ConditionalFormattingIconSetSigns3,
		MenuCmd_InsertChartScatterLinesDescription,
		MenuCmd_ConditionalFormattingIconSetSigns3Description,
		MenuCmd_MailMergeShowRangesCommandDescription,
		MenuCmd_MailMergeShowRangesCommand,
		MenuCmd_InsertChartArea3D,
		MenuCmd_InsertChartArea3DDescription,
		Msg_ResolveDefinedNameConflictWithTableName,
		Msg_NoCellsWereFound,
	}
	public partial class TextDocumentExporterOptionsBase : DevExpress.XtraSpreadsheet.Localization.IExporterOptions {
		public TextDocumentExporterOptionsBase() { }
		protected virtual DevExpress.XtraSpreadsheet.Localization.TextDocumentExporterOptionsBase CreateInstance() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.CellReferenceStyle CellReferenceStyle { get; set; }
		public virtual System.Globalization.CultureInfo Culture { get; set; }
		public virtual bool DiscardTrailingEmptyCells { get; set; }
		protected internal virtual DevExpress.Spreadsheet.DocumentFormat Format { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Export.FormulaExportMode FormulaExportMode { get; set; }
		protected internal virtual bool IsNullTerminated { get; set; }
		public virtual bool NewlineAfterLastRow { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Import.NewlineType NewlineType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Export.TextQuotationMode QuotationMode { get; set; }
		public virtual string Range { get; set; }
		public virtual bool RepeatMergedCellValues { get; set; }
		public virtual bool ShiftTopLeft { get; set; }
		public virtual bool SkipHiddenRows { get; set; }
		public virtual char TextQualifier { get; set; }
		public virtual bool UseCellNumberFormat { get; set; }
		public virtual char ValueSeparator { get; set; }
		public virtual string Worksheet { get; set; }
		public virtual bool WritePreamble { get; set; }
	}
	public partial class Top10FilterViewModel {
		public Top10FilterViewModel() { }
		public Top10FilterViewModel(object p0) { }
		public virtual bool IsPercent { get; set; }
		public virtual dynamic IsTop { get; set; }
		public virtual int Value { get; set; }
	}
	public partial class TxtDocumentImporterOptions : DevExpress.XtraSpreadsheet.Localization.IImporterOptions {
		public TxtDocumentImporterOptions() { }
	}
	public partial class UngroupCommand {
		public UngroupCommand() { }
		public UngroupCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyActiveSheetProtection(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual void ApplyChanges(bool p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1, bool p2) { }
		public virtual void CheckExecutedAtUIThread() { }
		public virtual void ForceExecute(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual void NotifyBeginCommandExecution(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual void NotifyEndCommandExecution(DevExpress.Utils.Commands.ICommandUIState p0) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual dynamic Options { get; set; }
	}
	public partial class WorksheetCollection {
		public WorksheetCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual int Count { get; set; }
	}
}
