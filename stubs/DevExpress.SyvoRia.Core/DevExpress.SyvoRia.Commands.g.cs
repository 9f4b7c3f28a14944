// Stand-in for namespace DevExpress.SyvoRia.Commands (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Commands {
	public partial class ApplyIconSetConditionalFormattingCommand {
		public ApplyIconSetConditionalFormattingCommand() { }
		public ApplyIconSetConditionalFormattingCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		protected virtual int IconsCount { get; set; }
		protected virtual DevExpress.SyvoRia.Model.IconSetType IconSetType { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
	public partial class CalculatedObjectAdapter {
		public CalculatedObjectAdapter() { }
		public virtual dynamic GetFormula(DevExpress.SyvoRia.Model.PivotTable p0) { return default; }
		public virtual dynamic GetName(DevExpress.SyvoRia.Model.PivotTable p0) { return default; }
		public virtual dynamic PivotRefreshDataOnWorksheetCommand { get; set; }
	}
	public partial class CellEditorMode {
		public CellEditorMode() { }
	}
	public partial class ChartLayoutModifier {
		public ChartLayoutModifier() { }
	}
	public partial class ChartPlaceType {
		public ChartPlaceType() { }
		public static DevExpress.SyvoRia.Commands.ChartPlaceType NewSheet { get; set; }
		public static DevExpress.SyvoRia.Commands.ChartPlaceType ObjectIn { get; set; }
	}
	public partial class ConditionalFormattingRuleCreatorBase {
		public ConditionalFormattingRuleCreatorBase() { }
		public ConditionalFormattingRuleCreatorBase(DevExpress.SyvoRia.Forms.ConditionalFormattingRuleViewModelBase p0, object p1) { }
		protected virtual object CreateAverageCF(DevExpress.SyvoRia.Model.CellRangeBase p0, DevExpress.SyvoRia.Model.ConditionalFormattingAverageCondition p1, int p2) { return default; }
		protected virtual object CreateColorScaleCF(DevExpress.SyvoRia.Forms.ConditionalFormattingRuleViewModelBase p0) { return default; }
		public virtual object CreateConditionalFormattingObject() { return default; }
		protected virtual object CreateDataBarCF(DevExpress.SyvoRia.Forms.ConditionalFormattingRuleViewModelBase p0) { return default; }
		protected virtual object CreateExpressionCF(DevExpress.SyvoRia.Model.CellRangeBase p0, DevExpress.SyvoRia.Model.ConditionalFormattingExpressionCondition p1, string p2) { return default; }
		protected virtual object CreateIconSetCF(DevExpress.SyvoRia.Forms.ConditionalFormattingRuleViewModelBase p0) { return default; }
		protected virtual object CreateRangeCF(DevExpress.SyvoRia.Model.CellRangeBase p0, DevExpress.SyvoRia.Model.ConditionalFormattingRangeCondition p1, string p2, string p3) { return default; }
		protected virtual object CreateRankCF(DevExpress.SyvoRia.Model.CellRangeBase p0, DevExpress.SyvoRia.Model.ConditionalFormattingRankCondition p1, int p2) { return default; }
		protected virtual object CreateSpecialCF(DevExpress.SyvoRia.Model.CellRangeBase p0, DevExpress.SyvoRia.Model.ConditionalFormattingSpecialCondition p1) { return default; }
		protected virtual object CreateTextCF(DevExpress.SyvoRia.Model.CellRangeBase p0, DevExpress.SyvoRia.Model.ConditionalFormattingTextCondition p1, string p2) { return default; }
		protected virtual object CreateTimePeriodCF(DevExpress.SyvoRia.Model.CellRangeBase p0, DevExpress.SyvoRia.Model.ConditionalFormattingTimePeriod p1) { return default; }
		public virtual dynamic Format { get; set; }
	}
	public partial class ConditionalFormattingTopBottomRuleViewModel {
		public ConditionalFormattingTopBottomRuleViewModel() { }
		public ConditionalFormattingTopBottomRuleViewModel(object p0, DevExpress.SyvoRia.Model.ConditionalFormattingRankCondition p1) { }
		public virtual dynamic Range { get; set; }
		public virtual int Rank { get; set; }
	}
	public partial class ConditionalFormattingViewModelBase {
		public ConditionalFormattingViewModelBase() { }
		public ConditionalFormattingViewModelBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual DevExpress.SyvoRia.Commands.IConditionalFormattingCommand CreateCommandCore() { return default; }
		protected virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId GetCommandId() { return default; }
		public virtual void OnPropertyChanged(string p0) { }
		public virtual dynamic Control { get; set; }
		public virtual DevExpress.SyvoRia.Model.CellRangeBase Range { get; set; }
	}
	public partial class ContinueSelectionByColumnsMouseHandlerState : DevExpress.SyvoRia.Commands.ContinueSelectionMouseHandlerStateBase {
		public ContinueSelectionByColumnsMouseHandlerState() { }
		public ContinueSelectionByColumnsMouseHandlerState(object p0) { }
	}
	public partial class ContinueSelectionByRowsMouseHandlerState : DevExpress.SyvoRia.Commands.ContinueSelectionMouseHandlerStateBase {
		public ContinueSelectionByRowsMouseHandlerState() { }
		public ContinueSelectionByRowsMouseHandlerState(object p0) { }
	}
	public partial class ContinueSelectionMouseHandlerStateBase : DevExpress.SyvoRia.Commands.MouseHandlerState {
		public ContinueSelectionMouseHandlerStateBase() { }
	}
	public partial class DataSortOrFilterAccessor {
		public DataSortOrFilterAccessor() { }
		public DataSortOrFilterAccessor(DevExpress.SyvoRia.Model.DocumentModel p0) { }
		public DataSortOrFilterAccessor(object p0) { }
		public virtual DevExpress.SyvoRia.Model.AutoFilterBase GetFilter() { return default; }
		public virtual DevExpress.SyvoRia.Model.CellRange GetSortOrFilterRange() { return default; }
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
		public static DevExpress.SyvoRia.Commands.DocumentLayoutDetailsLevel None { get; set; }
	}
	public partial class DocumentModel {
		public DocumentModel() { }
		public static void BeginUpdate() { }
		public static void BeginUpdateFromUI() { }
		public static void ChangeInnerModified(bool p0) { }
		public virtual bool CheckRangeAccess(DevExpress.SyvoRia.Model.CellRange p0) { return default; }
		public static void EndUpdate() { }
		public static void EndUpdateFromUI() { }
		public virtual dynamic GetActiveSheetCore() { return default; }
		public static dynamic GetDefaultRunFontInfo() { return default; }
		public static dynamic GetService<TArg>() { return default; }
		public static void InnerApplyChanges(DevExpress.SyvoRia.Model.DocumentModelChangeActions p0) { }
		public static void RaiseCellValueChangedProgrammatically(DevExpress.SyvoRia.Model.CellContentSnapshot p0) { }
		public static void SetActiveSheetIndex(int p0, bool p1) { }
		public static DevExpress.SyvoRia.Model.Chartsheet ActiveChartsheet { get; set; }
		public virtual DevExpress.SyvoRia.Model.Worksheet ActiveSheet { get; set; }
		public static int ActiveSheetIndex { get; set; }
		public virtual dynamic BehaviorOptions { get; set; }
		public static dynamic Cache { get; set; }
		public static dynamic Chartsheets { get; set; }
		public static System.Globalization.CultureInfo Culture { get; set; }
		public static dynamic DataComponentInfos { get; set; }
		public static DevExpress.SyvoRia.Model.WorkbookDataContext DataContext { get; set; }
		public static dynamic History { get; set; }
		public static dynamic MailMergeDataSource { get; set; }
		public static dynamic Properties { get; set; }
		public static bool ReferenceEditMode { get; set; }
		public static dynamic SheetOrderCollection { get; set; }
		public static dynamic Sheets { get; set; }
		public static dynamic ToDocumentLayoutUnitConverter { get; set; }
		public static DevExpress.Office.DocumentModelUnitConverter UnitConverter { get; set; }
	}
	public partial class EditingFillCommandBase {
		public EditingFillCommandBase() { }
		public EditingFillCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual DevExpress.SyvoRia.Commands.RangeFillManager CreateRangeFillManager() { return default; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
	public partial class EditingSelectSpecificCellsCommand {
		public EditingSelectSpecificCellsCommand() { }
		public EditingSelectSpecificCellsCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual System.Predicate<DevExpress.SyvoRia.Model.ICellBase> GetPredicate() { return default; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
	public partial class FilterBetweenCommand {
		public FilterBetweenCommand() { }
		public FilterBetweenCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
	public partial class FilterInfo {
		public FilterInfo() { }
		public virtual dynamic DefinedName { get; set; }
	}
	public partial class FormatFontSizeCommandBase {
		public FormatFontSizeCommandBase() { }
		public FormatFontSizeCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected internal virtual double GetNewValue(DevExpress.SyvoRia.Commands.IValueBasedCommandUIState<double> p0) { return default; }
		protected virtual DevExpress.SyvoRia.Commands.IValueBasedCommandUIState<double> GetValueBaseState(DevExpress.Utils.Commands.ICommandUIState p0) { return default; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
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
		public InsertChartBarStandard3DCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.SyvoRia.Model.BarShape Shape { get; set; }
	}
	public partial class InsertChartColumn3DCommandBase {
		public InsertChartColumn3DCommandBase() { }
		public InsertChartColumn3DCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual void CreateAxes(DevExpress.SyvoRia.Model.Chart p0) { }
		public virtual void CreateTwoPrimaryAxes(DevExpress.SyvoRia.Model.Chart p0, bool p1, bool p2, object p3, object p4) { }
		protected virtual DevExpress.SyvoRia.Model.BarChartDirection BarDirection { get; set; }
		public virtual dynamic ChartBarStackedPresets { get; set; }
		public virtual dynamic ChartBatelteViaedPresets { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		protected virtual DevExpress.SyvoRia.Model.BarChartGrouping Grouping { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.SyvoRia.Commands.ChartLayoutModifier Preset { get; set; }
		protected virtual DevExpress.SyvoRia.Model.BarShape Shape { get; set; }
	}
	public partial class InsertChartCommandBase {
		public InsertChartCommandBase() { }
		public InsertChartCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void ApplyPercentFormatOnValueAxis(DevExpress.SyvoRia.Model.Chart p0, bool p1) { }
		protected virtual void CreateAxes(DevExpress.SyvoRia.Model.Chart p0) { }
		protected internal virtual DevExpress.SyvoRia.Model.IChartView CreateChartView(DevExpress.SyvoRia.Model.IChart p0) { return default; }
		protected internal virtual DevExpress.SyvoRia.Model.SeriesBase CreateSeriesCore(DevExpress.SyvoRia.Model.IChartView p0) { return default; }
		public virtual void CreateTwoPrimaryAxes(DevExpress.SyvoRia.Model.Chart p0, bool p1, bool p2, object p3, object p4) { }
		protected internal virtual bool IsCompatibleView(DevExpress.SyvoRia.Model.IChartView p0) { return default; }
		public virtual dynamic ChartBarStackedPresets { get; set; }
		public virtual dynamic ChartBatelteViaedPresets { get; set; }
		public virtual dynamic ChartColumnClusteredPresets { get; set; }
		public virtual dynamic ChartColumnStackedPresets { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.SyvoRia.Commands.ChartLayoutModifier Preset { get; set; }
		protected virtual DevExpress.SyvoRia.Model.ChartViewType ViewType { get; set; }
	}
	public partial class InsertChartCommandGroupBase {
		public InsertChartCommandGroupBase() { }
		public InsertChartCommandGroupBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
	public partial class InsertChartLineCommandBase {
		public InsertChartLineCommandBase() { }
		public InsertChartLineCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		protected virtual DevExpress.SyvoRia.Model.ChartGrouping Grouping { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		protected virtual bool ShowMarkers { get; set; }
	}
	public partial class InsertChartRadarCommandBase {
		public InsertChartRadarCommandBase() { }
		public InsertChartRadarCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		protected virtual bool HasMarkers { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.SyvoRia.Model.RadarChartStyle RadarStyle { get; set; }
	}
	public partial class InsertChartStockCommandBase {
		public InsertChartStockCommandBase() { }
		public InsertChartStockCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		protected virtual bool ShowHiLowLines { get; set; }
		protected virtual bool ShowUpDownBars { get; set; }
	}
	public partial class InsertChartStockVolumeCommandBase {
		public InsertChartStockVolumeCommandBase() { }
		public InsertChartStockVolumeCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		protected virtual bool ShowHiLowLines { get; set; }
		protected virtual bool ShowUpDownBars { get; set; }
		protected virtual DevExpress.SyvoRia.Model.ChartType TargetChartType { get; set; }
	}
	public partial class InsertSheetColumnsCommand {
		public InsertSheetColumnsCommand() { }
		public InsertSheetColumnsCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.SyvoRia.Commands.MenuVisibility VisibileFor { get; set; }
	}
	public partial class InsertSheetRowsCommand {
		public InsertSheetRowsCommand() { }
		public InsertSheetRowsCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		protected virtual DevExpress.SyvoRia.Commands.MenuVisibility VisibileFor { get; set; }
	}
	public partial class InsertSymbolCommand {
		public InsertSymbolCommand() { }
		public InsertSymbolCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(DevExpress.SyvoRia.Commands.Internal.SpreadsheetInsertSymbolViewModel p0) { }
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
		public virtual void ApplyChanges(DevExpress.SyvoRia.Forms.SelectDataSourceViewModel p0) { }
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
		public static DevExpress.SyvoRia.Commands.MenuVisibility Column { get; set; }
		public static DevExpress.SyvoRia.Commands.MenuVisibility Row { get; set; }
	}
	public partial class ModifyChartCommandBase {
		public ModifyChartCommandBase() { }
		public ModifyChartCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual bool CanModifyChart(DevExpress.SyvoRia.Model.Chart p0) { return default; }
		protected internal virtual bool IsChecked(DevExpress.SyvoRia.Model.Chart p0) { return default; }
		protected virtual void ModifyChart(DevExpress.SyvoRia.Model.Chart p0) { }
		protected virtual bool ShouldHideCommand(DevExpress.SyvoRia.Model.Chart p0) { return default; }
	}
	public partial class MouseHandlerState {
		public MouseHandlerState() { }
		public static implicit operator DevExpress.SyvoRia.Commands.MouseHandlerState(DevExpress.SyvoRia.Mouse.ReferenceEditSelectByRowsMouseHandlerState p0) { return default; }
		public static implicit operator DevExpress.SyvoRia.Commands.MouseHandlerState(DevExpress.SyvoRia.Mouse.ReferenceEditSelectByColumnsMouseHandlerState p0) { return default; }
	}
	public partial class OpenDocumentCommandBase {
		public OpenDocumentCommandBase() { }
		public OpenDocumentCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.Utils.Commands.ICommandUIState CreateDefaultCommandUIState() { return default; }
		protected internal virtual void ExecuteCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual dynamic InnerControl { get; set; }
		protected virtual bool ShouldBeExecutedOnKeyUpInSilverlightEnvironment { get; set; }
		public virtual bool ShowsModalDialog { get; set; }
	}
	public partial class PageSetupCommandGroupBase {
		public PageSetupCommandGroupBase() { }
		public PageSetupCommandGroupBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		protected virtual bool UseOfficeImage { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
	}
	public partial class PageSetupMarginsCommandBase {
		public PageSetupMarginsCommandBase() { }
		public PageSetupMarginsCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual DevExpress.SyvoRia.Commands.MarginsInfo CreatePredefinedValue() { return default; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
	}
	public partial class PasteBiff8Content : DevExpress.SyvoRia.Model.PasteContentWorksheetCommand {
		public PasteBiff8Content() { }
		public PasteBiff8Content(object p0, object p1, DevExpress.SyvoRia.Commands.IPasteSelectionParameters p2) { }
	}
	public partial class PasteContentBase {
		public PasteContentBase() { }
		public PasteContentBase(DevExpress.SyvoRia.ISpreadsheetControl p0, DevExpress.SyvoRia.Commands.IPasteSelectionParameters p1) { }
		protected internal virtual DevExpress.SyvoRia.Model.PasteContentWorksheetCommand CreateInnerCommandCore(DevExpress.SyvoRia.Commands.IPasteSelectionParameters p0) { return default; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.IPasteSelectionParameters Parameters { get; set; }
	}
	public partial class PasteExternalContentCommand {
		public PasteExternalContentCommand() { }
		public PasteExternalContentCommand(System.Windows.Forms.Control p0, DevExpress.SyvoRia.Mouse.SpreadsheetDataObjectPasteSource p1, DevExpress.SyvoRia.Model.CellPosition p2) { }
	}
	public partial class PictureFormatsManagerService {
		public PictureFormatsManagerService() { }
	}
	public partial class PivotTableCommandBase {
		public PivotTableCommandBase() { }
		public PivotTableCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected internal virtual void ExecuteCore() { }
		public virtual DevExpress.SyvoRia.Model.PivotFieldZoneInfo GetPivotFieldZoneInfo(DevExpress.SyvoRia.Model.PivotTable p0) { return default; }
		protected virtual bool IsEnabled(DevExpress.SyvoRia.Model.PivotTable p0) { return default; }
		public static bool IsEnabledCore(object p0, DevExpress.SyvoRia.Model.PivotTable p1) { return default; }
		public virtual DevExpress.SyvoRia.Model.PivotTable TryGetPivotTable() { return default; }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
	public partial class PivotTableNonPageFieldsFilterItemsCommand {
		public PivotTableNonPageFieldsFilterItemsCommand() { }
		public PivotTableNonPageFieldsFilterItemsCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual bool IsVisible(DevExpress.SyvoRia.Model.PivotTable p0) { return default; }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.SyvoRia.Model.PivotTableAxis Axis { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
	}
	public partial class PivotTableRemoveCommand {
		public PivotTableRemoveCommand() { }
		public PivotTableRemoveCommand(DevExpress.SyvoRia.Model.PivotTable p0) { }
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
		public virtual dynamic Type { get; set; }
	}
	public partial class RangeFillDownManager : DevExpress.SyvoRia.Commands.RangeFillManager {
		public RangeFillDownManager() { }
		public RangeFillDownManager(object p0) { }
	}
	public partial class RangeFillManager {
		public RangeFillManager() { }
	}
	public partial class SaveDocumentAsCommandBase {
		public SaveDocumentAsCommandBase() { }
		public SaveDocumentAsCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.Utils.Commands.ICommandUIState CreateDefaultCommandUIState() { return default; }
		protected internal virtual bool ExecuteCore(DevExpress.Utils.Commands.ICommandUIState p0) { return default; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual dynamic InnerControl { get; set; }
	}
	public partial class SelectDataMemberViewModel {
		public SelectDataMemberViewModel() { }
		public SelectDataMemberViewModel(System.Windows.Forms.Control p0, object p1) { }
		public SelectDataMemberViewModel(DevExpress.SyvoRia.ISpreadsheetControl p0, dynamic p1) { }
	}
	public partial class ShowCustomFilterFormCommandBase {
		public ShowCustomFilterFormCommandBase() { }
		public ShowCustomFilterFormCommandBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual string GetFilterValue(int p0) { return default; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		protected virtual DevExpress.SyvoRia.Commands.GenericFilterOperator FilterOperator { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
	public partial class ShowPageSetupSheetCommand {
		public ShowPageSetupSheetCommand() { }
		public ShowPageSetupSheetCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1, object p2) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
	public partial class SortOrFilterRangeHelper {
		public SortOrFilterRangeHelper() { }
		public SortOrFilterRangeHelper(DevExpress.SyvoRia.Model.CellRange p0) { }
		public virtual DevExpress.SyvoRia.Model.CellRange CalculateExtendedRangeFromActiveCell() { return default; }
		public virtual DevExpress.SyvoRia.Model.CellRange GetSheetSortOrFilterRange() { return default; }
	}
	public partial class SpreadsheetChangeSelectedCellsFormattingCommand<T> {
		public SpreadsheetChangeSelectedCellsFormattingCommand() { }
		public SpreadsheetChangeSelectedCellsFormattingCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual DevExpress.SyvoRia.Model.IFormatModifier<bool> CreateFormatPropertyModifier() { return default; }
		protected internal virtual bool GetActiveCellValue(DevExpress.SyvoRia.Model.ICell p0) { return default; }
		protected internal virtual bool GetNewValue(DevExpress.SyvoRia.Commands.IValueBasedCommandUIState<bool> p0) { return default; }
		protected internal virtual string GetNewValue(DevExpress.SyvoRia.Commands.IValueBasedCommandUIState<string> p0) { return default; }
		protected internal virtual void UpdateUIState(DevExpress.Utils.Commands.ICommandUIState p0, bool p1) { }
		protected internal virtual void UpdateUIState(DevExpress.Utils.Commands.ICommandUIState p0, string p1) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual dynamic Control { get; set; }
		public virtual string Description { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual string MenuCaption { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		protected virtual bool UseOfficeImage { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
	}
	public partial class SpreadsheetCommand {
		public SpreadsheetCommand() { }
		public SpreadsheetCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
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
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Model.IErrorHandler ErrorHandler { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual bool IsContentEditable { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual dynamic RefreshAllPivotTableCommand { get; set; }
		public virtual dynamic RefreshPivotTableCommand { get; set; }
		protected virtual bool UseOfficeImage { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
		public virtual dynamic WorkbookProtection { get; set; }
	}
	public partial class SpreadsheetCommandId {
		public SpreadsheetCommandId() { }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ActivateHotZone { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId AddNewWorksheet { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ArrangeBringToFront { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ArrangeSendBackward { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ArrangeSendToBack { get; set; }
		public static dynamic ChartSelectData { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ClearCopiedRange { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId CommentCloseEditor { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingAboveAverageRuleCommand { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingBelowAverageRuleCommand { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingBetweenRuleCommand { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingDuplicateValuesRuleCommand { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingEqualToRuleCommand { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingGreaterThanRuleCommand { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingIconSetBoxes5 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingIconSetFlags3 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingIconSetQuarters5 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingIconSetRatings4 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingIconSetRatings5 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingIconSetRedToBlack { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingIconSetSigns3 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingIconSetStars3 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingIconSetSymbols3 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingIconSetSymbols3Circled { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingLessThanRuleCommand { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingRemove { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingRemoveCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingRemoveFromSheet { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingRulesManager { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ConditionalFormattingTextContainsRuleCommand { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterAboveAverage { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterBeginsWith { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterBelowAverage { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterClear { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterDateBetween { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterLastMonth { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterLastQuarter { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterLastWeek { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterLastYear { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterNextMonth { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterNextQuarter { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterNextWeek { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterNextYear { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterSimple { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterSortAscending { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterSortDescending { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterThisMonth { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterThisQuarter { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterThisWeek { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterThisYear { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterToday { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterTomorrow { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterTop10 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterYearToDate { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataFilterYesterday { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataSortAscending { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataSortDescending { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataValidationCloseEditor { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataValidationInplaceEndEdit { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId DataValidationOpenEditor { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingAutoSumCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingFillDown { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingFindAndSelectCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingMergeAndCenterCells { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingMergeCells { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingMergeCellsAcross { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingSelectConditionalFormatting { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingSelectConstants { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingSelectDataValidation { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingSelectFormulas { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId EditingUnmergeCells { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FileEncrypt { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FileNew { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FileOpen { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FileOpenSilently { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FileSaveAsSilently { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatBottomBorder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatBottomDoubleBorder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatBottomThickBorder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatCellLocked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatCellsAlignment { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatCellsBorder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatCellsFill { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatCellsFont { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatCellsNumber { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatCellsProtection { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatCellStyle { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatClearAll { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatClearComments { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatClearFormats { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatClearHyperlinks { get; set; }
		public static dynamic FormatColumnWidth { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatDecreaseFontSize { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatFillColor { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatFontBold { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatFontColor { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatFontItalic { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatFontName { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatFontSize { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatFontStrikeout { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatFontUnderline { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatLeftBorder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNoBorders { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberAccounting { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberAccountingCurrency { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberAccountingDefault { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberAccountingEuro { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberAccountingPRC { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberAccountingRegular { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberAccountingSwiss { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberAccountingUK { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberAccountingUS { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberDecimal { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberDecreaseDecimal { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberFraction { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberGeneral { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberLongDate { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberPercent { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberPercentage { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberPredefined15 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberPredefined18 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberPredefined4 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberPredefined8 { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberScientific { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberShortDate { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberText { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatNumberTime { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatOutsideBorders { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatRightBorder { get; set; }
		public static dynamic FormatRowHeight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatThickBorder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatTopAndBottomBorder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatTopAndDoubleBottomBorder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatTopAndThickBottomBorder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatTopBorder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormatWrapText { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormulasCalculateFull { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormulasCalculateFullRebuild { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormulasCalculateNow { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormulasCalculateSheet { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormulasCalculationModeAutomatic { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FormulasCalculationModeManual { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FunctionsInsertAverage { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FunctionsInsertCountNumbers { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FunctionsInsertMax { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FunctionsInsertMin { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId FunctionsInsertSum { get; set; }
		public static dynamic GroupOutline { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId HeaderFooterFormatPicture { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId HeaderFooterInsertPicture { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InplaceBeginEdit { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InplaceCancelEdit { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InplaceEndEdit { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InplaceEndEditEnterArrayFormula { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InplaceEndEditEnterToMultipleCells { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InplaceToggleEditMode { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertCellsCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartArea { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartArea2DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartArea3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartArea3DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartAreaCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBar2DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBar3DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBarCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBarPercentStacked2D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBarPercentStacked3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBarStacked2D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBarStacked3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBatelteViaed2D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBatelteViaed3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBubble { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBubble3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartBubbleCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartColumn2DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartColumn3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartColumn3DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartColumnClustered2D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartColumnClustered3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartColumnCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartColumnPercentStacked2D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartColumnPercentStacked3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartColumnStacked2D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartColumnStacked3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartCone { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartConeClustered { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartConeCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartConePercentStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartConeStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartCylinder { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartCylinderCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartCylinderPercentStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartCylinderStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartCylindetelteViaed { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartDoughnut2DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartDoughnutExploded2D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalConeClustered { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalConeCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalConePercentStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalConeStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalCylinderCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalCylinderPercentStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalCylinderStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalCylindetelteViaed { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalPyramidClustered { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalPyramidCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalPyramidPercentStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartHorizontalPyramidStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartLine { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartLine2DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartLine3DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartLineCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartLineWithMarkers { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartOtherCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPercentStackedArea { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPercentStackedArea3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPercentStackedLineWithMarkers { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPie2D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPie2DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPie3DCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPieCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPieExploded2D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPieExploded3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPyramid { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPyramidClustered { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPyramidCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPyramidPercentStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartPyramidStacked { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartRadar { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartRadarCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartRadarFilled { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartRadarWithMarkers { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartScatterCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartScatterLines { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartScatterLinesAndMarkers { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartScatterMarkers { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartScatterSmoothLines { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartScatterSmoothLinesAndMarkers { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartStackedArea { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartStackedArea3D { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartStackedLine { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartStackedLineWithMarkers { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartStockCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartStockHighLowClose { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartStockOpenHighLowClose { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartStockVolumeHighLowClose { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertChartStockVolumeOpenHighLowClose { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertSheet { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertSheetColumnsContextMenuItem { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertSheetContextMenuItem { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertSheetRowsContextMenuItem { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertSheetWithChoice { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertSheetWithChoiceContextMenuItem { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertTableColumnsToTheLeft { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertTableColumnToTheRight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertTableRowBelow { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId InsertTableRowsAbove { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeAddDataSource { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeDocumentsMode { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeHorizontalMode { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeOneDocumentMode { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeOneSheetMode { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergePreview { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeResetFilter { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeSelectDataMember { get; set; }
		public static dynamic MailMergeSelectDataSource { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeSetDetailRange { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeSetFooterRange { get; set; }
		public static dynamic MailMergeSetGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeSetGroupFooter { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeSetGroupHeader { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeSetHeaderRange { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeShowRanges { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MailMergeVerticalMode { get; set; }
		public static dynamic MoveChart { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MoveToNextSheet { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId MoveToPreviousSheet { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId NewConditionalFormattingRule { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId OutlineGroupCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId OutlineSettingsCommand { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupClearPrintArea { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupHeaderFooter { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupMarginsCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupMarginsNarrow { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupMarginsWide { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupOrientationCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupOrientationLandscape { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupOrientationPortrait { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupPaperKindCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupPrintHeadings { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupPrintTitles { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PageSetupSetPrintArea { get; set; }
		public static dynamic PasteSelection { get; set; }
		public static dynamic PivotTableCalculatedField { get; set; }
		public static dynamic PivotTableCalculatedItem { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PivotTableColumnFieldsFilterItems { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PivotTableInsertBlankLineEachItem { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PivotTableRemoveBlankLineEachItem { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId PivotTableRowFieldsFilterItems { get; set; }
		public static dynamic PivotTableSortOptions { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId RemoveTableColumns { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId RemoveTableRows { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ReviewShowAllComment { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandDown { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandDownToDataEdge { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandLeft { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandLeftToDataEdge { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandPageDown { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandPageUp { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandRight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandRightToDataEdge { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandToLastUsedCell { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandToLeftColumn { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandToTopLeftCell { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandUp { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionExpandUpToDataEdge { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMoveActiveCellDown { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMoveActiveCellLeft { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMoveActiveCellOnEnterPress { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMoveActiveCellOnEnterPressReverse { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMoveActiveCellRight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMoveActiveCellToNextCorner { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMoveActiveCellUp { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMoveDown { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMoveDownToDataEdge { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMoveLeft { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMovePageDown { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMovePageLeft { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMovePageRight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId SelectionMovePageUp { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeBitEnlargeHeight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeBitEnlargeWidth { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeBitReduceHeight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeBitReduceWidth { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeDeselectAll { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeEnlargeHeight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeEnlargeWidth { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeMoveDown { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeMoveLeft { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeMoveRight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeMoveUp { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeReduceHeight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeReduceWidth { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeRotateLeft { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeRotateLeftByDegree { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeRotateRight { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeRotateRightByDegree { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeSelectAll { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeSelectNext { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShapeSelectPrevious { get; set; }
		public static dynamic SheetActivation { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShowDetail { get; set; }
		public static dynamic ShowPasteSpecialForm { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ShowSimpleFilterForm { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId TableToolsCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId TableToolsConvertToRange { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId TableToolsTableName { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId TableToolsToggleBandedColumns { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId TableToolsToggleBandedRows { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId TableToolsToggleFirstColumn { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId TableToolsToggleLastColumn { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ToolsPivotTableCommandGroup { get; set; }
		public static dynamic UngroupOutline { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId UnhideColumnsContextMenuItem { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId UnhideRows { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId UnhideRowsContextMenuItem { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId UnhideSheetContextMenuItem { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ViewFreezeFirstColumn { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ViewFreezePanesCommandGroup { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ViewFreezeTopRow { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ViewShowFormulas { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ViewShowGridlines { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ViewShowHeadings { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ViewUnfreezePanes { get; set; }
		public static dynamic ViewZoom { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ViewZoomIn { get; set; }
		public static DevExpress.SyvoRia.Commands.SpreadsheetCommandId ViewZoomOut { get; set; }
	}
	public partial class SpreadsheetDrawingCommand {
		public SpreadsheetDrawingCommand() { }
		public SpreadsheetDrawingCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Model.IDrawingObject GetDrawingObject(int p0) { return default; }
		public virtual int GetLargeAngleInModelUnits() { return default; }
		public virtual int GetSmallAngleInModelUnits() { return default; }
		protected internal virtual void ModifyDrawing(int p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		protected virtual DevExpress.SyvoRia.DocumentCapability Capability { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic LargeScale { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		public virtual dynamic SmallScale { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
	}
	public partial class SpreadsheetImageImportHelper {
		public SpreadsheetImageImportHelper() { }
		public SpreadsheetImageImportHelper(DevExpress.SyvoRia.Model.DocumentModel p0) { }
		public virtual dynamic InvokeImportDialog(System.Windows.Forms.IWin32Window p0, DevExpress.SyvoRia.Commands.PictureFormatsManagerService p1) { return default; }
	}
	public partial class SpreadsheetMenuItemSimpleCommand {
		public SpreadsheetMenuItemSimpleCommand() { }
		public SpreadsheetMenuItemSimpleCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected internal virtual void ApplyActiveSheetProtection(DevExpress.Utils.Commands.ICommandUIState p0, bool p1) { }
		public virtual void ApplyActiveSheetProtection(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void ApplyActiveSheetProtection(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1, object p2) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1, bool p2) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, DevExpress.SyvoRia.DocumentCapability p1, bool p2) { }
		public virtual void ApplyCommandsRestriction(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void ApplyCommandsRestriction(DevExpress.Utils.Commands.ICommandUIState p0, object p1, object p2) { }
		public virtual void ApplyWorkbookProtection(DevExpress.Utils.Commands.ICommandUIState p0, object p1) { }
		public virtual void CheckExecutedAtUIThread() { }
		protected internal virtual void ExecuteCore() { }
		protected virtual void ModifyFilter(object p0, DevExpress.SyvoRia.Model.AutoFilterColumn p1) { }
		protected virtual void NotifyEndCommandExecution(DevExpress.Utils.Commands.ICommandUIState p0) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual dynamic ActiveView { get; set; }
		public virtual DevExpress.SyvoRia.ISpreadsheetControl Control { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual dynamic DocumentModel { get; set; }
		public virtual dynamic DocumentServer { get; set; }
		public virtual DevExpress.SyvoRia.Model.IErrorHandler ErrorHandler { get; set; }
		public virtual dynamic HideUnhideRowsColumnsUpdateUIState { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual bool IsContentEditable { get; set; }
		public virtual string MenuCaption { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		public virtual dynamic OfficeDataFormats { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get; set; }
		public virtual DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get; set; }
		public virtual dynamic Protection { get; set; }
		public virtual dynamic SpreadsheetPictureType { get; set; }
		protected virtual bool UseOfficeTextsAndImage { get; set; }
		public virtual dynamic WorkbookProtection { get; set; }
	}
	public partial class SpreadsheetSelectionCommand {
		public SpreadsheetSelectionCommand() { }
		public SpreadsheetSelectionCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void ApplyCommandRestrictionOnEditableControl(DevExpress.Utils.Commands.ICommandUIState p0, object p1, object p2) { }
		protected internal virtual bool ChangeSelection() { return default; }
		protected virtual void RecalculateLayoutEnsureActiveCellVisible(DevExpress.SyvoRia.Model.CellPosition p0) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual dynamic Control { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		protected virtual bool ExpandsSelection { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		public virtual dynamic MoveActiveCellModeOnEnterPress { get; set; }
		public virtual dynamic Selection { get; set; }
	}
	public partial class SpreadsheetToolsCommandGroup {
		public SpreadsheetToolsCommandGroup() { }
		public SpreadsheetToolsCommandGroup(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual bool IsToolsActive() { return default; }
		public virtual void UpdateUIState(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Model.WorksheetProtectionOptions Protection { get; set; }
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
		public UnhideColumnsCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		protected virtual void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState p0) { }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual dynamic HideUnhideRowsColumnsUpdateUIState { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual dynamic InnerControl { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
	public partial class UnhideSheetCommand {
		public UnhideSheetCommand() { }
		public UnhideSheetCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
}
