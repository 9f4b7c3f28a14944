// Stand-in for namespace DevExpress.XtraSpreadsheet.Commands (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Commands {
	public enum MoveActiveCellModeOnEnterPress {
		None, Down, Left, Right, Up
	}
	public partial class ApplyIconSetConditionalFormattingCommand {
		public ApplyIconSetConditionalFormattingCommand() { }
		public ApplyIconSetConditionalFormattingCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual int IconsCount { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.IconSetType IconSetType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class CalculatedObjectAdapter {
		public CalculatedObjectAdapter() { }
		public virtual dynamic GetFormula(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { return default; }
		public virtual dynamic GetName(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { return default; }
		public virtual dynamic PivotRefreshDataOnWorksheetCommand { get; set; }
	}
	public partial class CellEditorMode {
		public CellEditorMode() { }
	}
	public partial class ChartLayoutModifier {
		public ChartLayoutModifier() { }
	}
	public enum ChartPlaceType {
		ObjectIn,
		NewSheet,
	}
	public partial class ConditionalFormattingRuleCreatorBase {
		public ConditionalFormattingRuleCreatorBase() { }
		public ConditionalFormattingRuleCreatorBase(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingRuleViewModelBase p0, object p1) { }
		protected virtual dynamic CreateAverageCF(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingAverageCondition p1, int p2) { return default; }
		protected virtual dynamic CreateColorScaleCF(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingRuleViewModelBase p0) { return default; }
		public virtual dynamic CreateConditionalFormattingObject() { return default; }
		protected virtual dynamic CreateDataBarCF(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingRuleViewModelBase p0) { return default; }
		protected virtual dynamic CreateExpressionCF(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingExpressionCondition p1, string p2) { return default; }
		protected virtual dynamic CreateIconSetCF(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingRuleViewModelBase p0) { return default; }
		protected virtual dynamic CreateRangeCF(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRangeCondition p1, string p2, string p3) { return default; }
		protected virtual dynamic CreateRankCF(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRankCondition p1, int p2) { return default; }
		protected virtual dynamic CreateSpecialCF(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingSpecialCondition p1) { return default; }
		protected virtual dynamic CreateTextCF(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingTextCondition p1, string p2) { return default; }
		protected virtual dynamic CreateTimePeriodCF(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingTimePeriod p1) { return default; }
		public virtual dynamic Format { get; set; }
	}
	public partial class ConditionalFormattingTopBottomRuleViewModel {
		public ConditionalFormattingTopBottomRuleViewModel() { }
		public ConditionalFormattingTopBottomRuleViewModel(object p0, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRankCondition p1) { }
		public virtual dynamic Range { get; set; }
		public virtual int Rank { get; set; }
	}
	public partial class ContinueSelectionByColumnsMouseHandlerState : DevExpress.XtraSpreadsheet.Commands.ContinueSelectionMouseHandlerStateBase {
		public ContinueSelectionByColumnsMouseHandlerState() { }
		public ContinueSelectionByColumnsMouseHandlerState(object p0) { }
	}
	public partial class ContinueSelectionByRowsMouseHandlerState : DevExpress.XtraSpreadsheet.Commands.ContinueSelectionMouseHandlerStateBase {
		public ContinueSelectionByRowsMouseHandlerState() { }
		public ContinueSelectionByRowsMouseHandlerState(object p0) { }
	}
	public partial class ContinueSelectionMouseHandlerStateBase : DevExpress.XtraSpreadsheet.Commands.MouseHandlerState {
		public ContinueSelectionMouseHandlerStateBase() { }
	}
	public partial class DataSortOrFilterAccessor {
		public DataSortOrFilterAccessor() { }
		public DataSortOrFilterAccessor(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public DataSortOrFilterAccessor(object p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AutoFilterBase GetFilter() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetSortOrFilterRange() { return default; }
	}
	public partial class DefineNameViewModel {
		public DefineNameViewModel() { }
		public virtual dynamic Comment { get; set; }
		public virtual dynamic Name { get; set; }
		public virtual dynamic OriginalName { get; set; }
	}
	public partial class DocumentLayoutDetailsLevel {
		public DocumentLayoutDetailsLevel() { }
		public static dynamic Cell { get; set; }
		public static DevExpress.XtraSpreadsheet.Commands.DocumentLayoutDetailsLevel None { get; set; }
	}
	public partial class EditingFillCommandBase {
		public EditingFillCommandBase() { }
		public EditingFillCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Commands.RangeFillManager CreateRangeFillManager() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class EditingSelectSpecificCellsCommand {
		public EditingSelectSpecificCellsCommand() { }
		public EditingSelectSpecificCellsCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual System.Predicate<DevExpress.XtraSpreadsheet.Model.ICellBase> GetPredicate() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class ErrorHandler {
		public ErrorHandler() { }
	}
	public partial class FilterBetweenCommand {
		public FilterBetweenCommand() { }
		public FilterBetweenCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class FilterInfo {
		public FilterInfo() { }
		public virtual dynamic DefinedName { get; set; }
	}
	public partial class FormatFontSizeCommandBase {
		public FormatFontSizeCommandBase() { }
		public FormatFontSizeCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected internal virtual double GetNewValue(DevExpress.XtraSpreadsheet.Commands.IValueBasedCommandUIState<double> p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Commands.IValueBasedCommandUIState<double> GetValueBaseState(DevExpress.Utils.Commands.ICommandUIState p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual dynamic MaxIncreaseFontSize { get; set; }
		public virtual dynamic MinDecreaseFontSize { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
	}
	public partial interface IMoveChartInfo {
	}
	public partial class InnerCellInplaceEditor {
		public InnerCellInplaceEditor() { }
		public virtual bool CommitBase(bool p0, bool p1) { return default; }
		public virtual void Rollback() { }
		public virtual void ToggleEditMode() { }
	}
	public partial class InsertChartBarStandard3DCommandBase {
		public InsertChartBarStandard3DCommandBase() { }
		public InsertChartBarStandard3DCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.BarShape Shape { get; set; }
	}
	public partial class InsertChartColumn3DCommandBase {
		public InsertChartColumn3DCommandBase() { }
		public InsertChartColumn3DCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyPercentFormatOnValueAxis(DevExpress.XtraSpreadsheet.Model.Chart p0, bool p1) { }
		protected virtual void CreateAxes(DevExpress.XtraSpreadsheet.Model.Chart p0) { }
		public virtual void CreateTwoPrimaryAxes(DevExpress.XtraSpreadsheet.Model.Chart p0, bool p1, bool p2, object p3, object p4) { }
		protected virtual DevExpress.XtraSpreadsheet.Model.BarChartDirection BarDirection { get; set; }
		public virtual dynamic ChartBarStackedPresets { get; set; }
		public virtual dynamic ChartBarClusteredPresets { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.BarChartGrouping Grouping { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Commands.ChartLayoutModifier Preset { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.BarShape Shape { get; set; }
	}
	public partial class InsertChartCommandBase {
		public InsertChartCommandBase() { }
		public InsertChartCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyPercentFormatOnValueAxis(DevExpress.XtraSpreadsheet.Model.Chart p0, bool p1) { }
		protected virtual void CreateAxes(DevExpress.XtraSpreadsheet.Model.Chart p0) { }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.IChartView CreateChartView(DevExpress.XtraSpreadsheet.Model.IChart p0) { return default; }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.SeriesBase CreateSeriesCore(DevExpress.XtraSpreadsheet.Model.IChartView p0) { return default; }
		public virtual void CreateTwoPrimaryAxes(DevExpress.XtraSpreadsheet.Model.Chart p0, bool p1, bool p2, object p3, object p4) { }
		protected internal virtual bool IsCompatibleView(DevExpress.XtraSpreadsheet.Model.IChartView p0) { return default; }
		public virtual dynamic ChartBarStackedPresets { get; set; }
		public virtual dynamic ChartBarClusteredPresets { get; set; }
		public virtual dynamic ChartColumnClusteredPresets { get; set; }
		public virtual dynamic ChartColumnStackedPresets { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Commands.ChartLayoutModifier Preset { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.ChartViewType ViewType { get; set; }
	}
	public partial class InsertChartCommandGroupBase {
		public InsertChartCommandGroupBase() { }
		public InsertChartCommandGroupBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class InsertChartLineCommandBase {
		public InsertChartLineCommandBase() { }
		public InsertChartLineCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.ChartGrouping Grouping { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual bool ShowMarkers { get; set; }
	}
	public partial class InsertChartRadarCommandBase {
		public InsertChartRadarCommandBase() { }
		public InsertChartRadarCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual bool HasMarkers { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.RadarChartStyle RadarStyle { get; set; }
	}
	public partial class InsertChartStockCommandBase {
		public InsertChartStockCommandBase() { }
		public InsertChartStockCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual bool ShowHiLowLines { get; set; }
		protected virtual bool ShowUpDownBars { get; set; }
	}
	public partial class InsertChartStockVolumeCommandBase {
		public InsertChartStockVolumeCommandBase() { }
		public InsertChartStockVolumeCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual bool ShowHiLowLines { get; set; }
		protected virtual bool ShowUpDownBars { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Model.ChartType TargetChartType { get; set; }
	}
	public partial class InsertSheetColumnsCommand {
		public InsertSheetColumnsCommand() { }
		public InsertSheetColumnsCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Commands.MenuVisibility VisibileFor { get; set; }
	}
	public partial class InsertSheetRowsCommand {
		public InsertSheetRowsCommand() { }
		public InsertSheetRowsCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Commands.MenuVisibility VisibileFor { get; set; }
	}
	public partial class InsertSymbolCommand {
		public InsertSymbolCommand() { }
		public InsertSymbolCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Commands.Internal.SpreadsheetInsertSymbolViewModel p0) { }
	}
	public partial class InsertSymbolViewModel {
		public InsertSymbolViewModel() { }
		public virtual void ApplyChanges() { }
	}
	public partial interface IThreadSyncService {
		void EnqueueInvokeInUIThread(System.Action p0);
	}
	public partial interface IValueBasedCommandUIState<T> {
		bool Checked { get; }
		dynamic Value { get; }
	}
	public partial class MailMergeSelectDataSourceCommand {
		public MailMergeSelectDataSourceCommand() { }
		public MailMergeSelectDataSourceCommand(object p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Forms.SelectDataSourceViewModel p0) { }
		public virtual void Execute() { }
		public virtual void SelectApplicationDataSource() { }
	}
	public partial class MarginsInfo {
		public MarginsInfo() { }
		public virtual dynamic Bottom { get; set; }
		public virtual dynamic Footer { get; set; }
		public virtual dynamic Header { get; set; }
		public virtual dynamic Left { get; set; }
		public virtual dynamic Right { get; set; }
		public virtual dynamic Top { get; set; }
	}
	public partial class MenuVisibility {
		public MenuVisibility() { }
		public static DevExpress.XtraSpreadsheet.Commands.MenuVisibility Column { get; set; }
		public static DevExpress.XtraSpreadsheet.Commands.MenuVisibility Row { get; set; }
	}
	public partial class ModifyChartCommandBase {
		public ModifyChartCommandBase() { }
		public ModifyChartCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual bool CanModifyChart(DevExpress.XtraSpreadsheet.Model.Chart p0) { return default; }
		protected internal virtual bool IsChecked(DevExpress.XtraSpreadsheet.Model.Chart p0) { return default; }
		protected virtual void ModifyChart(DevExpress.XtraSpreadsheet.Model.Chart p0) { }
		protected virtual bool ShouldHideCommand(DevExpress.XtraSpreadsheet.Model.Chart p0) { return default; }
	}
	public partial class MouseHandlerState {
		public MouseHandlerState() { }
		public static implicit operator DevExpress.XtraSpreadsheet.Commands.MouseHandlerState(DevExpress.XtraSpreadsheet.Mouse.ReferenceEditSelectByColumnsMouseHandlerState p0) { return default; }
		public static implicit operator DevExpress.XtraSpreadsheet.Commands.MouseHandlerState(DevExpress.XtraSpreadsheet.Mouse.ReferenceEditSelectByRowsMouseHandlerState p0) { return default; }
	}
	public partial class OpenDocumentCommandBase {
		public OpenDocumentCommandBase() { }
		public OpenDocumentCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.Utils.Commands.ICommandUIState CreateDefaultCommandUIState() { return default; }
		protected internal virtual void ExecuteCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual dynamic InnerControl { get; set; }
		protected virtual bool ShouldBeExecutedOnKeyUpInSilverlightEnvironment { get; set; }
		public virtual bool ShowsModalDialog { get; set; }
	}
	public partial class PageSetupCommandGroupBase {
		public PageSetupCommandGroupBase() { }
		public PageSetupCommandGroupBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		protected virtual bool UseOfficeImage { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
	}
	public partial class PageSetupMarginsCommandBase {
		public PageSetupMarginsCommandBase() { }
		public PageSetupMarginsCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Commands.MarginsInfo CreatePredefinedValue() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
	}
	public partial class PasteBiff8Content : DevExpress.XtraSpreadsheet.Model.PasteContentWorksheetCommand {
		public PasteBiff8Content() { }
		public PasteBiff8Content(object p0, object p1, DevExpress.XtraSpreadsheet.Commands.IPasteSelectionParameters p2) { }
	}
	public partial class PasteContentBase {
		public PasteContentBase() { }
		public PasteContentBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0, DevExpress.XtraSpreadsheet.Commands.IPasteSelectionParameters p1) { }
		protected internal virtual DevExpress.XtraSpreadsheet.Model.PasteContentWorksheetCommand CreateInnerCommandCore(DevExpress.XtraSpreadsheet.Commands.IPasteSelectionParameters p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		internal virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.IPasteSelectionParameters Parameters { get; set; }
	}
	public partial class PasteExternalContentCommand : DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommand {
		public PasteExternalContentCommand() { }
		public PasteExternalContentCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0, DevExpress.XtraSpreadsheet.Mouse.SpreadsheetDataObjectPasteSource p1, DevExpress.XtraSpreadsheet.Model.CellPosition p2) { }
	}
	public partial class PictureFormatsManagerService {
		public PictureFormatsManagerService() { }
	}
	public partial class PivotTableCommandBase {
		public PivotTableCommandBase() { }
		public PivotTableCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected internal virtual void ExecuteCore() { }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotFieldZoneInfo GetPivotFieldZoneInfo(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { return default; }
		protected virtual bool IsEnabled(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { return default; }
		public static bool IsEnabledCore(object p0, DevExpress.XtraSpreadsheet.Model.PivotTable p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable TryGetPivotTable() { return default; }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class PivotTableNonPageFieldsFilterItemsCommand {
		public PivotTableNonPageFieldsFilterItemsCommand() { }
		public PivotTableNonPageFieldsFilterItemsCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual bool IsVisible(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { return default; }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTableAxis Axis { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
	}
	public partial class PivotTableRemoveCommand {
		public PivotTableRemoveCommand() { }
		public PivotTableRemoveCommand(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { }
		public virtual void Execute() { }
	}
	public partial class PivotZone {
		public PivotZone() { }
		public virtual int GetActiveFieldIndex() { return default; }
		public virtual dynamic GetActiveFieldInfo() { return default; }
		public virtual dynamic GetActiveSortFieldIndex() { return default; }
		public virtual System.Collections.Generic.List<int> GetPivotItemIndices(bool p0) { return default; }
		public virtual dynamic ColumnAxisInfo { get; set; }
		public virtual dynamic RowAxisInfo { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotZoneType Type { get; set; }
	}
	public partial class RangeFillDownManager : DevExpress.XtraSpreadsheet.Commands.RangeFillManager {
		public RangeFillDownManager() { }
		public RangeFillDownManager(object p0) { }
	}
	public partial class RangeFillManager {
		public RangeFillManager() { }
	}
	public partial class SaveDocumentAsCommandBase {
		public SaveDocumentAsCommandBase() { }
		public SaveDocumentAsCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.Utils.Commands.ICommandUIState CreateDefaultCommandUIState() { return default; }
		protected internal virtual bool ExecuteCore(DevExpress.Utils.Commands.ICommandUIState p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual dynamic InnerControl { get; set; }
	}
	public partial class SelectDataMemberViewModel {
		public SelectDataMemberViewModel() { }
		public SelectDataMemberViewModel(System.Windows.Forms.Control p0, object p1) { }
		public SelectDataMemberViewModel(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0, dynamic p1) { }
	}
	public partial class ShowCustomFilterFormCommandBase {
		public ShowCustomFilterFormCommandBase() { }
		public ShowCustomFilterFormCommandBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual string GetFilterValue(int p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.Commands.GenericFilterOperator FilterOperator { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class ShowPageSetupSheetCommand {
		public ShowPageSetupSheetCommand() { }
		public ShowPageSetupSheetCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1, object p2) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class SortOrFilterRangeHelper {
		public SortOrFilterRangeHelper() { }
		public SortOrFilterRangeHelper(DevExpress.XtraSpreadsheet.Model.CellRange p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange CalculateExtendedRangeFromActiveCell() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange GetSheetSortOrFilterRange() { return default; }
	}
	public partial class SpreadsheetChangeSelectedCellsFormattingCommand<T> {
		public SpreadsheetChangeSelectedCellsFormattingCommand() { }
		public SpreadsheetChangeSelectedCellsFormattingCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Model.IFormatModifier<T> CreateFormatPropertyModifier() { return default; }
		protected internal virtual T GetActiveCellValue(DevExpress.XtraSpreadsheet.Model.ICell p0) { return default; }
		protected internal virtual bool GetNewValue(DevExpress.XtraSpreadsheet.Commands.IValueBasedCommandUIState<bool> p0) { return default; }
		protected internal virtual string GetNewValue(DevExpress.XtraSpreadsheet.Commands.IValueBasedCommandUIState<string> p0) { return default; }
		protected internal virtual void UpdateUIState(DevExpress.Utils.Commands.ICommandUIState p0, bool p1) { }
		protected internal virtual void UpdateUIState(DevExpress.Utils.Commands.ICommandUIState p0, string p1) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual dynamic Control { get; set; }
		public virtual string Description { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		internal virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual string MenuCaption { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		protected virtual bool UseOfficeImage { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
	}
	public partial class SpreadsheetCommand : DevExpress.Utils.Command {
		public virtual DevExpress.XtraSpreadsheet.Model.IErrorHandler ErrorHandler { get; set; }
		public SpreadsheetCommand() { }
		public SpreadsheetCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected internal virtual void ApplyActiveSheetProtection(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual void ApplyActiveSheetProtection(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1, object p2) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void ApplyCommandsRestriction(DevExpress.Utils.Commands.ICommandUIState p0, object p1, bool p2) { }
		public virtual void ApplyWorkbookProtection(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void CheckExecutedAtUIThread() { }
		public virtual DevExpress.Utils.Commands.ICommandUIState CreateDefaultCommandUIState() { return default; }
		public virtual void ForceExecute(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual void NotifyBeginCommandExecution(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual void NotifyEndCommandExecution(DevExpress.Utils.Commands.ICommandUIState p0) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual dynamic Control { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		internal virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual bool IsContentEditable { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		public virtual dynamic Options { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual dynamic RefreshAllPivotTableCommand { get; set; }
		public virtual dynamic RefreshPivotTableCommand { get; set; }
		protected virtual bool UseOfficeImage { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
		public virtual dynamic WorkbookProtection { get; set; }
	}
	public enum SpreadsheetCommandId {
		FormatColumnWidth,
		ChartSelectData,
		ViewZoom,
		ConditionalFormattingTextContainsRuleCommand,
		PageSetupOrientationCommandGroup,
		InsertSheetColumnsContextMenuItem,
		FormatNumberPredefined15,
		FileSaveAsSilently,
		PivotTableCalculatedItem,
		PageSetupPaperKindCommandGroup,
		FormatNumberPredefined18,
		PageSetupOrientationLandscape,
		FormatNumberPredefined4,
		PageSetupOrientationPortrait,
		PivotTableCalculatedField,
		PageSetupMarginsNarrow,
		UnhideSheetContextMenuItem,
		EditingAutoSumCommandGroup,
		FileOpenSilently,
		FormatNumberPredefined8,
		PageSetupMarginsCommandGroup,
		ViewFreezePanesCommandGroup,
		TableToolsCommandGroup,
		InsertCellsCommandGroup,
		UnhideColumnsContextMenuItem,
		UnhideRowsContextMenuItem,
		PageSetupMarginsWide,
		InsertSheetWithChoiceContextMenuItem,
		ToolsPivotTableCommandGroup,
		SheetActivation,
		ConditionalFormattingBetweenRuleCommand,
		MailMergeSetGroup,
		PivotTableColumnFieldsFilterItems,
		PivotTableRowFieldsFilterItems,
		EditingFindAndSelectCommandGroup,
		OutlineGroupCommandGroup,
		InsertSheetContextMenuItem,
		PivotTableSortOptions,
		InsertSheetRowsContextMenuItem,
		InsertChartPie2D,
		InsertChartBubbleCommandGroup,
		TableToolsTableName,
		FormatFillColor,
		MailMergeSelectDataSource,
		ConditionalFormattingEqualToRuleCommand,
		ConditionalFormattingLessThanRuleCommand,
		ConditionalFormattingGreaterThanRuleCommand,
		ConditionalFormattingDuplicateValuesRuleCommand,
		EditingSelectConstants,
		FormulasCalculationModeManual,
		FormulasCalculationModeAutomatic,
		FormulasCalculateSheet,
		FormulasCalculateNow,
		FormulasCalculateFullRebuild,
		PasteSelection,
		ShowPasteSpecialForm,
		FormulasCalculateFull,
		MailMergeDocumentsMode,
		InsertSheetWithChoice,
		ClearCopiedRange,
		SelectionMoveDown,
		PageSetupHeaderFooter,
		FormatNumberAccountingUK,
		MoveToPreviousSheet,
		EditingMergeAndCenterCells,
		FormatWrapText,
		SelectionMovePageUp,
		SelectionMovePageDown,
		SelectionExpandPageUp,
		SelectionExpandPageDown,
		FormatFontUnderline,
		MailMergeVerticalMode,
		FormatFontBold,
		FormatFontSize,
		FormatClearAll,
		EditingMergeCells,
		FormatNoBorders,
		ConditionalFormattingBelowAverageRuleCommand,
		ConditionalFormattingAboveAverageRuleCommand,
		InsertChartScatterSmoothLines,
		InsertChartArea2DCommandGroup,
		ConditionalFormattingRulesManager,
		AddNewWorksheet,
		ViewFreezeTopRow,
		FormatClearComments,
		DataFilterClear,
		ArrangeSendToBack,
		InplaceToggleEditMode,
		FormatCellLocked,
		FormatTopAndBottomBorder,
		MailMergeAddDataSource,
		InsertChartScatterSmoothLinesAndMarkers,
		MailMergeResetFilter,
		MailMergeOneSheetMode,
		SelectionExpandRightToDataEdge,
		FormatNumberFraction,
		InsertSheet,
		MailMergeHorizontalMode,
		InsertTableRowBelow,
		MoveChart,
		FormatNumberAccountingSwiss,
		TableToolsConvertToRange,
		ShowDetail,
		FormatFontColor,
		ActivateHotZone,
		HeaderFooterFormatPicture,
		UngroupOutline,
		GroupOutline,
		SelectionExpandDown,
		EditingUnmergeCells,
		NewConditionalFormattingRule,
		DataFilterTop10,
		ShowSimpleFilterForm,
		DataFilterSimple,
		FileOpen,
		FileNew,
		FormatRowHeight,
		InsertChartPyramidClustered,
		InsertChartColumnCommandGroup,
		InsertChartPieCommandGroup,
		InsertChartPie3DCommandGroup,
		InsertChartPie2DCommandGroup,
		InsertChartDoughnut2DCommandGroup,
		InsertChartStockVolumeOpenHighLowClose,
		InsertChartStockVolumeHighLowClose,
		InsertChartStockCommandGroup,
		InsertChartRadarCommandGroup,
		InsertChartOtherCommandGroup,
		InsertChartLineCommandGroup,
		InsertChartLine3DCommandGroup,
		InsertChartLine2DCommandGroup,
		InsertChartConeCommandGroup,
		InsertChartColumn3DCommandGroup,
		InsertChartColumn2DCommandGroup,
		InsertChartHorizontalPyramidStacked,
		InsertChartPyramidCommandGroup,
		InsertChartCylinderCommandGroup,
		InsertChartHorizontalPyramidPercentStacked,
		InsertChartHorizontalPyramidCommandGroup,
		InsertChartHorizontalPyramidClustered,
		SelectionExpandUpToDataEdge,
		DataValidationInplaceEndEdit,
		InsertChartStockOpenHighLowClose,
		InsertChartStockHighLowClose,
		InsertChartRadarWithMarkers,
		InsertChartRadarFilled,
		InsertChartRadar,
		InsertChartStackedLineWithMarkers,
		InsertChartStackedLine,
		InsertChartPercentStackedLineWithMarkers,
		InsertChartLineWithMarkers,
		InsertChartLine,
		InsertChartCylinderPercentStacked,
		MoveToNextSheet,
		InsertChartPieExploded2D,
		FormatNumberAccountingRegular,
		MailMergeSetDetailRange,
		InsertChartArea,
		EditingMergeCellsAcross,
		DataFilterAboveAverage,
		DataFilterSortAscending,
		DataFilterSortDescending,
		OutlineSettingsCommand,
		ViewShowGridlines,
		FormatThickBorder,
		FunctionsInsertSum,
		MailMergeOneDocumentMode,
		FormatNumberDecreaseDecimal,
		SelectionMoveActiveCellLeft,
		FormatRightBorder,
		InsertTableColumnToTheRight,
		InsertTableColumnsToTheLeft,
		RemoveTableRows,
		RemoveTableColumns,
		FileEncrypt,
		DataValidationOpenEditor,
		SelectionMovePageRight,
		UnhideRows,
		ViewShowFormulas,
		ArrangeBringToFront,
		FormatFontName,
		FormatDecreaseFontSize,
		MailMergeSetFooterRange,
		FormatClearHyperlinks,
		ReviewShowAllComment,
		FormatFontStrikeout,
		FormatNumberAccountingEuro,
		InsertChartHorizontalCylinderStacked,
		InsertChartHorizontalCylinderPercentStacked,
		InsertChartHorizontalConeStacked,
		InsertChartHorizontalCylinderClustered,
		InsertChartHorizontalCylinderCommandGroup,
		InsertChartHorizontalConePercentStacked,
		InsertChartBarStacked3D,
		InsertChartHorizontalConeClustered,
		InsertChartBarStacked2D,
		InsertChartBarPercentStacked3D,
		InsertChartBarPercentStacked2D,
		InsertChartBarClustered3D,
		InsertChartBarClustered2D,
		InsertChartBarCommandGroup,
		InsertChartBar3DCommandGroup,
		SelectionExpandToTopLeftCell,
		InsertChartBar2DCommandGroup,
		SelectionMoveActiveCellOnEnterPressReverse,
		InsertChartScatterMarkers,
		FunctionsInsertMax,
		FunctionsInsertAverage,
		FunctionsInsertCountNumbers,
		FunctionsInsertMin,
		DataFilterBelowAverage,
		DataFilterDateBetween,
		DataFilterBeginsWith,
		InsertChartHorizontalConeCommandGroup,
		DataFilterYearToDate,
		DataFilterNextYear,
		DataFilterThisYear,
		DataFilterLastYear,
		DataFilterNextQuarter,
		DataFilterThisQuarter,
		DataFilterLastQuarter,
		DataFilterNextMonth,
		DataFilterThisMonth,
		DataFilterLastMonth,
		DataFilterNextWeek,
		DataFilterThisWeek,
		DataFilterLastWeek,
		DataFilterTomorrow,
		DataFilterToday,
		DataFilterYesterday,
		MailMergeSelectDataMember,
		EditingSelectConditionalFormatting,
		FormatTopBorder,
		FormatTopAndThickBottomBorder,
		SelectionMoveActiveCellUp,
		PageSetupSetPrintArea,
		HeaderFooterInsertPicture,
		InplaceEndEditEnterArrayFormula,
		InplaceEndEditEnterToMultipleCells,
		InplaceEndEdit,
		SelectionMoveActiveCellToNextCorner,
		DataValidationCloseEditor,
		InsertChartDoughnutExploded2D,
		SelectionMoveActiveCellOnEnterPress,
		PageSetupPrintTitles,
		PageSetupClearPrintArea,
		ViewUnfreezePanes,
		SelectionExpandToLeftColumn,
		ShapeSelectPrevious,
		ShapeSelectNext,
		ShapeSelectAll,
		ShapeRotateRightByDegree,
		ShapeRotateRight,
		ShapeRotateLeft,
		ShapeRotateLeftByDegree,
		ShapeReduceWidth,
		ShapeReduceHeight,
		ShapeMoveRight,
		ShapeBitReduceWidth,
		ShapeMoveUp,
		ShapeMoveLeft,
		ShapeMoveDown,
		ShapeEnlargeHeight,
		ShapeBitEnlargeWidth,
		ShapeEnlargeWidth,
		ShapeBitReduceHeight,
		ShapeDeselectAll,
		ShapeBitEnlargeHeight,
		SelectionMoveLeft,
		SelectionExpandRight,
		FormatNumberAccountingDefault,
		FormatNumberAccountingCurrency,
		InsertChartConeStacked,
		InsertChartConePercentStacked,
		InsertChartConeClustered,
		InsertChartCone,
		InsertChartCylinderStacked,
		InsertChartCylinderClustered,
		InsertChartCylinder,
		InsertChartPyramidPercentStacked,
		InsertChartPyramidStacked,
		InsertChartPyramid,
		InsertChartColumn3D,
		InsertChartColumnPercentStacked3D,
		FormatNumberDecimal,
		InsertChartColumnStacked3D,
		InsertChartColumnClustered3D,
		InsertChartColumnPercentStacked2D,
		InsertChartColumnStacked2D,
		InsertChartColumnClustered2D,
		SelectionExpandDownToDataEdge,
		CommentCloseEditor,
		EditingSelectDataValidation,
		FormatOutsideBorders,
		InsertChartBubble3D,
		InsertChartScatterCommandGroup,
		EditingFillDown,
		SelectionMoveDownToDataEdge,
		FormatNumberAccountingPRC,
		TableToolsToggleBandedRows,
		TableToolsToggleBandedColumns,
		InsertChartBubble,
		SelectionMovePageLeft,
		ArrangeSendBackward,
		InsertChartScatterLinesAndMarkers,
		ViewFreezeFirstColumn,
		SelectionExpandToLastUsedCell,
		FormatBottomBorder,
		EditingSelectFormulas,
		FormatNumberAccountingUS,
		InsertChartArea3DCommandGroup,
		FormatTopAndDoubleBottomBorder,
		SelectionExpandUp,
		InsertChartStackedArea,
		InsertChartStackedArea3D,
		InsertChartPercentStackedArea3D,
		InsertChartPercentStackedArea,
		InsertChartAreaCommandGroup,
		FormatBottomThickBorder,
		FormatLeftBorder,
		FormatFontItalic,
		TableToolsToggleLastColumn,
		ConditionalFormattingRemoveFromSheet,
		FormatCellStyle,
		ConditionalFormattingRemoveCommandGroup,
		ConditionalFormattingRemove,
		ConditionalFormattingIconSetBoxes5,
		ConditionalFormattingIconSetQuarters5,
		ConditionalFormattingIconSetRatings5,
		ConditionalFormattingIconSetRatings4,
		ConditionalFormattingIconSetStars3,
		ConditionalFormattingIconSetFlags3,
		ConditionalFormattingIconSetSymbols3,
		ConditionalFormattingIconSetSymbols3Circled,
		ConditionalFormattingIconSetRedToBlack,
		ConditionalFormattingIconSetSigns3,
		SelectionExpandLeft,
		ViewShowHeadings,
		FormatNumberTime,
		FormatNumberText,
		FormatNumberShortDate,
		FormatNumberScientific,
		FormatNumberPercent,
		FormatNumberPercentage,
		FormatNumberLongDate,
		FormatNumberGeneral,
		DataSortAscending,
		SelectionMoveActiveCellDown,
		ViewZoomIn,
		ViewZoomOut,
		MailMergeSetHeaderRange,
		MailMergeSetGroupFooter,
		MailMergeSetGroupHeader,
		InplaceCancelEdit,
		FormatClearFormats,
		DataSortDescending,
		FormatBottomDoubleBorder,
		MailMergePreview,
		FormatCellsProtection,
		FormatCellsFill,
		FormatCellsBorder,
		FormatCellsFont,
		FormatCellsAlignment,
		FormatCellsNumber,
		InsertChartPieExploded3D,
		PivotTableRemoveBlankLineEachItem,
		PivotTableInsertBlankLineEachItem,
		InplaceBeginEdit,
		PageSetupPrintHeadings,
		InsertChartScatterLines,
		InsertTableRowsAbove,
		FormatNumberAccounting,
		SelectionMoveActiveCellRight,
		TableToolsToggleFirstColumn,
		MailMergeShowRanges,
		SelectionExpandLeftToDataEdge,
		InsertChartArea3D,
	}
	public partial class SpreadsheetDrawingCommand {
		public SpreadsheetDrawingCommand() { }
		public SpreadsheetDrawingCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.IDrawingObject GetDrawingObject(int p0) { return default; }
		public virtual int GetLargeAngleInModelUnits() { return default; }
		public virtual int GetSmallAngleInModelUnits() { return default; }
		protected internal virtual void ModifyDrawing(int p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		protected virtual DevExpress.XtraSpreadsheet.DocumentCapability Capability { get; set; }
		internal virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic LargeScale { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		public virtual dynamic SmallScale { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
	}
	public partial class SpreadsheetImageImportHelper {
		public SpreadsheetImageImportHelper() { }
		public SpreadsheetImageImportHelper(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual dynamic InvokeImportDialog(System.Windows.Forms.IWin32Window p0, DevExpress.XtraSpreadsheet.Commands.PictureFormatsManagerService p1) { return default; }
	}
	public partial class SpreadsheetMenuItemSimpleCommand {
		public SpreadsheetMenuItemSimpleCommand() { }
		public SpreadsheetMenuItemSimpleCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected internal virtual void ApplyActiveSheetProtection(DevExpress.Utils.Commands.ICommandUIState p0, bool p1) { }
		public virtual void ApplyActiveSheetProtection(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void ApplyActiveSheetProtection(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1, bool p2) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1, object p2) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, DevExpress.XtraSpreadsheet.DocumentCapability p1, bool p2) { }
		public virtual void ApplyCommandsRestriction(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void ApplyCommandsRestriction(DevExpress.Utils.Commands.ICommandUIState p0, object p1, object p2) { }
		public virtual void ApplyWorkbookProtection(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void CheckExecutedAtUIThread() { }
		protected internal virtual void ExecuteCore() { }
		protected virtual void ModifyFilter(object p0, DevExpress.XtraSpreadsheet.Model.AutoFilterColumn p1) { }
		protected virtual void NotifyEndCommandExecution(DevExpress.Utils.Commands.ICommandUIState p0) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		protected virtual void UpdateUIStateCore(DevExpress.XtraSpreadsheet.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual dynamic ActiveView { get; set; }
		public virtual DevExpress.XtraSpreadsheet.ISpreadsheetControl Control { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic DocumentServer { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IErrorHandler ErrorHandler { get; set; }
		public virtual dynamic HideUnhideRowsColumnsUpdateUIState { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual bool IsContentEditable { get; set; }
		public virtual string MenuCaption { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual dynamic OfficeDataFormats { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		public virtual dynamic Options { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual dynamic SpreadsheetPictureType { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
		public virtual dynamic WorkbookProtection { get; set; }
	}
	public partial class SpreadsheetSelectionCommand {
		public SpreadsheetSelectionCommand() { }
		public SpreadsheetSelectionCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1, object p2) { }
		protected internal virtual bool ChangeSelection() { return default; }
		protected virtual void RecalculateLayoutEnsureActiveCellVisible(DevExpress.XtraSpreadsheet.Model.CellPosition p0) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual dynamic Control { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		protected virtual bool ExpandsSelection { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual dynamic Options { get; set; }
		public virtual dynamic Selection { get; set; }
	}
	public partial class SpreadsheetToolsCommandGroup {
		public SpreadsheetToolsCommandGroup() { }
		public SpreadsheetToolsCommandGroup(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual bool IsToolsActive() { return default; }
		public virtual void UpdateUIState(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.WorksheetProtectionOptions Protection { get; set; }
	}
	public partial class TableRemovedFormulaWalker {
		public TableRemovedFormulaWalker() { }
		public TableRemovedFormulaWalker(object p0, object p1) { }
		public virtual void Walk(object p0) { }
	}
	public partial class TableRenamedFormulaWalker {
		public TableRenamedFormulaWalker() { }
		public TableRenamedFormulaWalker(string p0, string p1, object p2) { }
		public virtual void Walk(object p0) { }
	}
	public partial class UnhideColumnsCommand {
		public UnhideColumnsCommand() { }
		public UnhideColumnsCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual dynamic HideUnhideRowsColumnsUpdateUIState { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class UnhideSheetCommand {
		public UnhideSheetCommand() { }
		public UnhideSheetCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
}
