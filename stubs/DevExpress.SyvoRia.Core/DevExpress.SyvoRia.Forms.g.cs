// Stand-in for namespace DevExpress.SyvoRia.Forms (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Forms {
	public partial class AverageFormulaConditionalFormattingViewInfo : DevExpress.SyvoRia.Forms.FormulaConditionalFormattingViewInfoBase, DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo {
		public AverageFormulaConditionalFormattingViewInfo() { }
		public AverageFormulaConditionalFormattingViewInfo(DevExpress.SyvoRia.Model.AverageFormulaConditionalFormatting p0) { }
		public virtual void SetReference(DevExpress.SyvoRia.Model.CellRangeBase p0) { }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingAverageCondition Condition { get; set; }
		public virtual dynamic Format { get; set; }
		public virtual int StdDev { get; set; }
	}
	public partial class ChangeChartTypeCommand {
		public ChangeChartTypeCommand() { }
		public ChangeChartTypeCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void ChangeChartType(DevExpress.SyvoRia.Commands.SpreadsheetCommandId p0) { }
	}
	public partial class ChartChangeItemTitleContextMenuItemCommandBase {
		public ChartChangeItemTitleContextMenuItemCommandBase() { }
		public virtual void ChangeItemTitle(string p0) { }
	}
	public partial class ChartSelectDataCommand {
		public ChartSelectDataCommand() { }
		public ChartSelectDataCommand(object p0) { }
		public virtual bool ApplyViewModelParameters(DevExpress.SyvoRia.Forms.ChartSelectDataViewModel p0) { return default; }
	}
	public partial class ColorScaleConditionalFormattingViewInfo : DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoBase, DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo {
		public ColorScaleConditionalFormattingViewInfo() { }
		public ColorScaleConditionalFormattingViewInfo(DevExpress.SyvoRia.Model.ColorScaleConditionalFormatting p0) { }
		public override bool Equals(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo p0) { return default; }
		public virtual void SetReference(object p0) { }
		public override void Visit(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfoVisitor p0) { }
		public override string Caption { get { return default; } }
		public virtual dynamic HighPoint { get; set; }
		public virtual dynamic HighPointColor { get; set; }
		public virtual bool Is3ColorScale { get; set; }
		public virtual dynamic LowPoint { get; set; }
		public virtual dynamic LowPointColor { get; set; }
		public virtual dynamic MiddlePoint { get; set; }
		public virtual dynamic MiddlePointColor { get; set; }
		public override DevExpress.SyvoRia.Model.ConditionalFormattingType Type { get { return default; } }
	}
	public partial class CommandCollection {
		public CommandCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual int Count { get; set; }
	}
	public partial class ConditionalFormattingBetweenRuleCommand : DevExpress.SyvoRia.Commands.IConditionalFormattingCommand {
		public ConditionalFormattingBetweenRuleCommand() { }
		public ConditionalFormattingBetweenRuleCommand(object p0) { }
		public virtual void ApplyChanges(DevExpress.SyvoRia.Forms.ConditionalFormattingViewModelBase p0) { }
		public virtual bool Validate(DevExpress.SyvoRia.Forms.ConditionalFormattingViewModelBase p0) { return default; }
	}
	public partial class ConditionalFormattingDuplicateValuesRuleCommand : DevExpress.SyvoRia.Commands.IConditionalFormattingCommand {
		public ConditionalFormattingDuplicateValuesRuleCommand() { }
		public ConditionalFormattingDuplicateValuesRuleCommand(object p0) { }
		public virtual void ApplyChanges(DevExpress.SyvoRia.Forms.ConditionalFormattingViewModelBase p0) { }
		public virtual bool Validate(DevExpress.SyvoRia.Forms.ConditionalFormattingViewModelBase p0) { return default; }
	}
	public partial class ConditionalFormattingRuleViewModelBase : DevExpress.SyvoRia.Commands.ICFUnvalidatedCellValues, DevExpress.SyvoRia.Commands.ICFUnvalidatedTextValue, DevExpress.SyvoRia.Commands.ICFUnvalidatedRank, DevExpress.SyvoRia.Commands.ICFUnvalidatedFormula {
		public ConditionalFormattingRuleViewModelBase() { }
		public ConditionalFormattingRuleViewModelBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void SetValid(int p0) { }
		public virtual dynamic AxisColor { get; set; }
		public virtual dynamic AxisPosition { get; set; }
		public virtual dynamic BorderColor { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingAverageConditionInfo ConditionalFormattingAverageConditionInfo { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingCellValueOperatorType ConditionalFormattingCellValueOperatorType { get; set; }
		public virtual bool ConditionalFormattingHasMiddlePointColorScale { get; set; }
		public virtual dynamic ConditionalFormattingRankDirectionList { get; set; }
		public virtual dynamic ConditionalFormattingRankDirectionMode { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingRuleType ConditionalFormattingRuleType { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingSpecialCondition ConditionalFormattingSpecialConditionType { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingTextCondition ConditionalFormattingTextConditionType { get; set; }
		public virtual dynamic ConditionalFormattingTimePeriodType { get; set; }
		protected virtual bool CreatedFromManager { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingCustomIcon CustomIconFifth { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingCustomIcon CustomIconFirst { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingCustomIcon CustomIconFourth { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingCustomIcon CustomIconSecond { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingCustomIcon CustomIconThird { get; set; }
		public virtual dynamic DataBarDirection { get; set; }
		public virtual dynamic FillColor { get; set; }
		public virtual string First { get; set; }
		public virtual string FirstValueRangeOperators { get; set; }
		public virtual dynamic Format { get; set; }
		public virtual bool FormatAllCellsBasedTheirValuesActive { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingCellsBasedOnValuesType FormatCellsBasedOnValuesType { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingCellsThatContainsType FormatCellsThatContainType { get; set; }
		public virtual bool FormatOnlyCellsThatContainActive { get; set; }
		public virtual bool FormatOnlyTopOrBottomRankedValuesActive { get; set; }
		public virtual string FormTitle { get; set; }
		public virtual string Formula { get; set; }
		public virtual dynamic GradientFill { get; set; }
		public virtual bool HasSecond { get; set; }
		public virtual bool HaveBorder { get; set; }
		public virtual string HighBoundValue { get; set; }
		public virtual dynamic HighBoundValueType { get; set; }
		public virtual dynamic HighPointColor { get; set; }
		public virtual dynamic HighPointValue { get; set; }
		public virtual dynamic HighPointValueType { get; set; }
		public virtual int IconCount { get; set; }
		public virtual dynamic IconSetRule { get; set; }
		public virtual dynamic IsCustom { get; set; }
		public virtual bool IsFifthControlsVisible { get; set; }
		public virtual bool IsFourthControlsVisible { get; set; }
		public virtual bool IsNegativeBorderColorSameAsPositive { get; set; }
		public virtual bool IsNegativeFillColorSameAsPositive { get; set; }
		public virtual bool IsNewRuleViewModel { get; set; }
		public virtual bool IsPercent { get; set; }
		public virtual dynamic LastNotNoneIconSetRule { get; set; }
		public virtual string LowBoundValue { get; set; }
		public virtual dynamic LowBoundValueType { get; set; }
		public virtual dynamic LowPointColor { get; set; }
		public virtual dynamic LowPointValue { get; set; }
		public virtual dynamic LowPointValueType { get; set; }
		public virtual dynamic MiddlePointColor { get; set; }
		public virtual dynamic MiddlePointValue { get; set; }
		public virtual dynamic MiddlePointValueType { get; set; }
		public virtual dynamic NegativeValueBorderColor { get; set; }
		public virtual dynamic NegativeValueFillColor { get; set; }
		public virtual bool PercentOfSelectedRange { get; set; }
		public virtual DevExpress.SyvoRia.Model.CellRangeBase Range { get; set; }
		public virtual dynamic Rank { get; set; }
		public virtual dynamic ReverseIconOrder { get; set; }
		public virtual string Second { get; set; }
		public virtual string SecondValueRangeOperators { get; set; }
		public virtual dynamic ShowBarOnly { get; set; }
		public virtual dynamic ShowIconOnly { get; set; }
		public virtual string StringValueFifthIsGreaterOrEqual { get; set; }
		public virtual string StringValueFirstIsGreaterOrEqual { get; set; }
		public virtual string StringValueFourthIsGreaterOrEqual { get; set; }
		public virtual string StringValueSecondIsGreaterOrEqual { get; set; }
		public virtual string StringValueThirdIsGreaterOrEqual { get; set; }
		public virtual string TextValue { get; set; }
		public virtual bool UseFormulaToDetermineWhichCellsToFormatActive { get; set; }
		public virtual string Value { get; set; }
		public virtual string ValueCompareOperators { get; set; }
		public virtual string ValueFifth { get; set; }
		public virtual bool ValueFifthIsGreaterOrEqual { get; set; }
		public virtual string ValueFirst { get; set; }
		public virtual bool ValueFirstIsGreaterOrEqual { get; set; }
		public virtual string ValueFourth { get; set; }
		public virtual bool ValueFourthIsGreaterOrEqual { get; set; }
		public virtual string ValueSecond { get; set; }
		public virtual bool ValueSecondIsGreaterOrEqual { get; set; }
		public virtual string ValueThird { get; set; }
		public virtual bool ValueThirdIsGreaterOrEqual { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingValueObjectType ValueTypeFifth { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingValueObjectType ValueTypeFirst { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingValueObjectType ValueTypeFourth { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingValueObjectType ValueTypeSecond { get; set; }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingValueObjectType ValueTypeThird { get; set; }
	}
	public partial class ConditionalFormattingTextContainsRuleCommand : DevExpress.SyvoRia.Commands.IConditionalFormattingCommand {
		public ConditionalFormattingTextContainsRuleCommand() { }
		public ConditionalFormattingTextContainsRuleCommand(object p0) { }
		public virtual void ApplyChanges(DevExpress.SyvoRia.Forms.ConditionalFormattingViewModelBase p0) { }
		public virtual bool Validate(DevExpress.SyvoRia.Forms.ConditionalFormattingViewModelBase p0) { return default; }
	}
	public partial class ConditionalFormattingViewModelBase {
		public ConditionalFormattingViewModelBase() { }
		public ConditionalFormattingViewModelBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		protected virtual DevExpress.SyvoRia.Commands.IConditionalFormattingCommand CreateCommandCore() { return default; }
		protected virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId GetCommandId() { return default; }
		public virtual void OnPropertyChanged(string p0) { }
		public virtual DevExpress.SyvoRia.ISpreadsheetControl Control { get; set; }
		public virtual string FormText { get; set; }
		public virtual string LabelHeaderText { get; set; }
		public virtual DevExpress.SyvoRia.Model.CellRangeBase Range { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingStyle Style { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.SyvoRia.Forms.ConditionalFormattingStyle> Styles { get; set; }
	}
	public partial class DataBarConditionalFormattingViewInfo : DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoBase, DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo {
		public DataBarConditionalFormattingViewInfo() { }
		public DataBarConditionalFormattingViewInfo(DevExpress.SyvoRia.Model.DataBarConditionalFormatting p0) { }
		public override bool Equals(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo p0) { return default; }
		public virtual void SetReference(object p0) { }
		public override void Visit(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfoVisitor p0) { }
		public virtual dynamic AxisColor { get; set; }
		public virtual dynamic AxisPosition { get; set; }
		public virtual dynamic BorderColor { get; set; }
		public override string Caption { get { return default; } }
		public virtual dynamic DataBarDirection { get; set; }
		public virtual dynamic FillColor { get; set; }
		public virtual dynamic GradientFill { get; set; }
		public virtual dynamic HighBound { get; set; }
		public virtual dynamic LowBound { get; set; }
		public virtual dynamic NegativeValueBorderColor { get; set; }
		public virtual dynamic NegativeValueFillColor { get; set; }
		public virtual dynamic ShowBarOnly { get; set; }
		public override DevExpress.SyvoRia.Model.ConditionalFormattingType Type { get { return default; } }
	}
	public partial class FormatCellsFormProperties {
		public FormatCellsFormProperties() { }
		public virtual DevExpress.SyvoRia.Model.IMergedFormat SourceFormat { get; set; }
	}
	public partial class FormatCellsViewModelBase {
		public FormatCellsViewModelBase() { }
		public FormatCellsViewModelBase(DevExpress.SyvoRia.Forms.ConditionalFormattingFormatCellsModel p0) { }
		protected virtual void ChangeFillTypeToGradient() { }
		protected virtual void ChangeFillTypeToPattern() { }
		protected virtual void InitializeBorderStyle() { }
		public virtual void OnPropertyChanged(string p0) { }
		public virtual void SetActiveBorder(object p0, object p1) { }
		public virtual bool ApplyBottomBorder { get; set; }
		public virtual bool ApplyLeftBorder { get; set; }
		public virtual bool ApplyRightBorder { get; set; }
		public virtual bool ApplyTopBorder { get; set; }
		public virtual System.Drawing.Color BottomColor { get; set; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle? BottomLineStyle { get; set; }
		public virtual System.Drawing.Color Color { get; set; }
		public virtual System.Drawing.Color? ColorFont { get; set; }
		public virtual DevExpress.SyvoRia.ISpreadsheetControl Control { get; set; }
		public virtual dynamic Fill { get; set; }
		public virtual System.Drawing.Color? FillBackColor { get; set; }
		public virtual System.Drawing.Color? FillForeColor { get; set; }
		public virtual DevExpress.SyvoRia.Model.ModelFillType? FillType { get; set; }
		public virtual string FontStyle { get; set; }
		public virtual DevExpress.SyvoRia.Forms.FormatCellsFormInitialTabPage InitialTabPage { get; set; }
		public virtual bool IsNoBorder { get; set; }
		public virtual bool IsOutline { get; set; }
		public virtual System.Drawing.Color LeftColor { get; set; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle? LeftLineStyle { get; set; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle LineStyle { get; set; }
		public virtual DevExpress.SyvoRia.Forms.FormatCellsNumberFormatViewModel NumberFormatViewModel { get; set; }
		public virtual DevExpress.Export.Xl.XlPatternType? PatternType { get; set; }
		public virtual DevExpress.SyvoRia.Model.SelectedRangeTypeForBorderPreview RangeType { get; set; }
		public virtual System.Drawing.Color RightColor { get; set; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle? RightLineStyle { get; set; }
		public virtual System.Action<System.Drawing.Color> SetBorderBottomColor { get; set; }
		public virtual System.Action<DevExpress.Export.Xl.XlBorderLineStyle?> SetBorderBottomLineStyle { get; set; }
		public virtual System.Action<System.Drawing.Color> SetBorderLeftColor { get; set; }
		public virtual System.Action<DevExpress.Export.Xl.XlBorderLineStyle?> SetBorderLeftLineStyle { get; set; }
		public virtual System.Action<System.Drawing.Color> SetBorderRightColor { get; set; }
		public virtual System.Action<DevExpress.Export.Xl.XlBorderLineStyle?> SetBorderRightLineStyle { get; set; }
		public virtual System.Action<System.Drawing.Color> SetBorderTopColor { get; set; }
		public virtual System.Action<DevExpress.Export.Xl.XlBorderLineStyle?> SetBorderTopLineStyle { get; set; }
		public virtual System.Drawing.Color SkinForeColor { get; set; }
		public virtual dynamic SourceFormat { get; set; }
		public virtual System.Windows.Forms.CheckState StrikeThrough { get; set; }
		public virtual System.Drawing.Color TopColor { get; set; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle? TopLineStyle { get; set; }
		public virtual string Underline { get; set; }
	}
	public partial class FormulaConditionalFormattingViewInfoBase : DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoBase {
		public FormulaConditionalFormattingViewInfoBase() { }
		public virtual void CopyFrom(DevExpress.SyvoRia.Model.ExpressionFormulaConditionalFormatting p0) { }
		public virtual void CopyFrom(DevExpress.SyvoRia.Model.RangeFormulaConditionalFormatting p0) { }
		public virtual void CopyFrom(DevExpress.SyvoRia.Model.TextFormulaConditionalFormatting p0) { }
		public override bool Equals(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo p0) { return default; }
		public virtual bool FormatEquals(object p0) { return default; }
		protected virtual string GetCaption() { return default; }
		public virtual string GetLocalized(object p0) { return default; }
		public virtual string GetLocalized(DevExpress.SyvoRia.Localization.SyvoRiaStringId p0) { return default; }
		public virtual string PrepareExpressionValue(string p0) { return default; }
		public virtual void SetReference(DevExpress.SyvoRia.Model.CellRangeBase p0) { }
		public override void Visit(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfoVisitor p0) { }
		public override string Caption { get { return default; } }
		public virtual dynamic Format { get; set; }
		public override DevExpress.SyvoRia.Model.ConditionalFormattingType Type { get { return default; } }
	}
	public partial interface ICommandAwareControl<T> {
		dynamic CreateCommand(object p0);
	}
	public partial class IconSetConditionalFormattingViewInfo : DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoBase, DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo {
		public IconSetConditionalFormattingViewInfo() { }
		public IconSetConditionalFormattingViewInfo(DevExpress.SyvoRia.Model.IconSetConditionalFormatting p0) { }
		public override bool Equals(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo p0) { return default; }
		public virtual void SetReference(object p0) { }
		public override void Visit(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfoVisitor p0) { }
		public override string Caption { get { return default; } }
		public virtual dynamic CustomIcons { get; set; }
		public virtual DevExpress.SyvoRia.Forms.CustomIconViewInfo FifthCustomIcon { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoValue FifthValue { get; set; }
		public virtual DevExpress.SyvoRia.Forms.CustomIconViewInfo FirstCustomIcon { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoValue FirstValue { get; set; }
		public virtual DevExpress.SyvoRia.Forms.CustomIconViewInfo FourthCustomIcon { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoValue FourthValue { get; set; }
		public virtual dynamic IconSet { get; set; }
		public virtual dynamic IsCustom { get; set; }
		public virtual dynamic ReverseIconOrder { get; set; }
		public virtual DevExpress.SyvoRia.Forms.CustomIconViewInfo SecondCustomIcon { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoValue SecondValue { get; set; }
		public virtual dynamic ShowIconOnly { get; set; }
		public virtual DevExpress.SyvoRia.Forms.CustomIconViewInfo ThirdCustomIcon { get; set; }
		public virtual DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoValue ThirdValue { get; set; }
		public override DevExpress.SyvoRia.Model.ConditionalFormattingType Type { get { return default; } }
		public virtual dynamic Values { get; set; }
	}
	public partial class ManageDataSourceViewModelBase {
		public ManageDataSourceViewModelBase() { }
		public ManageDataSourceViewModelBase(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual DevExpress.SyvoRia.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic SpreadsheetControl { get; set; }
	}
	public partial class MultiCommand {
		public MultiCommand() { }
		public virtual DevExpress.SyvoRia.Forms.CommandCollection Commands { get; set; }
	}
	partial class NumberFormatByCultureFactory {
		public virtual void Initialize() { }
	}
	public partial class PasteSelectionCommand {
		public PasteSelectionCommand() { }
	}
	public partial class PasteSelectionParameters {
		public PasteSelectionParameters() { }
		public virtual DevExpress.SyvoRia.Model.ModelPasteSpecialOptions PasteOptions { get; set; }
		public virtual DevExpress.SyvoRia.Forms.SpreadsheetClipboardPasteSource PasteSource { get; set; }
	}
	public partial class PasteSpecialCommand {
		public PasteSpecialCommand() { }
		public virtual void PasteContent(DevExpress.SyvoRia.Forms.PasteSpecialInfo p0) { }
	}
	public partial class PivotReportColumnHeadersBuilder : DevExpress.SyvoRia.Forms.PivotReportHeadersBuilder {
		public PivotReportColumnHeadersBuilder() { }
		public PivotReportColumnHeadersBuilder(DevExpress.SyvoRia.Model.PivotTable p0) { }
	}
	public partial class PivotReportHeadersBuilder {
		public PivotReportHeadersBuilder() { }
		public virtual DevExpress.SyvoRia.Model.CellPosition GetHeaderPosition(int p0, int p1) { return default; }
		public virtual DevExpress.SyvoRia.Model.IPivotLayoutItem GetItem(int p0) { return default; }
		public virtual dynamic Fields { get; set; }
		public virtual int ItemsCount { get; set; }
	}
	public partial class PivotReportRowHeadersBuilder : DevExpress.SyvoRia.Forms.PivotReportHeadersBuilder {
		public PivotReportRowHeadersBuilder() { }
		public PivotReportRowHeadersBuilder(DevExpress.SyvoRia.Model.PivotTable p0) { }
	}
	public partial class PivotTableCalculatedFieldCommand {
		public PivotTableCalculatedFieldCommand() { }
		public PivotTableCalculatedFieldCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(DevExpress.SyvoRia.Forms.PivotTableCalculatedFieldViewModel p0) { }
		public virtual bool Validate(DevExpress.SyvoRia.Forms.PivotTableCalculatedFieldViewModel p0) { return default; }
	}
	public partial class PivotTableCalculatedItemCommand {
		public PivotTableCalculatedItemCommand() { }
		public PivotTableCalculatedItemCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(DevExpress.SyvoRia.Forms.PivotTableCalculatedItemViewModel p0) { }
		public virtual bool Validate(DevExpress.SyvoRia.Forms.PivotTableCalculatedItemViewModel p0) { return default; }
	}
	public partial class PivotTableSortOptionsCommand {
		public PivotTableSortOptionsCommand() { }
		public PivotTableSortOptionsCommand(object p0) { }
		public virtual void ApplyChanges(DevExpress.SyvoRia.Forms.PivotTableSortOptionsViewModel p0) { }
		public virtual bool Validate(DevExpress.SyvoRia.Forms.PivotTableSortOptionsViewModel p0) { return default; }
	}
	public partial class RankFormulaConditionalFormattingViewInfo : DevExpress.SyvoRia.Forms.FormulaConditionalFormattingViewInfoBase, DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo {
		public RankFormulaConditionalFormattingViewInfo() { }
		public RankFormulaConditionalFormattingViewInfo(DevExpress.SyvoRia.Model.RankFormulaConditionalFormatting p0) { }
		public virtual void SetReference(DevExpress.SyvoRia.Model.CellRangeBase p0) { }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingRankCondition Condition { get; set; }
		public virtual dynamic Format { get; set; }
		public virtual dynamic Rank { get; set; }
	}
	public partial class ReferenceEditViewModel {
		public ReferenceEditViewModel() { }
		public ReferenceEditViewModel(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void OnPropertyChanged(string p0) { }
		public virtual DevExpress.SyvoRia.ISpreadsheetControl Control { get; set; }
		public virtual dynamic GetPivotDataCalculator { get; set; }
		public virtual dynamic PivotRefreshDataOnWorksheetCommand { get; set; }
	}
	public partial class ShowColumnWidthFormCommand {
		public ShowColumnWidthFormCommand() { }
		public ShowColumnWidthFormCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(float p0) { }
		public virtual bool Validate(float p0) { return default; }
	}
	public partial class ShowRowHeightFormCommand {
		public ShowRowHeightFormCommand() { }
		public ShowRowHeightFormCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(float p0) { }
		public virtual bool Validate(float p0) { return default; }
	}
	public partial class SpecialFormulaConditionalFormattingViewInfo : DevExpress.SyvoRia.Forms.FormulaConditionalFormattingViewInfoBase, DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo {
		public SpecialFormulaConditionalFormattingViewInfo() { }
		public SpecialFormulaConditionalFormattingViewInfo(DevExpress.SyvoRia.Model.SpecialFormulaConditionalFormatting p0) { }
		public virtual void SetReference(DevExpress.SyvoRia.Model.CellRangeBase p0) { }
		public virtual DevExpress.SyvoRia.Model.ConditionalFormattingSpecialCondition Condition { get; set; }
		public virtual dynamic Format { get; set; }
	}
	public partial class SyvoRiaFunctionArgumentId {
		public SyvoRiaFunctionArgumentId() { }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AbsNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AccrintFirstinterest { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AccrintIssue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AccrintmBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AccrintmIssue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AccrintmPar { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AccrintmRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AccrintmSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AccrintPar { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AccrintRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AccrintSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ACosHNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ACosNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ACotHNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ACotNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AddressA1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AddressAbsnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AddressColumnnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AddressRownum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AddressSheettext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AggregateArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AggregateFunctionnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AggregateK { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AggregateOptions { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AmordegrcCost { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AmordegrcDatepurchased { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AmordegrcFirstperiod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AmordegrcPeriod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AmordegrcSalvage { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AmorlincCost { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AmorlincDatepurchased { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AmorlincFirstperiod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AmorlincPeriod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AmorlincSalvage { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AndLogical1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AndLogical2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ArabicText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AreasReference { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AscText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ASinHNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ASinNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ATan2Xnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ATan2Ynum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ATanHNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ATanNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AvedevNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AvedevNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AverageAValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AverageAValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AverageIfAveragerange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AverageIfCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AverageIfRange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AverageIfsAveragerange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AverageIfsCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AverageIfsCriteriarange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AverageNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId AverageNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BahtTextNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BaseMinlength { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BaseNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BaseRadix { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BesselIN { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BesselIX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BesselJN { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BesselJX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BesselKN { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BesselKX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BesselYN { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BesselYX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistA { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistB { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistBeta { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistCompatibilityA { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistCompatibilityAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistCompatibilityB { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistCompatibilityBeta { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistCompatibilityX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDotInvA { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDotInvAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDotInvB { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDotInvBeta { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaDotInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaInvA { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaInvAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaInvB { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaInvBeta { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BetaInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Bin2DecNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Bin2HexNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Bin2HexPlaces { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Bin2OctNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Bin2OctPlaces { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDistNumbers { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDistProbabilitys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDistRangeNumbers { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDistRangeNumbers2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDistRangeProbabilitys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDistRangeTrials { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDistTrials { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDotDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDotDistNumbers { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDotDistProbabilitys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDotDistTrials { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDotInvAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDotInvProbabilitys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BinomDotInvTrials { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BitAndNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BitAndNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BitLShiftNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BitLShiftShiftamount { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BitOrNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BitOrNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BitRShiftNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BitRShiftShiftamount { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BitXorNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId BitXorNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CeilingDotPreciseNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CeilingDotPreciseSignificance { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CeilingMathMode { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CeilingMathNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CeilingMathSignificance { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CeilingNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CeilingSignificance { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CellInfotype { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CellReference { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CharNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChiDistDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChiDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChiInvDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChiInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotDistDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotDistDotRtDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotDistDotRtX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotInvDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotInvDotRtDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotInvDotRtProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotTestActualrange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChisqDotTestExpectedrange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChiTestActualrange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChiTestExpectedrange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChooseIndexnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChooseValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ChooseValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CleanText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CodeText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ColumnReference { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ColumnsArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CombinANumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CombinANumberchosen { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CombinNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CombinNumberchosen { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ComplexInum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ComplexRealnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ComplexSuffix { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConcatenateText1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConcatenateText2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConfidenceAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConfidenceDotTAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConfidenceDotTSize { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConfidenceDotTStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConfidenceNormAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConfidenceNormSize { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConfidenceNormStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConfidenceSize { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConfidenceStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConvertFromunit { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConvertNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ConvertTounit { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CorrelArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CorrelArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CosHNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CosNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CotHNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CotNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CountAValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CountAValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CountBlankRange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CountIfCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CountIfRange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CountIfsCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CountIfsCriteriarange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CountValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CountValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaybsBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaybsFrequency { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaybsMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaybsSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaysBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaysFrequency { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaysMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaysncBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaysncFrequency { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaysncMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaysncSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupDaysSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupncdBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupncdFrequency { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupncdMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupncdSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupNumBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupNumFrequency { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupNumMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CoupNumSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CouppcdBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CouppcdFrequency { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CouppcdMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CouppcdSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CovarArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CovarArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CovariancePArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CovariancePArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CovarianceSArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CovarianceSArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CritBinomAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CritBinomProbabilitys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CritBinomTrials { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CscHNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CscNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeKpiMemberCaption { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeKpiMemberConnection { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeKpiMemberKpiname { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeKpiMemberKpiproperty { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeMemberCaption { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeMemberConnection { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeMemberMemberexpression { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeMemberPropertyConnection { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeMemberPropertyMemberexpression { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeMemberPropertyProperty { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeRankedMemberCaption { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeRankedMemberConnection { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeRankedMemberRank { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeRankedMemberSetexpression { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeSetCaption { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeSetConnection { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeSetCountSet { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeSetSetexpression { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeSetSortby { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeSetSortorder { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeValueConnection { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CubeValueMemberexpression1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumIpmtEndperiod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumIpmtNper { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumIpmtPv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumIpmtRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumIpmtStartperiod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumIpmtType { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumPrincEndperiod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumPrincNper { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumPrincPv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumPrincRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId CumPrincStartperiod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DateDay { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DateMonth { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DateValueDatetext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DateYear { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DAverageCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DAverageDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DAverageField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Days360Enddate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Days360Method { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Days360Startdate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DaysEnddate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DaySerialnumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DaysStartdate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DbCost { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DbLife { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DbMonth { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DbPeriod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DbSalvage { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DCountACriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DCountADatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DCountAField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DCountCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DCountDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DCountField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DdbCost { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DdbFactor { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DdbLife { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DdbPeriod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DdbSalvage { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Dec2BinNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Dec2BinPlaces { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Dec2HexNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Dec2HexPlaces { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Dec2OctNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Dec2OctPlaces { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DecimalNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DecimalRadix { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DegreesAngle { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DeltaNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DeltaNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DevSqNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DevSqNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DGetCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DGetDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DGetField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DiscBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DiscMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DiscPr { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DiscRedemption { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DiscSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DMaxCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DMaxDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DMaxField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DMinCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DMinDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DMinField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DollarDecimals { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DollarDeFraction { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DollarDeFractionaldollar { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DollarFrDecimaldollar { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DollarFrFraction { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DollarNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DProductCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DProductDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DProductField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DStDevCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DStDevDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DStDevField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DStDevPCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DStDevPDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DStDevPField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DSumCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DSumDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DSumField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DurationCoupon { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DurationFrequency { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DurationMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DurationSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DurationYld { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DVarCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DVarDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DVarField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DVarPCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DVarPDatabase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId DVarPField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId EDateMonths { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId EDateStartdate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId EffectNominalrate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId EffectNpery { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId EncodeURLText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId EOMonthMonths { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId EOMonthStartdate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ErfcPreciseX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ErfcX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ErfLowerlimit { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ErfPreciseX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ErfUpperlimit { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ErrorTypeErrorval { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId EvenNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ExactText1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ExactText2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ExpNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ExponDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ExponDistLambda { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ExponDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ExponDotDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ExponDotDistLambda { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ExponDotDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FactDoubleNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FactNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDistDegfreedom1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDistDegfreedom2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotDistDegfreedom1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotDistDegfreedom2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotDistDotRtDegfreedom1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotDistDotRtDegfreedom2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotDistDotRtX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotInvDegfreedom1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotInvDegfreedom2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotinvDotRtDegfreedom1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotinvDotRtDegfreedom2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotinvDotRtProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotTestArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FDotTestArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FieldDataFieldName { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FieldPictureDataFieldName { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FieldPictureHeight { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FieldPictureIgnoreAspectRatio { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FieldPictureOffsetX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FieldPictureOffsetY { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FieldPicturePicturePlacement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FieldPictureTargetRange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FieldPictureWidth { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FindBFindtext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FindBStartnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FindBWithintext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FindFindtext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FindStartnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FindWithintext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FInvDegfreedom1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FInvDegfreedom2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FisherInvY { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FisherX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FixedDecimals { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FixedNocommas { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FixedNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FloorDotPreciseNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FloorDotPreciseSignificance { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FloorMathMode { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FloorMathNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FloorMathSignificance { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FloorNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FloorSignificance { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ForecastKnownxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ForecastKnownys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ForecastX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FormulaTextReference { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FrequencyBinsarray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FrequencyDataarray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FTestArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FTestArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FunctionFilterXMLXml { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FunctionFilterXMLXpath { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FunctionWebServiceUrl { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FvNper { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FvPmt { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FvPv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FvRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FvSchedulePrincipal { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FvScheduleSchedule { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId FvType { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDistAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDistBeta { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDotDistAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDotDistBeta { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDotDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDotDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDotInvAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDotInvBeta { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaDotInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaInvAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaInvBeta { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaLnPreciseX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaLnX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GammaX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GaussX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GcdNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GcdNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GeomeanNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GeomeanNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GestepNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GestepStep { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GetPivotDataDatafield { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GetPivotDataField { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GetPivotDataItem { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GetPivotDataPivottable { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GrowthConst { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GrowthKnownxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GrowthKnownys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId GrowthNewxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HarMeanNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HarMeanNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Hex2BinNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Hex2BinPlaces { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Hex2DecNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Hex2OctNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Hex2OctPlaces { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HLookupLookupvalue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HLookupRangelookup { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HLookupRowindexnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HLookupTablearray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HourSerialnumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HyperlinkFriendlyname { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HyperlinkLinklocation { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HypGeomDistNumberpop { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HypGeomDistNumbersample { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HypGeomDistPopulations { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HypGeomDistSamples { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HypgeomDotDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HypgeomDotDistNumberpop { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HypgeomDotDistNumbersample { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HypgeomDotDistPopulations { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId HypgeomDotDistSamples { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IfErrorValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IfErrorValueiferror { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IfLogicaltest { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IfNAValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IfNAValueifna { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IfValueiffalse { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IfValueiftrue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImAbsInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImaginaryInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImArgumentInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImConjugateInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImCosHInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImCosInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImCotInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImCscHInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImCscInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImDivInumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImDivInumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImExpInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImLnInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImLog10Inumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImLog2Inumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImPowerInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImPowerNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImProductInumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImProductInumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImRealInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImSecHInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImSecInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImSinHInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImSinInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImSqrtInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImSubInumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImSubInumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImSumInumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImSumInumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ImTanInumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IndexArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IndexColumnnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IndexRownum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IndirectA1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IndirectReftext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId InfoTypetext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId InterceptKnownxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId InterceptKnownys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IntNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IntrateBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IntrateInvestment { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IntrateMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IntrateRedemption { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IntrateSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IpmtFv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IpmtNper { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IpmtPer { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IpmtPv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IpmtRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IpmtType { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IrrGuess { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IrrValues { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsBlankValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsErrorValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsErrValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsEvenNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsFormulaReference { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsLogicalValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsNAValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsNonTextValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsNumberValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsoCeilingNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsoCeilingSignificance { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsOddNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ISOWeekNumDate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsPmtNper { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsPmtPer { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsPmtPv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsPmtRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsRefValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId IsTextValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId KurtNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId KurtNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LargeArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LargeK { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LcmNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LcmNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LeftBNumbytes { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LeftBText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LeftNumchars { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LeftText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LenBText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LenText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LinestConst { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LinestKnownxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LinestKnownys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LinestStats { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LnNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Log10Number { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogBase { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogestConst { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogestKnownxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogestKnownys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogestStats { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogInvCompatibilityMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogInvCompatibilityProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogInvCompatibilityStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNormDistCompatibilityMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNormDistCompatibilityStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNormDistCompatibilityX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNormDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNormDistMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNormDistStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNormDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNormInvMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNormInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNormInvStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LogNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LookupLookupvalue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LookupLookupvector { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LookupResultvector { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId LowerText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MatchLookuparray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MatchLookupvalue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MatchMatchtype { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MaxAValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MaxAValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MaxNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MaxNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MDetermArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MDurationCoupon { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MDurationFrequency { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MDurationMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MDurationSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MDurationYld { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MedianNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MedianNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MidBNumbytes { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MidBStartnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MidBText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MidNumchars { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MidStartnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MidText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MinAValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MinAValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MinNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MinNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MinuteSerialnumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MInverseArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MirrFinancerate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MirrReinvestrate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MirrValues { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MMultArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MMultArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ModDivisor { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ModeMultNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ModeMultNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ModeNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ModeNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ModeSnglNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ModeSnglNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ModNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MonthSerialnumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MRoundMultiple { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MRoundNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MultinomialNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MultinomialNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId MUnitDimension { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NegBinomDistNumberf { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NegBinomDistNumbers { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NegBinomDistProbabilitys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NegbinomDotDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NegbinomDotDistNumberf { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NegbinomDotDistNumbers { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NegbinomDotDistProbabilitys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NetworkDaysEnddate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NetworkDaysHolidays { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NetworkDaysIntlEnddate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NetworkDaysIntlHolidays { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NetworkDaysIntlStartdate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NetworkDaysIntlWeekend { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NetworkDaysStartdate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NominalEffectrate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NominalNpery { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormDistCompatibilityCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormDistCompatibilityMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormDistCompatibilityStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormDistCompatibilityX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormDistMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormDistStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormInvCompatibilityMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormInvCompatibilityProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormInvCompatibilityStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormInvMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormInvStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormSDistCompatibilityZ { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormSDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormSDistZ { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormSInvCompatibilityProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NormSInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NotLogical { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NPerFv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NPerPmt { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NPerPv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NPerRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NPerType { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NpvRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NpvValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NpvValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NumberValueDecimalseparator { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NumberValueGroupseparator { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NumberValueText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId NValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Oct2BinNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Oct2BinPlaces { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Oct2DecNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Oct2HexNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId Oct2HexPlaces { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddFPriceFirstcoupon { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddFPriceIssue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddFPriceMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddFPriceRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddFPriceSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddFYieldFirstcoupon { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddFYieldIssue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddFYieldMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddFYieldRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddFYieldSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddLPriceLastinterest { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddLPriceMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddLPriceRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddLPriceSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddLPriceYld { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddLYieldLastinterest { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddLYieldMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddLYieldPr { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddLYieldRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddLYieldSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OddNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OffsetCols { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OffsetHeight { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OffsetReference { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OffsetRows { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OffsetWidth { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OrLogical1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId OrLogical2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ParameterParameterName { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PDurationFv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PDurationPv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PDurationRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PearsonArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PearsonArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentileArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentileExcArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentileExcK { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentileIncArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentileIncK { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentileK { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentRankArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentRankExcArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentRankExcSignificance { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentRankExcX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentRankIncArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentRankIncSignificance { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentRankIncX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentRankSignificance { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PercentRankX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PermutationaNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PermutationaNumberchosen { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PermutNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PermutNumberchosen { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PhiX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PhoneticReference { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PmtFv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PmtNper { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PmtPv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PmtRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PmtType { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PoissonCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PoissonDotDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PoissonDotDistMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PoissonDotDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PoissonMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PoissonX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PowerNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PowerPower { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PpmtFv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PpmtNper { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PpmtPer { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PpmtPv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PpmtRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PpmtType { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceDiscBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceDiscDiscount { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceDiscMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceDiscRedemption { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceDiscSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceMatIssue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceMatMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceMatRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceMatSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceMatYld { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceRedemption { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PriceYld { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ProbLowerlimit { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ProbProbrange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ProbUpperlimit { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ProbXrange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ProductNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ProductNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ProperText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PvFv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PvNper { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PvPmt { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PvRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId PvType { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId QuartileArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId QuartileExcArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId QuartileExcQuart { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId QuartileIncArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId QuartileIncQuart { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId QuartileQuart { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId QuotientDenominator { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId QuotientNumerator { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RadiansAngle { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RandBetweenBottom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RandBetweenTop { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RangeCellRefenrece { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RankDotAvgNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RankDotAvgOrder { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RankDotAvgRef { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RankDotEqNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RankDotEqOrder { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RankDotEqRef { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RankNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RankOrder { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RankRef { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RateFv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RateGuess { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RateNper { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RatePmt { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RatePv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RateType { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReceivedBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReceivedDiscount { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReceivedInvestment { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReceivedMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReceivedSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReplaceBNewtext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReplaceBNumbytes { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReplaceBOldtext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReplaceBStartnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReplaceNewtext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReplaceNumchars { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReplaceOldtext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReplaceStartnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReptNumbertimes { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ReptText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RightBNumbytes { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RightBText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RightNumchars { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RightText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RomanForm { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RomanNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RoundDownNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RoundDownNumdigits { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RoundNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RoundNumdigits { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RoundUpNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RoundUpNumdigits { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RowReference { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RowsArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RRIFv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RRINper { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RRIPv { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RsqKnownxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RsqKnownys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RtdProgID { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RtdServer { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RtdTopic1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId RtdTopic2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SearchBFindtext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SearchBStartnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SearchBWithintext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SearchFindtext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SearchStartnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SearchWithintext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SecHNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SecNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SecondSerialnumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SeriessumCoefficients { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SeriessumM { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SeriessumN { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SeriessumX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SheetsReference { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SheetValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SignNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SinHNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SinNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SkewNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SkewNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SkewPNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SkewPNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SlnCost { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SlnLife { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SlnSalvage { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SlopeKnownxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SlopeKnownys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SmallArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SmallK { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SqrtNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SqrtPiNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StandardizeMean { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StandardizeStandarddev { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StandardizeX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevAValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevAValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevDotPNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevDotPNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevDotSNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevDotSNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevPAValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevPAValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevPNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StDevPNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StEYXKnownxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId StEYXKnownys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SubstituteInstancenum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SubstituteNewtext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SubstituteOldtext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SubstituteText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SubtotalFunctionnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SubtotalRef1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumIfCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumIfRange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumIfsCriteria { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumIfsCriteriarange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumIfsSumrange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumIfSumrange { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumProductArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumProductArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumProductArray3 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumSqNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumSqNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumX2MY2Arrayx { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumX2MY2Arrayy { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumX2PY2Arrayx { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumX2PY2Arrayy { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumXMY2Arrayx { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SumXMY2Arrayy { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SydCost { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SydLife { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SydPer { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId SydSalvage { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TanHNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TanNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TbillEqDiscount { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TbillEqMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TbillEqSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TbillPriceDiscount { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TbillPriceMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TbillPriceSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TbillYieldMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TbillYieldPr { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TbillYieldSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDistDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDistTails { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotDistDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotDistDot2tDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotDistDot2tX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotDistDotTtDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotDistDotTtX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotInvDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotInvDot2tDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotInvDot2tProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotInvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotTestArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotTestArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotTestTails { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TDotTestType { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TextFormattext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TextValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TimeHour { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TimeMinute { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TimeSecond { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TimeValueTimetext { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TinvDegfreedom { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TinvProbability { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TransposeArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TrendConst { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TrendKnownxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TrendKnownys { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TrendNewxs { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TrimmeanArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TrimmeanPercent { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TrimText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TruncNumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TruncNumdigits { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TTestArray1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TTestArray2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TTestTails { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TTestType { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId TypeValue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId UnicodeText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId UpperText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ValueText { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarAValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarAValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarDotPNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarDotPNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarDotSNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarDotSNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarPAValue1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarPAValue2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarPNumber1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VarPNumber2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VdbCost { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VdbEndperiod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VdbFactor { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VdbLife { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VdbNoswitch { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VdbSalvage { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VdbStartperiod { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VLookupColindexnum { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VLookupLookupvalue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VLookupRangelookup { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId VLookupTablearray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeekDayReturntype { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeekDaySerialnumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeekNumReturntype { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeekNumSerialnumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeibullAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeibullBeta { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeibullCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeibullDotDistAlpha { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeibullDotDistBeta { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeibullDotDistCumulative { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeibullDotDistX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WeibullX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WorkDayDays { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WorkDayHolidays { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WorkDayIntlDays { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WorkDayIntlHolidays { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WorkDayIntlStartdate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WorkDayIntlWeekend { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId WorkDayStartdate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId XirrDates { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId XirrGuess { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId XirrValues { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId XnpvDates { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId XnpvRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId XnpvValues { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId XOrLogical1 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId XOrLogical2 { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YearFracBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YearFracEnddate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YearFracStartdate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YearSerialnumber { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldDiscBasis { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldDiscMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldDiscPr { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldDiscRedemption { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldDiscSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldMatIssue { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldMatMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldMatPr { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldMatRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldMatSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldMaturity { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldPr { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldRate { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldRedemption { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId YieldSettlement { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ZDotTestArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ZDotTestSigma { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ZDotTestX { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ZTestArray { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ZTestSigma { get; set; }
		public static DevExpress.SyvoRia.Forms.SyvoRiaFunctionArgumentId ZTestX { get; set; }
	}
	public partial class TimePeriodFormulaConditionalFormattingViewInfo : DevExpress.SyvoRia.Forms.FormulaConditionalFormattingViewInfoBase, DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo {
		public TimePeriodFormulaConditionalFormattingViewInfo() { }
		public TimePeriodFormulaConditionalFormattingViewInfo(DevExpress.SyvoRia.Model.TimePeriodFormulaConditionalFormatting p0) { }
		public virtual void SetReference(DevExpress.SyvoRia.Model.CellRangeBase p0) { }
		public virtual dynamic Format { get; set; }
		public virtual dynamic TimePeriod { get; set; }
	}
	public partial class ViewModelBase {
		public ViewModelBase() { }
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		public virtual void OnPropertyChanged(string p0) { }
		public virtual DevExpress.SyvoRia.ISpreadsheetControl Control { get; set; }
		public virtual dynamic LanguageIdToCultureConverter { get; set; }
		public virtual dynamic PivotTableFieldsFilterItemsCommandBase { get; set; }
	}
}
