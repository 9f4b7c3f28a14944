// Stand-in for namespace DevExpress.XtraSpreadsheet.Forms (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Forms {
	public partial class AverageFormulaConditionalFormattingViewInfo : DevExpress.XtraSpreadsheet.Forms.FormulaConditionalFormattingViewInfoBase, DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo {
		public AverageFormulaConditionalFormattingViewInfo() { }
		public AverageFormulaConditionalFormattingViewInfo(DevExpress.XtraSpreadsheet.Model.AverageFormulaConditionalFormatting p0) { }
		public virtual void SetReference(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingAverageCondition Condition { get; set; }
		public virtual dynamic Format { get; set; }
		public virtual int StdDev { get; set; }
	}
	public partial class ChangeChartTypeCommand {
		public ChangeChartTypeCommand() { }
		public ChangeChartTypeCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ChangeChartType(DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId p0) { }
	}
	public partial class ChartChangeItemTitleContextMenuItemCommandBase {
		public ChartChangeItemTitleContextMenuItemCommandBase() { }
		public virtual void ChangeItemTitle(string p0) { }
	}
	public partial class ChartSelectDataCommand {
		public ChartSelectDataCommand() { }
		public ChartSelectDataCommand(object p0) { }
		public virtual bool ApplyViewModelParameters(DevExpress.XtraSpreadsheet.Forms.ChartSelectDataViewModel p0) { return default; }
	}
	public partial class ColorScaleConditionalFormattingViewInfo : DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoBase, DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo {
		public ColorScaleConditionalFormattingViewInfo() { }
		public ColorScaleConditionalFormattingViewInfo(DevExpress.XtraSpreadsheet.Model.ColorScaleConditionalFormatting p0) { }
		public override bool Equals(DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo p0) { return default; }
		public virtual void SetReference(object p0) { }
		public override void Visit(DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfoVisitor p0) { }
		public override string Caption { get { return default; } }
		public virtual dynamic HighPoint { get; set; }
		public virtual dynamic HighPointColor { get; set; }
		public virtual bool Is3ColorScale { get; set; }
		public virtual dynamic LowPoint { get; set; }
		public virtual dynamic LowPointColor { get; set; }
		public virtual dynamic MiddlePoint { get; set; }
		public virtual dynamic MiddlePointColor { get; set; }
		public override DevExpress.XtraSpreadsheet.Model.ConditionalFormattingType Type { get { return default; } }
	}
	public partial class CommandCollection {
		public CommandCollection() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual int Count { get; set; }
	}
	public partial class ConditionalFormattingBetweenRuleCommand : DevExpress.XtraSpreadsheet.Commands.IConditionalFormattingCommand {
		public ConditionalFormattingBetweenRuleCommand() { }
		public ConditionalFormattingBetweenRuleCommand(object p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewModelBase p0) { }
		public virtual bool Validate(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewModelBase p0) { return default; }
	}
	public partial class ConditionalFormattingDuplicateValuesRuleCommand : DevExpress.XtraSpreadsheet.Commands.IConditionalFormattingCommand {
		public ConditionalFormattingDuplicateValuesRuleCommand() { }
		public ConditionalFormattingDuplicateValuesRuleCommand(object p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewModelBase p0) { }
		public virtual bool Validate(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewModelBase p0) { return default; }
	}
	public partial class ConditionalFormattingRuleViewModelBase : DevExpress.XtraSpreadsheet.Commands.ICFUnvalidatedCellValues, DevExpress.XtraSpreadsheet.Commands.ICFUnvalidatedTextValue, DevExpress.XtraSpreadsheet.Commands.ICFUnvalidatedRank, DevExpress.XtraSpreadsheet.Commands.ICFUnvalidatedFormula {
		public ConditionalFormattingRuleViewModelBase() { }
		public ConditionalFormattingRuleViewModelBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void SetValid(int p0) { }
		public virtual dynamic AxisColor { get; set; }
		public virtual dynamic AxisPosition { get; set; }
		public virtual dynamic BorderColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingAverageConditionInfo ConditionalFormattingAverageConditionInfo { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingCellValueOperatorType ConditionalFormattingCellValueOperatorType { get; set; }
		public virtual bool ConditionalFormattingHasMiddlePointColorScale { get; set; }
		public virtual dynamic ConditionalFormattingRankDirectionList { get; set; }
		public virtual dynamic ConditionalFormattingRankDirectionMode { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingRuleType ConditionalFormattingRuleType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingSpecialCondition ConditionalFormattingSpecialConditionType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingTextCondition ConditionalFormattingTextConditionType { get; set; }
		public virtual dynamic ConditionalFormattingTimePeriodType { get; set; }
		protected virtual bool CreatedFromManager { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon CustomIconFifth { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon CustomIconFirst { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon CustomIconFourth { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon CustomIconSecond { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon CustomIconThird { get; set; }
		public virtual dynamic DataBarDirection { get; set; }
		public virtual dynamic FillColor { get; set; }
		public virtual string First { get; set; }
		public virtual string FirstValueRangeOperators { get; set; }
		public virtual dynamic Format { get; set; }
		public virtual bool FormatAllCellsBasedTheirValuesActive { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingCellsBasedOnValuesType FormatCellsBasedOnValuesType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingCellsThatContainsType FormatCellsThatContainType { get; set; }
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
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase Range { get; set; }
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
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType ValueTypeFifth { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType ValueTypeFirst { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType ValueTypeFourth { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType ValueTypeSecond { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType ValueTypeThird { get; set; }
	}
	public partial class ConditionalFormattingTextContainsRuleCommand : DevExpress.XtraSpreadsheet.Commands.IConditionalFormattingCommand {
		public ConditionalFormattingTextContainsRuleCommand() { }
		public ConditionalFormattingTextContainsRuleCommand(object p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewModelBase p0) { }
		public virtual bool Validate(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewModelBase p0) { return default; }
	}
	public partial class ConditionalFormattingViewModelBase {
		public ConditionalFormattingViewModelBase() { }
		public ConditionalFormattingViewModelBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		protected virtual DevExpress.XtraSpreadsheet.Commands.IConditionalFormattingCommand CreateCommandCore() { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId GetCommandId() { return default; }
		public virtual void OnPropertyChanged(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.ISpreadsheetControl Control { get; set; }
		public virtual string FormText { get; set; }
		public virtual string LabelHeaderText { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRangeBase Range { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingStyle Style { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingStyle> Styles { get; set; }
	}
	public partial class DataBarConditionalFormattingViewInfo : DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoBase, DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo {
		public DataBarConditionalFormattingViewInfo() { }
		public DataBarConditionalFormattingViewInfo(DevExpress.XtraSpreadsheet.Model.DataBarConditionalFormatting p0) { }
		public override bool Equals(DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo p0) { return default; }
		public virtual void SetReference(object p0) { }
		public override void Visit(DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfoVisitor p0) { }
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
		public override DevExpress.XtraSpreadsheet.Model.ConditionalFormattingType Type { get { return default; } }
	}
	public partial class FormatCellsFormProperties {
		public FormatCellsFormProperties() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IMergedFormat SourceFormat { get; set; }
	}
	public partial class FormatCellsViewModelBase {
		public FormatCellsViewModelBase() { }
		public FormatCellsViewModelBase(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingFormatCellsModel p0) { }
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
		public virtual DevExpress.XtraSpreadsheet.ISpreadsheetControl Control { get; set; }
		public virtual dynamic Fill { get; set; }
		public virtual System.Drawing.Color? FillBackColor { get; set; }
		public virtual System.Drawing.Color? FillForeColor { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelFillType? FillType { get; set; }
		public virtual string FontStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.FormatCellsFormInitialTabPage InitialTabPage { get; set; }
		public virtual bool IsNoBorder { get; set; }
		public virtual bool IsOutline { get; set; }
		public virtual System.Drawing.Color LeftColor { get; set; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle? LeftLineStyle { get; set; }
		public virtual DevExpress.Export.Xl.XlBorderLineStyle LineStyle { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.FormatCellsNumberFormatViewModel NumberFormatViewModel { get; set; }
		public virtual DevExpress.Export.Xl.XlPatternType? PatternType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.SelectedRangeTypeForBorderPreview RangeType { get; set; }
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
	public partial class FormulaConditionalFormattingViewInfoBase : DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoBase {
		public FormulaConditionalFormattingViewInfoBase() { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.ExpressionFormulaConditionalFormatting p0) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.RangeFormulaConditionalFormatting p0) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.TextFormulaConditionalFormatting p0) { }
		public override bool Equals(DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo p0) { return default; }
		public virtual bool FormatEquals(object p0) { return default; }
		protected virtual string GetCaption() { return default; }
		public virtual string GetLocalized(object p0) { return default; }
		public virtual string GetLocalized(DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId p0) { return default; }
		public virtual string PrepareExpressionValue(string p0) { return default; }
		public virtual void SetReference(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public override void Visit(DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfoVisitor p0) { }
		public override string Caption { get { return default; } }
		public virtual dynamic Format { get; set; }
		public override DevExpress.XtraSpreadsheet.Model.ConditionalFormattingType Type { get { return default; } }
	}
	public partial interface ICommandAwareControl<T> {
		dynamic CreateCommand(object p0);
	}
	public partial class IconSetConditionalFormattingViewInfo : DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoBase, DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo {
		public IconSetConditionalFormattingViewInfo() { }
		public IconSetConditionalFormattingViewInfo(DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormatting p0) { }
		public override bool Equals(DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo p0) { return default; }
		public virtual void SetReference(object p0) { }
		public override void Visit(DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfoVisitor p0) { }
		public override string Caption { get { return default; } }
		public virtual dynamic CustomIcons { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.CustomIconViewInfo FifthCustomIcon { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoValue FifthValue { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.CustomIconViewInfo FirstCustomIcon { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoValue FirstValue { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.CustomIconViewInfo FourthCustomIcon { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoValue FourthValue { get; set; }
		public virtual dynamic IconSet { get; set; }
		public virtual dynamic IsCustom { get; set; }
		public virtual dynamic ReverseIconOrder { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.CustomIconViewInfo SecondCustomIcon { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoValue SecondValue { get; set; }
		public virtual dynamic ShowIconOnly { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.CustomIconViewInfo ThirdCustomIcon { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoValue ThirdValue { get; set; }
		public override DevExpress.XtraSpreadsheet.Model.ConditionalFormattingType Type { get { return default; } }
		public virtual dynamic Values { get; set; }
	}
	public partial class ManageDataSourceViewModelBase {
		public ManageDataSourceViewModelBase() { }
		public ManageDataSourceViewModelBase(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic SpreadsheetControl { get; set; }
	}
	public partial class MultiCommand {
		public MultiCommand() { }
		public virtual DevExpress.XtraSpreadsheet.Forms.CommandCollection Commands { get; set; }
	}
	partial class NumberFormatByCultureFactory {
		public virtual void Initialize() { }
	}
	public partial class PasteSelectionCommand {
		public PasteSelectionCommand() { }
	}
	public partial class PasteSelectionParameters {
		public PasteSelectionParameters() { }
		public virtual DevExpress.XtraSpreadsheet.Model.ModelPasteSpecialOptions PasteOptions { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Forms.SpreadsheetClipboardPasteSource PasteSource { get; set; }
	}
	public partial class PasteSpecialCommand {
		public PasteSpecialCommand() { }
		public virtual void PasteContent(DevExpress.XtraSpreadsheet.Forms.PasteSpecialInfo p0) { }
	}
	public partial class PivotReportColumnHeadersBuilder : DevExpress.XtraSpreadsheet.Forms.PivotReportHeadersBuilder {
		public PivotReportColumnHeadersBuilder() { }
		public PivotReportColumnHeadersBuilder(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { }
	}
	public partial class PivotReportHeadersBuilder {
		public PivotReportHeadersBuilder() { }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition GetHeaderPosition(int p0, int p1) { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.IPivotLayoutItem GetItem(int p0) { return default; }
		public virtual dynamic Fields { get; set; }
		public virtual int ItemsCount { get; set; }
	}
	public partial class PivotReportRowHeadersBuilder : DevExpress.XtraSpreadsheet.Forms.PivotReportHeadersBuilder {
		public PivotReportRowHeadersBuilder() { }
		public PivotReportRowHeadersBuilder(DevExpress.XtraSpreadsheet.Model.PivotTable p0) { }
	}
	public partial class PivotTableCalculatedFieldCommand {
		public PivotTableCalculatedFieldCommand() { }
		public PivotTableCalculatedFieldCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Forms.PivotTableCalculatedFieldViewModel p0) { }
		public virtual bool Validate(DevExpress.XtraSpreadsheet.Forms.PivotTableCalculatedFieldViewModel p0) { return default; }
	}
	public partial class PivotTableCalculatedItemCommand {
		public PivotTableCalculatedItemCommand() { }
		public PivotTableCalculatedItemCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Forms.PivotTableCalculatedItemViewModel p0) { }
		public virtual bool Validate(DevExpress.XtraSpreadsheet.Forms.PivotTableCalculatedItemViewModel p0) { return default; }
	}
	public partial class PivotTableSortOptionsCommand {
		public PivotTableSortOptionsCommand() { }
		public PivotTableSortOptionsCommand(object p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Forms.PivotTableSortOptionsViewModel p0) { }
		public virtual bool Validate(DevExpress.XtraSpreadsheet.Forms.PivotTableSortOptionsViewModel p0) { return default; }
	}
	public partial class RankFormulaConditionalFormattingViewInfo : DevExpress.XtraSpreadsheet.Forms.FormulaConditionalFormattingViewInfoBase, DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo {
		public RankFormulaConditionalFormattingViewInfo() { }
		public RankFormulaConditionalFormattingViewInfo(DevExpress.XtraSpreadsheet.Model.RankFormulaConditionalFormatting p0) { }
		public virtual void SetReference(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRankCondition Condition { get; set; }
		public virtual dynamic Format { get; set; }
		public virtual dynamic Rank { get; set; }
	}
	public partial class ReferenceEditViewModel {
		public ReferenceEditViewModel() { }
		public ReferenceEditViewModel(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void OnPropertyChanged(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.ISpreadsheetControl Control { get; set; }
		public virtual dynamic GetPivotDataCalculator { get; set; }
		public virtual dynamic PivotRefreshDataOnWorksheetCommand { get; set; }
	}
	public partial class ShowColumnWidthFormCommand {
		public ShowColumnWidthFormCommand() { }
		public ShowColumnWidthFormCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(float p0) { }
		public virtual bool Validate(float p0) { return default; }
	}
	public partial class ShowRowHeightFormCommand {
		public ShowRowHeightFormCommand() { }
		public ShowRowHeightFormCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(float p0) { }
		public virtual bool Validate(float p0) { return default; }
	}
	public partial class SpecialFormulaConditionalFormattingViewInfo : DevExpress.XtraSpreadsheet.Forms.FormulaConditionalFormattingViewInfoBase, DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo {
		public SpecialFormulaConditionalFormattingViewInfo() { }
		public SpecialFormulaConditionalFormattingViewInfo(DevExpress.XtraSpreadsheet.Model.SpecialFormulaConditionalFormatting p0) { }
		public virtual void SetReference(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.ConditionalFormattingSpecialCondition Condition { get; set; }
		public virtual dynamic Format { get; set; }
	}
	public partial class XtraSpreadsheetFunctionArgumentId {
		public XtraSpreadsheetFunctionArgumentId() { }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AbsNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AccrintFirstinterest { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AccrintIssue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AccrintmBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AccrintmIssue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AccrintmPar { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AccrintmRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AccrintmSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AccrintPar { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AccrintRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AccrintSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ACosHNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ACosNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ACotHNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ACotNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AddressA1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AddressAbsnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AddressColumnnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AddressRownum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AddressSheettext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AggregateArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AggregateFunctionnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AggregateK { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AggregateOptions { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AmordegrcCost { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AmordegrcDatepurchased { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AmordegrcFirstperiod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AmordegrcPeriod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AmordegrcSalvage { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AmorlincCost { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AmorlincDatepurchased { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AmorlincFirstperiod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AmorlincPeriod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AmorlincSalvage { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AndLogical1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AndLogical2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ArabicText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AreasReference { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AscText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ASinHNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ASinNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ATan2Xnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ATan2Ynum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ATanHNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ATanNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AvedevNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AvedevNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AverageAValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AverageAValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AverageIfAveragerange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AverageIfCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AverageIfRange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AverageIfsAveragerange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AverageIfsCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AverageIfsCriteriarange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AverageNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId AverageNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BahtTextNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BaseMinlength { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BaseNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BaseRadix { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BesselIN { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BesselIX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BesselJN { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BesselJX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BesselKN { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BesselKX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BesselYN { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BesselYX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistA { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistB { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistBeta { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistCompatibilityA { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistCompatibilityAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistCompatibilityB { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistCompatibilityBeta { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistCompatibilityX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDotInvA { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDotInvAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDotInvB { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDotInvBeta { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaDotInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaInvA { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaInvAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaInvB { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaInvBeta { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BetaInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Bin2DecNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Bin2HexNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Bin2HexPlaces { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Bin2OctNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Bin2OctPlaces { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDistNumbers { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDistProbabilitys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDistRangeNumbers { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDistRangeNumbers2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDistRangeProbabilitys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDistRangeTrials { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDistTrials { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDotDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDotDistNumbers { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDotDistProbabilitys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDotDistTrials { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDotInvAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDotInvProbabilitys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BinomDotInvTrials { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BitAndNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BitAndNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BitLShiftNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BitLShiftShiftamount { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BitOrNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BitOrNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BitRShiftNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BitRShiftShiftamount { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BitXorNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId BitXorNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CeilingDotPreciseNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CeilingDotPreciseSignificance { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CeilingMathMode { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CeilingMathNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CeilingMathSignificance { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CeilingNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CeilingSignificance { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CellInfotype { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CellReference { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CharNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChiDistDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChiDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChiInvDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChiInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotDistDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotDistDotRtDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotDistDotRtX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotInvDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotInvDotRtDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotInvDotRtProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotTestActualrange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChisqDotTestExpectedrange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChiTestActualrange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChiTestExpectedrange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChooseIndexnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChooseValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ChooseValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CleanText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CodeText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ColumnReference { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ColumnsArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CombinANumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CombinANumberchosen { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CombinNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CombinNumberchosen { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ComplexInum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ComplexRealnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ComplexSuffix { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConcatenateText1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConcatenateText2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConfidenceAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConfidenceDotTAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConfidenceDotTSize { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConfidenceDotTStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConfidenceNormAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConfidenceNormSize { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConfidenceNormStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConfidenceSize { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConfidenceStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConvertFromunit { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConvertNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ConvertTounit { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CorrelArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CorrelArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CosHNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CosNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CotHNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CotNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CountAValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CountAValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CountBlankRange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CountIfCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CountIfRange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CountIfsCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CountIfsCriteriarange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CountValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CountValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaybsBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaybsFrequency { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaybsMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaybsSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaysBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaysFrequency { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaysMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaysncBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaysncFrequency { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaysncMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaysncSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupDaysSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupncdBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupncdFrequency { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupncdMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupncdSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupNumBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupNumFrequency { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupNumMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CoupNumSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CouppcdBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CouppcdFrequency { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CouppcdMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CouppcdSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CovarArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CovarArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CovariancePArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CovariancePArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CovarianceSArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CovarianceSArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CritBinomAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CritBinomProbabilitys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CritBinomTrials { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CscHNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CscNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeKpiMemberCaption { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeKpiMemberConnection { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeKpiMemberKpiname { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeKpiMemberKpiproperty { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeMemberCaption { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeMemberConnection { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeMemberMemberexpression { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeMemberPropertyConnection { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeMemberPropertyMemberexpression { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeMemberPropertyProperty { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeRankedMemberCaption { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeRankedMemberConnection { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeRankedMemberRank { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeRankedMemberSetexpression { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeSetCaption { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeSetConnection { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeSetCountSet { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeSetSetexpression { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeSetSortby { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeSetSortorder { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeValueConnection { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CubeValueMemberexpression1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumIpmtEndperiod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumIpmtNper { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumIpmtPv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumIpmtRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumIpmtStartperiod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumIpmtType { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumPrincEndperiod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumPrincNper { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumPrincPv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumPrincRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId CumPrincStartperiod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DateDay { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DateMonth { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DateValueDatetext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DateYear { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DAverageCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DAverageDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DAverageField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Days360Enddate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Days360Method { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Days360Startdate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DaysEnddate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DaySerialnumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DaysStartdate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DbCost { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DbLife { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DbMonth { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DbPeriod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DbSalvage { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DCountACriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DCountADatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DCountAField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DCountCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DCountDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DCountField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DdbCost { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DdbFactor { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DdbLife { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DdbPeriod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DdbSalvage { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Dec2BinNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Dec2BinPlaces { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Dec2HexNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Dec2HexPlaces { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Dec2OctNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Dec2OctPlaces { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DecimalNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DecimalRadix { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DegreesAngle { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DeltaNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DeltaNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DevSqNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DevSqNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DGetCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DGetDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DGetField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DiscBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DiscMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DiscPr { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DiscRedemption { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DiscSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DMaxCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DMaxDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DMaxField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DMinCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DMinDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DMinField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DollarDecimals { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DollarDeFraction { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DollarDeFractionaldollar { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DollarFrDecimaldollar { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DollarFrFraction { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DollarNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DProductCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DProductDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DProductField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DStDevCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DStDevDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DStDevField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DStDevPCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DStDevPDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DStDevPField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DSumCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DSumDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DSumField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DurationCoupon { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DurationFrequency { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DurationMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DurationSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DurationYld { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DVarCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DVarDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DVarField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DVarPCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DVarPDatabase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId DVarPField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId EDateMonths { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId EDateStartdate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId EffectNominalrate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId EffectNpery { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId EncodeURLText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId EOMonthMonths { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId EOMonthStartdate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ErfcPreciseX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ErfcX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ErfLowerlimit { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ErfPreciseX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ErfUpperlimit { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ErrorTypeErrorval { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId EvenNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ExactText1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ExactText2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ExpNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ExponDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ExponDistLambda { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ExponDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ExponDotDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ExponDotDistLambda { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ExponDotDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FactDoubleNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FactNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDistDegfreedom1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDistDegfreedom2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotDistDegfreedom1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotDistDegfreedom2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotDistDotRtDegfreedom1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotDistDotRtDegfreedom2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotDistDotRtX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotInvDegfreedom1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotInvDegfreedom2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotinvDotRtDegfreedom1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotinvDotRtDegfreedom2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotinvDotRtProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotTestArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FDotTestArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FieldDataFieldName { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FieldPictureDataFieldName { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FieldPictureHeight { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FieldPictureIgnoreAspectRatio { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FieldPictureOffsetX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FieldPictureOffsetY { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FieldPicturePicturePlacement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FieldPictureTargetRange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FieldPictureWidth { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FindBFindtext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FindBStartnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FindBWithintext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FindFindtext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FindStartnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FindWithintext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FInvDegfreedom1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FInvDegfreedom2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FisherInvY { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FisherX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FixedDecimals { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FixedNocommas { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FixedNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FloorDotPreciseNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FloorDotPreciseSignificance { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FloorMathMode { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FloorMathNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FloorMathSignificance { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FloorNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FloorSignificance { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ForecastKnownxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ForecastKnownys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ForecastX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FormulaTextReference { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FrequencyBinsarray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FrequencyDataarray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FTestArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FTestArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FunctionFilterXMLXml { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FunctionFilterXMLXpath { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FunctionWebServiceUrl { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FvNper { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FvPmt { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FvPv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FvRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FvSchedulePrincipal { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FvScheduleSchedule { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId FvType { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDistAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDistBeta { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDotDistAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDotDistBeta { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDotDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDotDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDotInvAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDotInvBeta { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaDotInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaInvAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaInvBeta { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaLnPreciseX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaLnX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GammaX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GaussX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GcdNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GcdNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GeomeanNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GeomeanNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GestepNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GestepStep { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GetPivotDataDatafield { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GetPivotDataField { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GetPivotDataItem { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GetPivotDataPivottable { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GrowthConst { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GrowthKnownxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GrowthKnownys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId GrowthNewxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HarMeanNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HarMeanNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Hex2BinNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Hex2BinPlaces { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Hex2DecNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Hex2OctNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Hex2OctPlaces { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HLookupLookupvalue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HLookupRangelookup { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HLookupRowindexnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HLookupTablearray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HourSerialnumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HyperlinkFriendlyname { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HyperlinkLinklocation { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HypGeomDistNumberpop { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HypGeomDistNumbersample { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HypGeomDistPopulations { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HypGeomDistSamples { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HypgeomDotDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HypgeomDotDistNumberpop { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HypgeomDotDistNumbersample { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HypgeomDotDistPopulations { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId HypgeomDotDistSamples { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IfErrorValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IfErrorValueiferror { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IfLogicaltest { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IfNAValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IfNAValueifna { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IfValueiffalse { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IfValueiftrue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImAbsInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImaginaryInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImArgumentInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImConjugateInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImCosHInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImCosInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImCotInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImCscHInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImCscInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImDivInumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImDivInumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImExpInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImLnInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImLog10Inumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImLog2Inumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImPowerInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImPowerNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImProductInumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImProductInumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImRealInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImSecHInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImSecInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImSinHInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImSinInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImSqrtInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImSubInumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImSubInumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImSumInumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImSumInumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ImTanInumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IndexArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IndexColumnnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IndexRownum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IndirectA1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IndirectReftext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId InfoTypetext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId InterceptKnownxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId InterceptKnownys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IntNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IntrateBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IntrateInvestment { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IntrateMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IntrateRedemption { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IntrateSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IpmtFv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IpmtNper { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IpmtPer { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IpmtPv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IpmtRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IpmtType { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IrrGuess { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IrrValues { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsBlankValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsErrorValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsErrValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsEvenNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsFormulaReference { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsLogicalValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsNAValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsNonTextValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsNumberValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsoCeilingNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsoCeilingSignificance { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsOddNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ISOWeekNumDate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsPmtNper { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsPmtPer { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsPmtPv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsPmtRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsRefValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId IsTextValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId KurtNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId KurtNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LargeArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LargeK { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LcmNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LcmNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LeftBNumbytes { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LeftBText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LeftNumchars { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LeftText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LenBText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LenText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LinestConst { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LinestKnownxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LinestKnownys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LinestStats { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LnNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Log10Number { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogBase { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogestConst { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogestKnownxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogestKnownys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogestStats { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogInvCompatibilityMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogInvCompatibilityProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogInvCompatibilityStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNormDistCompatibilityMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNormDistCompatibilityStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNormDistCompatibilityX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNormDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNormDistMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNormDistStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNormDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNormInvMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNormInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNormInvStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LogNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LookupLookupvalue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LookupLookupvector { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LookupResultvector { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId LowerText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MatchLookuparray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MatchLookupvalue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MatchMatchtype { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MaxAValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MaxAValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MaxNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MaxNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MDetermArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MDurationCoupon { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MDurationFrequency { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MDurationMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MDurationSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MDurationYld { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MedianNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MedianNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MidBNumbytes { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MidBStartnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MidBText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MidNumchars { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MidStartnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MidText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MinAValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MinAValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MinNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MinNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MinuteSerialnumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MInverseArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MirrFinancerate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MirrReinvestrate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MirrValues { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MMultArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MMultArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ModDivisor { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ModeMultNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ModeMultNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ModeNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ModeNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ModeSnglNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ModeSnglNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ModNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MonthSerialnumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MRoundMultiple { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MRoundNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MultinomialNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MultinomialNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId MUnitDimension { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NegBinomDistNumberf { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NegBinomDistNumbers { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NegBinomDistProbabilitys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NegbinomDotDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NegbinomDotDistNumberf { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NegbinomDotDistNumbers { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NegbinomDotDistProbabilitys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NetworkDaysEnddate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NetworkDaysHolidays { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NetworkDaysIntlEnddate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NetworkDaysIntlHolidays { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NetworkDaysIntlStartdate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NetworkDaysIntlWeekend { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NetworkDaysStartdate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NominalEffectrate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NominalNpery { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormDistCompatibilityCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormDistCompatibilityMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormDistCompatibilityStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormDistCompatibilityX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormDistMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormDistStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormInvCompatibilityMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormInvCompatibilityProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormInvCompatibilityStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormInvMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormInvStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormSDistCompatibilityZ { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormSDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormSDistZ { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormSInvCompatibilityProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NormSInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NotLogical { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NPerFv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NPerPmt { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NPerPv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NPerRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NPerType { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NpvRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NpvValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NpvValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NumberValueDecimalseparator { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NumberValueGroupseparator { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NumberValueText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId NValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Oct2BinNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Oct2BinPlaces { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Oct2DecNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Oct2HexNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId Oct2HexPlaces { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddFPriceFirstcoupon { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddFPriceIssue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddFPriceMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddFPriceRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddFPriceSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddFYieldFirstcoupon { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddFYieldIssue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddFYieldMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddFYieldRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddFYieldSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddLPriceLastinterest { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddLPriceMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddLPriceRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddLPriceSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddLPriceYld { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddLYieldLastinterest { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddLYieldMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddLYieldPr { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddLYieldRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddLYieldSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OddNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OffsetCols { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OffsetHeight { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OffsetReference { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OffsetRows { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OffsetWidth { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OrLogical1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId OrLogical2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ParameterParameterName { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PDurationFv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PDurationPv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PDurationRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PearsonArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PearsonArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentileArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentileExcArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentileExcK { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentileIncArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentileIncK { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentileK { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentRankArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentRankExcArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentRankExcSignificance { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentRankExcX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentRankIncArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentRankIncSignificance { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentRankIncX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentRankSignificance { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PercentRankX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PermutationaNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PermutationaNumberchosen { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PermutNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PermutNumberchosen { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PhiX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PhoneticReference { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PmtFv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PmtNper { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PmtPv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PmtRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PmtType { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PoissonCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PoissonDotDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PoissonDotDistMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PoissonDotDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PoissonMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PoissonX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PowerNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PowerPower { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PpmtFv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PpmtNper { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PpmtPer { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PpmtPv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PpmtRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PpmtType { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceDiscBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceDiscDiscount { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceDiscMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceDiscRedemption { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceDiscSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceMatIssue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceMatMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceMatRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceMatSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceMatYld { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceRedemption { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PriceYld { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ProbLowerlimit { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ProbProbrange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ProbUpperlimit { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ProbXrange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ProductNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ProductNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ProperText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PvFv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PvNper { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PvPmt { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PvRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId PvType { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId QuartileArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId QuartileExcArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId QuartileExcQuart { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId QuartileIncArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId QuartileIncQuart { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId QuartileQuart { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId QuotientDenominator { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId QuotientNumerator { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RadiansAngle { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RandBetweenBottom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RandBetweenTop { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RangeCellRefenrece { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RankDotAvgNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RankDotAvgOrder { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RankDotAvgRef { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RankDotEqNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RankDotEqOrder { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RankDotEqRef { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RankNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RankOrder { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RankRef { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RateFv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RateGuess { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RateNper { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RatePmt { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RatePv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RateType { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReceivedBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReceivedDiscount { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReceivedInvestment { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReceivedMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReceivedSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReplaceBNewtext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReplaceBNumbytes { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReplaceBOldtext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReplaceBStartnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReplaceNewtext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReplaceNumchars { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReplaceOldtext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReplaceStartnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReptNumbertimes { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ReptText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RightBNumbytes { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RightBText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RightNumchars { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RightText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RomanForm { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RomanNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RoundDownNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RoundDownNumdigits { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RoundNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RoundNumdigits { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RoundUpNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RoundUpNumdigits { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RowReference { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RowsArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RRIFv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RRINper { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RRIPv { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RsqKnownxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RsqKnownys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RtdProgID { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RtdServer { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RtdTopic1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId RtdTopic2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SearchBFindtext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SearchBStartnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SearchBWithintext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SearchFindtext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SearchStartnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SearchWithintext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SecHNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SecNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SecondSerialnumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SeriessumCoefficients { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SeriessumM { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SeriessumN { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SeriessumX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SheetsReference { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SheetValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SignNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SinHNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SinNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SkewNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SkewNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SkewPNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SkewPNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SlnCost { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SlnLife { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SlnSalvage { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SlopeKnownxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SlopeKnownys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SmallArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SmallK { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SqrtNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SqrtPiNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StandardizeMean { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StandardizeStandarddev { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StandardizeX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevAValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevAValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevDotPNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevDotPNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevDotSNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevDotSNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevPAValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevPAValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevPNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StDevPNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StEYXKnownxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId StEYXKnownys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SubstituteInstancenum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SubstituteNewtext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SubstituteOldtext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SubstituteText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SubtotalFunctionnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SubtotalRef1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumIfCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumIfRange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumIfsCriteria { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumIfsCriteriarange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumIfsSumrange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumIfSumrange { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumProductArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumProductArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumProductArray3 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumSqNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumSqNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumX2MY2Arrayx { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumX2MY2Arrayy { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumX2PY2Arrayx { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumX2PY2Arrayy { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumXMY2Arrayx { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SumXMY2Arrayy { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SydCost { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SydLife { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SydPer { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId SydSalvage { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TanHNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TanNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TbillEqDiscount { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TbillEqMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TbillEqSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TbillPriceDiscount { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TbillPriceMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TbillPriceSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TbillYieldMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TbillYieldPr { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TbillYieldSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDistDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDistTails { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotDistDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotDistDot2tDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotDistDot2tX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotDistDotTtDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotDistDotTtX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotInvDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotInvDot2tDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotInvDot2tProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotInvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotTestArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotTestArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotTestTails { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TDotTestType { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TextFormattext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TextValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TimeHour { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TimeMinute { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TimeSecond { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TimeValueTimetext { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TinvDegfreedom { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TinvProbability { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TransposeArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TrendConst { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TrendKnownxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TrendKnownys { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TrendNewxs { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TrimmeanArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TrimmeanPercent { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TrimText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TruncNumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TruncNumdigits { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TTestArray1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TTestArray2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TTestTails { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TTestType { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId TypeValue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId UnicodeText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId UpperText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ValueText { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarAValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarAValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarDotPNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarDotPNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarDotSNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarDotSNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarPAValue1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarPAValue2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarPNumber1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VarPNumber2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VdbCost { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VdbEndperiod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VdbFactor { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VdbLife { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VdbNoswitch { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VdbSalvage { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VdbStartperiod { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VLookupColindexnum { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VLookupLookupvalue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VLookupRangelookup { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId VLookupTablearray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeekDayReturntype { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeekDaySerialnumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeekNumReturntype { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeekNumSerialnumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeibullAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeibullBeta { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeibullCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeibullDotDistAlpha { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeibullDotDistBeta { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeibullDotDistCumulative { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeibullDotDistX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WeibullX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WorkDayDays { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WorkDayHolidays { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WorkDayIntlDays { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WorkDayIntlHolidays { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WorkDayIntlStartdate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WorkDayIntlWeekend { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId WorkDayStartdate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId XirrDates { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId XirrGuess { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId XirrValues { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId XnpvDates { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId XnpvRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId XnpvValues { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId XOrLogical1 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId XOrLogical2 { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YearFracBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YearFracEnddate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YearFracStartdate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YearSerialnumber { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldDiscBasis { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldDiscMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldDiscPr { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldDiscRedemption { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldDiscSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldMatIssue { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldMatMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldMatPr { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldMatRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldMatSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldMaturity { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldPr { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldRate { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldRedemption { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId YieldSettlement { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ZDotTestArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ZDotTestSigma { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ZDotTestX { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ZTestArray { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ZTestSigma { get; set; }
		public static DevExpress.XtraSpreadsheet.Forms.XtraSpreadsheetFunctionArgumentId ZTestX { get; set; }
	}
	public partial class TimePeriodFormulaConditionalFormattingViewInfo : DevExpress.XtraSpreadsheet.Forms.FormulaConditionalFormattingViewInfoBase, DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo {
		public TimePeriodFormulaConditionalFormattingViewInfo() { }
		public TimePeriodFormulaConditionalFormattingViewInfo(DevExpress.XtraSpreadsheet.Model.TimePeriodFormulaConditionalFormatting p0) { }
		public virtual void SetReference(DevExpress.XtraSpreadsheet.Model.CellRangeBase p0) { }
		public virtual dynamic Format { get; set; }
		public virtual dynamic TimePeriod { get; set; }
	}
	public partial class ViewModelBase {
		public ViewModelBase() { }
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		public virtual void OnPropertyChanged(string p0) { }
		public virtual DevExpress.XtraSpreadsheet.ISpreadsheetControl Control { get; set; }
		public virtual dynamic LanguageIdToCultureConverter { get; set; }
		public virtual dynamic PivotTableFieldsFilterItemsCommandBase { get; set; }
	}
}
