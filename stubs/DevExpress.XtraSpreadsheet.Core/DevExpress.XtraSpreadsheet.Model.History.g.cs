// Stand-in for namespace DevExpress.XtraSpreadsheet.Model.History (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Model.History {
	public partial class ActionCellRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionCellRangeHistoryItem() { }
		public ActionCellRangeHistoryItem(dynamic p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, DevExpress.XtraSpreadsheet.Model.CellRange p2, System.Action<DevExpress.XtraSpreadsheet.Model.CellRange> p3) { }
	}
	public partial class ActionParsedExpressionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionParsedExpressionHistoryItem() { }
		public ActionParsedExpressionHistoryItem(dynamic p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2, System.Action<DevExpress.XtraSpreadsheet.Model.ParsedExpression> p3) { }
	}
	public partial class ActionPivotCacheHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionPivotCacheHistoryItem() { }
		public ActionPivotCacheHistoryItem(dynamic p0, DevExpress.XtraSpreadsheet.Model.PivotCache p1, DevExpress.XtraSpreadsheet.Model.PivotCache p2, System.Action<DevExpress.XtraSpreadsheet.Model.PivotCache> p3) { }
	}
	public partial class AutoFilterColumnDeleteHistoryItem : DevExpress.Office.History.HistoryItem {
		public AutoFilterColumnDeleteHistoryItem() { }
	}
	public partial class AutoFilterColumnDifferentialFormatIndexChangeHistoryItem : DevExpress.Office.History.IndexChangedHistoryItemCore<DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions> {
		public AutoFilterColumnDifferentialFormatIndexChangeHistoryItem() { }
		public AutoFilterColumnDifferentialFormatIndexChangeHistoryItem(object p0) { }
	}
	public partial class AutoFilterColumnIdHistoryItem : DevExpress.Office.History.HistoryItem {
		public AutoFilterColumnIdHistoryItem() { }
	}
	public partial class AutoFilterColumnInfoIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public AutoFilterColumnInfoIndexChangeHistoryItem() { }
	}
	public partial class AutoFilterColumnInsertHistoryItem : DevExpress.Office.History.HistoryItem {
		public AutoFilterColumnInsertHistoryItem() { }
	}
	public partial class AxisCrossesValuePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public AxisCrossesValuePropertyChangedHistoryItem() { }
	}
	public partial class AxisMajorUnitPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public AxisMajorUnitPropertyChangedHistoryItem() { }
	}
	public partial class AxisMinorUnitPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public AxisMinorUnitPropertyChangedHistoryItem() { }
	}
	public partial class AxisPositionPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public AxisPositionPropertyChangedHistoryItem() { }
	}
	public partial class AxisTickLabelSkipPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public AxisTickLabelSkipPropertyChangedHistoryItem() { }
	}
	public partial class AxisTickMarkSkipPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public AxisTickMarkSkipPropertyChangedHistoryItem() { }
	}
	public partial class BarChartOverlapPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public BarChartOverlapPropertyChangedHistoryItem() { }
	}
	public partial class BarChartShapePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public BarChartShapePropertyChangedHistoryItem() { }
	}
	public partial class BarSeriesShapePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public BarSeriesShapePropertyChangedHistoryItem() { }
	}
	public partial class BoundedRangeAfterCutRangeOperationHistoryItem : DevExpress.XtraSpreadsheet.Model.History.SpreadsheetHistoryItem {
		public BoundedRangeAfterCutRangeOperationHistoryItem() { }
		public BoundedRangeAfterCutRangeOperationHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.BoundedRange p1, object p2, object p3) { }
	}
	public partial class BoundedRangeBeforeCutRangeOperationHistoryItem : DevExpress.XtraSpreadsheet.Model.History.SpreadsheetHistoryItem {
		public BoundedRangeBeforeCutRangeOperationHistoryItem() { }
		public BoundedRangeBeforeCutRangeOperationHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.BoundedRange p1, object p2, object p3) { }
		public virtual dynamic ColumnOffset { get; set; }
		public virtual dynamic RowOffset { get; set; }
	}
	public partial class BoundedRangeMovedHistoryItem : DevExpress.XtraSpreadsheet.Model.History.SpreadsheetHistoryItem {
		public BoundedRangeMovedHistoryItem() { }
		public BoundedRangeMovedHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.BoundedRange p1, int p2, int p3) { }
	}
	public partial class BoundedRangeRowsInsertedHistoryItem : DevExpress.Office.History.HistoryItem {
		public BoundedRangeRowsInsertedHistoryItem() { }
		public BoundedRangeRowsInsertedHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.DataSourceRangeBoundTable p1, int p2, int p3, bool p4) { }
		public BoundedRangeRowsInsertedHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.BoundedRange p1, int p2, int p3, bool p4) { }
		public BoundedRangeRowsInsertedHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.DataBoundTable p1, int p2, int p3, bool p4) { }
	}
	public partial class BoundedRangeRowsRemovedHistoryItem : DevExpress.XtraSpreadsheet.Model.History.SpreadsheetHistoryItem {
		public BoundedRangeRowsRemovedHistoryItem() { }
		public BoundedRangeRowsRemovedHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.BoundedRange p1, int p2, int p3) { }
	}
	public partial class BoundedRangeRowVisibilityChangedHistoryItem : DevExpress.XtraSpreadsheet.Model.History.SpreadsheetHistoryItem {
		public BoundedRangeRowVisibilityChangedHistoryItem() { }
		public BoundedRangeRowVisibilityChangedHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.BoundedRange p1, int p2, int p3, bool p4) { }
	}
	public partial class Bubble3DPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public Bubble3DPropertyChangedHistoryItem() { }
	}
	public partial class BubbleScalePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public BubbleScalePropertyChangedHistoryItem() { }
	}
	public partial class BubbleSizePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public BubbleSizePropertyChangedHistoryItem() { }
	}
	public partial class CalculationIterationsEnabledHistoryItem : DevExpress.Office.History.HistoryItem {
		public CalculationIterationsEnabledHistoryItem() { }
		public CalculationIterationsEnabledHistoryItem(dynamic p0, bool p1, bool p2) { }
	}
	public partial class CalculationPrecisionAsDisplayedHistoryItem : DevExpress.Office.History.HistoryItem {
		public CalculationPrecisionAsDisplayedHistoryItem() { }
		public CalculationPrecisionAsDisplayedHistoryItem(dynamic p0, bool p1, bool p2) { }
	}
	public partial class CellFormulaChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public CellFormulaChangedHistoryItem() { }
	}
	public partial class CellFormulaChangedOnSavedDataHistoryItem : DevExpress.Office.History.HistoryItem {
		public CellFormulaChangedOnSavedDataHistoryItem() { }
	}
	public partial class CellFormulaModifiedHistoryItem : DevExpress.Office.History.HistoryItem {
		public CellFormulaModifiedHistoryItem() { }
	}
	public partial class CellFormulaReplacedWithValueHistoryItem : DevExpress.Office.History.HistoryItem {
		public CellFormulaReplacedWithValueHistoryItem() { }
	}
	public partial class CellMergeHistoryItem : DevExpress.Office.History.HistoryItem {
		public CellMergeHistoryItem() { }
	}
	public partial class CellStyleFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public CellStyleFormatIndexChangeHistoryItem() { }
	}
	public partial class CellUnMergeHistoryItem : DevExpress.Office.History.HistoryItem {
		public CellUnMergeHistoryItem() { }
	}
	public partial class CellValueChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public CellValueChangedHistoryItem() { }
	}
	public partial class CellValueReplacedWithFormulaHistoryItem : DevExpress.Office.History.HistoryItem {
		public CellValueReplacedWithFormulaHistoryItem() { }
	}
	public partial class ChangeAutoFilterRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeAutoFilterRangeHistoryItem() { }
	}
	public partial class ChangeDataValidationExpressionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeDataValidationExpressionHistoryItem() { }
	}
	public partial class ChangeDataValidationRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeDataValidationRangeHistoryItem() { }
	}
	public partial class ChangeDrawingObjectEndingPositionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeDrawingObjectEndingPositionHistoryItem() { }
	}
	public partial class ChangeDrawingObjectIdHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeDrawingObjectIdHistoryItem() { }
	}
	public partial class ChangeDrawingObjectNameHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeDrawingObjectNameHistoryItem() { }
	}
	public partial class ChangeDrawingObjectStartingPositionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeDrawingObjectStartingPositionHistoryItem() { }
	}
	public partial class ChangePivotTableStyleInfoBooleanHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangePivotTableStyleInfoBooleanHistoryItem() { }
	}
	public partial class ChangePivotTableStyleInfoStyleNameHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangePivotTableStyleInfoStyleNameHistoryItem() { }
	}
	public partial class ChangeSortConditionSortReferenceHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeSortConditionSortReferenceHistoryItem() { }
	}
	public partial class ChangeSortStateSortRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeSortStateSortRangeHistoryItem() { }
	}
	public partial class ChangeTableColumnNameHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeTableColumnNameHistoryItem() { }
	}
	public partial class ChangeTableColumnNamesHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeTableColumnNamesHistoryItem() { }
	}
	public partial class ChangeTableDisplayNameHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeTableDisplayNameHistoryItem() { }
		public ChangeTableDisplayNameHistoryItem(DevExpress.XtraSpreadsheet.Model.Table p0, string p1, string p2) { }
		public virtual void Execute() { }
	}
	public partial class ChangeTableHasHeadersPropertyHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeTableHasHeadersPropertyHistoryItem() { }
	}
	public partial class ChangeTableHasTotalsPropertyHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeTableHasTotalsPropertyHistoryItem() { }
	}
	public partial class ChangeTableRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangeTableRangeHistoryItem() { }
	}
	public partial class ChangingTableTotalsRowHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChangingTableTotalsRowHistoryItem() { }
		public ChangingTableTotalsRowHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, bool p1, bool p2) { }
		public virtual void Execute() { }
	}
	public partial class ChartDataFormatCodePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartDataFormatCodePropertyChangedHistoryItem() { }
	}
	public partial class ChartInsertedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartInsertedHistoryItem() { }
	}
	public partial class ChartsRowColumnVisibilityChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartsRowColumnVisibilityChangedHistoryItem() { }
	}
	public partial class ChartStylePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartStylePropertyChangedHistoryItem() { }
	}
	public partial class ChartTextPlainTextPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartTextPlainTextPropertyChangedHistoryItem() { }
		public ChartTextPlainTextPropertyChangedHistoryItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.ChartPlainText p1, string p2, string p3) { }
		public virtual void Execute() { }
	}
	public partial class ChartTextPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartTextPropertyChangedHistoryItem() { }
	}
	public partial class ChartTextRunTextPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartTextRunTextPropertyChangedHistoryItem() { }
	}
	public partial class ChartViewAxesPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartViewAxesPropertyChangedHistoryItem() { }
	}
	public partial class ChartViewFirstSliceAnglePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartViewFirstSliceAnglePropertyChangedHistoryItem() { }
	}
	public partial class ChartViewGapDepthPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartViewGapDepthPropertyChangedHistoryItem() { }
	}
	public partial class ChartViewGapWidthPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ChartViewGapWidthPropertyChangedHistoryItem() { }
	}
	public partial class ColorMapOverrideIsDefinedPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ColorMapOverrideIsDefinedPropertyChangedHistoryItem() { }
	}
	public partial class ColorMapOverridePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ColorMapOverridePropertyChangedHistoryItem() { }
	}
	public partial class ColumnCellFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ColumnCellFormatIndexChangeHistoryItem() { }
		public ColumnCellFormatIndexChangeHistoryItem(DevExpress.XtraSpreadsheet.Model.Column p0) { }
	}
	public partial class ColumnInfoIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ColumnInfoIndexChangeHistoryItem() { }
	}
	public partial class ColumnWidthIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ColumnWidthIndexChangeHistoryItem() { }
	}
	public partial class CommentChangeAuthorIdHistoryItem : DevExpress.Office.History.HistoryItem {
		public CommentChangeAuthorIdHistoryItem() { }
	}
	public partial class CommentChangeReferenceHistoryItem : DevExpress.Office.History.HistoryItem {
		public CommentChangeReferenceHistoryItem() { }
	}
	public partial class CommentChangeRunTextHistoryItem : DevExpress.Office.History.HistoryItem {
		public CommentChangeRunTextHistoryItem() { }
	}
	public partial class CommentRunAddHistoryItem : DevExpress.Office.History.HistoryItem {
		public CommentRunAddHistoryItem() { }
	}
	public partial class CommentRunClearHistoryItem : DevExpress.Office.History.HistoryItem {
		public CommentRunClearHistoryItem() { }
	}
	public partial class CommentRunInsertHistoryItem : DevExpress.Office.History.HistoryItem {
		public CommentRunInsertHistoryItem() { }
	}
	public partial class CommentRunRemoveAtHistoryItem : DevExpress.Office.History.HistoryItem {
		public CommentRunRemoveAtHistoryItem() { }
	}
	public partial class ConditionalFormattingAverageConditionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingAverageConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingAverageStdDevHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingAverageStdDevHistoryItem() { }
	}
	public partial class ConditionalFormattingCellRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingCellRangeHistoryItem() { }
	}
	public partial class ConditionalFormattingColorChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingColorChangeHistoryItem() { }
	}
	public partial class ConditionalFormattingExpressionConditionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingExpressionConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingFormatIndexChangeHistoryItem() { }
	}
	public partial class ConditionalFormattingIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingIndexChangeHistoryItem() { }
	}
	public partial class ConditionalFormattingPriorityChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingPriorityChangeHistoryItem() { }
	}
	public partial class ConditionalFormattingRangeConditionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingRangeConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingRankConditionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingRankConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingRankRankHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingRankRankHistoryItem() { }
	}
	public partial class ConditionalFormattingSpecialConditionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingSpecialConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingTextConditionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingTextConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingTimePeriodConditionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingTimePeriodConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingValueBasedValue2HistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingValueBasedValue2HistoryItem() { }
		public ConditionalFormattingValueBasedValue2HistoryItem(DevExpress.XtraSpreadsheet.Model.RangeValueBasedFormulaConditionalFormatting p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
	}
	public partial class ConditionalFormattingValueBasedValueHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingValueBasedValueHistoryItem() { }
	}
	public partial class ConditionalFormattingValueChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ConditionalFormattingValueChangeHistoryItem() { }
	}
	public partial class CustomFilterCriterionAndHistoryItem : DevExpress.Office.History.HistoryItem {
		public CustomFilterCriterionAndHistoryItem() { }
	}
	public partial class CustomFilterInsertHistoryItem : DevExpress.Office.History.HistoryItem {
		public CustomFilterInsertHistoryItem() { }
	}
	public partial class CustomFilterRemoveHistoryItem : DevExpress.Office.History.HistoryItem {
		public CustomFilterRemoveHistoryItem() { }
	}
	public partial class DataLabelSeparatorPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public DataLabelSeparatorPropertyChangedHistoryItem() { }
	}
	public partial class DataPointBubble3DPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public DataPointBubble3DPropertyChangedHistoryItem() { }
	}
	public partial class DataPointExplosionPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public DataPointExplosionPropertyChangedHistoryItem() { }
	}
	public partial class DefinedIsHiddenChangeIsHiddenHistoryItem : DevExpress.Office.History.HistoryItem {
		public DefinedIsHiddenChangeIsHiddenHistoryItem() { }
		public DefinedIsHiddenChangeIsHiddenHistoryItem(DevExpress.XtraSpreadsheet.Model.DefinedName p0, bool p1, bool p2) { }
	}
	public partial class DefinedNameChangeCommentHistoryItem : DevExpress.Office.History.HistoryItem {
		public DefinedNameChangeCommentHistoryItem() { }
		public DefinedNameChangeCommentHistoryItem(DevExpress.XtraSpreadsheet.Model.DefinedName p0, string p1, string p2) { }
	}
	public partial class DefinedNameChangeNameHistoryItem : DevExpress.Office.History.HistoryItem {
		public DefinedNameChangeNameHistoryItem() { }
		public DefinedNameChangeNameHistoryItem(DevExpress.XtraSpreadsheet.Model.DefinedName p0, string p1, string p2) { }
	}
	public partial class DefinedNameExpressionChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public DefinedNameExpressionChangedHistoryItem() { }
		public DefinedNameExpressionChangedHistoryItem(DevExpress.XtraSpreadsheet.Model.DefinedNameBase p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2) { }
	}
	public partial class DocumentFormulasChangedAfterHistoryItem : DevExpress.Office.History.HistoryItem {
		public DocumentFormulasChangedAfterHistoryItem() { }
	}
	public partial class DocumentFormulasChangedBeforeHistoryItem : DevExpress.Office.History.HistoryItem {
		public DocumentFormulasChangedBeforeHistoryItem() { }
	}
	public partial class DoughnutChartHoleSizePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public DoughnutChartHoleSizePropertyChangedHistoryItem() { }
	}
	public partial class DrawingObjectIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public DrawingObjectIndexChangeHistoryItem() { }
	}
	public partial class DrawingObjectMoveAbsoluteHistoryItem : DevExpress.Office.History.HistoryItem {
		public DrawingObjectMoveAbsoluteHistoryItem() { }
	}
	public partial class DrawingRemoveAtHistoryItem : DevExpress.Office.History.HistoryItem {
		public DrawingRemoveAtHistoryItem() { }
	}
	public partial class EmptyOperationHistoryItem : DevExpress.Office.History.HistoryItem {
		public EmptyOperationHistoryItem() { }
		public EmptyOperationHistoryItem(dynamic p0) { }
	}
	public partial class ErrorBarsMinusPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ErrorBarsMinusPropertyChangedHistoryItem() { }
	}
	public partial class ErrorBarsPlusPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ErrorBarsPlusPropertyChangedHistoryItem() { }
	}
	public partial class ErrorBarsValuePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ErrorBarsValuePropertyChangedHistoryItem() { }
	}
	public partial class ExternalLinkInsertHistoryItem : DevExpress.Office.History.HistoryItem {
		public ExternalLinkInsertHistoryItem() { }
		public ExternalLinkInsertHistoryItem(dynamic p0, DevExpress.XtraSpreadsheet.Model.ExternalLink p1, int p2, bool p3, bool p4) { }
	}
	public partial class ExternalLinkRemovedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ExternalLinkRemovedHistoryItem() { }
		public ExternalLinkRemovedHistoryItem(dynamic p0, int p1, bool p2) { }
	}
	public partial class FilterCriteriaFilterByBlankHistoryItem : DevExpress.Office.History.HistoryItem {
		public FilterCriteriaFilterByBlankHistoryItem() { }
	}
	public partial class FormulaDataExpressionPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public FormulaDataExpressionPropertyChangedHistoryItem() { }
	}
	public partial class HFPictureCollectionAddHistoryItem : DevExpress.Office.History.HistoryItem {
		public HFPictureCollectionAddHistoryItem() { }
		public HFPictureCollectionAddHistoryItem(DevExpress.Office.IDocumentModel p0, DevExpress.XtraSpreadsheet.Model.HFPictureCollection p1, DevExpress.XtraSpreadsheet.Model.HFPicture p2) { }
		public virtual void Execute() { }
	}
	public partial class HFPictureCollectionRemoveHistoryItem : DevExpress.Office.History.HistoryItem {
		public HFPictureCollectionRemoveHistoryItem() { }
		public HFPictureCollectionRemoveHistoryItem(DevExpress.Office.IDocumentModel p0, DevExpress.XtraSpreadsheet.Model.HFPictureCollection p1, DevExpress.XtraSpreadsheet.Model.HFPicture p2) { }
		public virtual void Execute() { }
	}
	public partial class HyperlinkChangeDisplayTextHistoryItem : DevExpress.Office.History.HistoryItem {
		public HyperlinkChangeDisplayTextHistoryItem() { }
	}
	public partial class HyperlinkChangeIsExternalHistoryItem : DevExpress.Office.History.HistoryItem {
		public HyperlinkChangeIsExternalHistoryItem() { }
	}
	public partial class HyperlinkChangeReferenceHistoryItem : DevExpress.Office.History.HistoryItem {
		public HyperlinkChangeReferenceHistoryItem() { }
	}
	public partial class HyperlinkChangeTargetUriHistoryItem : DevExpress.Office.History.HistoryItem {
		public HyperlinkChangeTargetUriHistoryItem() { }
	}
	public partial class HyperlinkChangeTooltipTextHistoryItem : DevExpress.Office.History.HistoryItem {
		public HyperlinkChangeTooltipTextHistoryItem() { }
	}
	public partial class IgnoredErrorRangeChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public IgnoredErrorRangeChangedHistoryItem() { }
		public IgnoredErrorRangeChangedHistoryItem(DevExpress.XtraSpreadsheet.Model.IgnoredError p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.CellRangeBase p2) { }
	}
	public partial class InvertIfNegativePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public InvertIfNegativePropertyChangedHistoryItem() { }
	}
	public partial class LegendEntryDeletePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public LegendEntryDeletePropertyChangedHistoryItem() { }
	}
	public partial class LegendOverlayPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public LegendOverlayPropertyChangedHistoryItem() { }
	}
	public partial class LegendPositionPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public LegendPositionPropertyChangedHistoryItem() { }
	}
	public partial class LegendVisiblePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public LegendVisiblePropertyChangedHistoryItem() { }
	}
	public partial class ManualLayoutHeightPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ManualLayoutHeightPropertyChangedHistoryItem() { }
	}
	public partial class ManualLayoutLeftPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ManualLayoutLeftPropertyChangedHistoryItem() { }
	}
	public partial class ManualLayoutTargetPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ManualLayoutTargetPropertyChangedHistoryItem() { }
	}
	public partial class ManualLayoutTopPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ManualLayoutTopPropertyChangedHistoryItem() { }
	}
	public partial class ManualLayoutWidthPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ManualLayoutWidthPropertyChangedHistoryItem() { }
	}
	public partial class MarkerSizePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public MarkerSizePropertyChangedHistoryItem() { }
	}
	public partial class MarkerSymbolPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public MarkerSymbolPropertyChangedHistoryItem() { }
	}
	public partial class MarkupDependentsForRecalculationHistoryItem : DevExpress.Office.History.HistoryItem {
		public MarkupDependentsForRecalculationHistoryItem() { }
		public MarkupDependentsForRecalculationHistoryItem(dynamic p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, bool p2) { }
	}
	public partial class MarkupPivotTablesForInvalidateFormatCacheHistoryItem : DevExpress.Office.History.HistoryItem {
		public MarkupPivotTablesForInvalidateFormatCacheHistoryItem() { }
	}
	public partial class MarkupTablesForInvalidateFormatCacheHistoryItem : DevExpress.Office.History.HistoryItem {
		public MarkupTablesForInvalidateFormatCacheHistoryItem() { }
	}
	public partial class MergedCellCollectionRangeInsertedWithDelHistoryItem : DevExpress.Office.History.HistoryItem {
		public MergedCellCollectionRangeInsertedWithDelHistoryItem() { }
	}
	public partial class MergedCellCollectionRangeInsertedWithoutDelHistoryItem : DevExpress.Office.History.HistoryItem {
		public MergedCellCollectionRangeInsertedWithoutDelHistoryItem() { }
	}
	public partial class MergedCellCollectionRangeRemovedHistoryItem : DevExpress.Office.History.HistoryItem {
		public MergedCellCollectionRangeRemovedHistoryItem() { }
	}
	public partial class MergedCellCollectionRangeRemovedWithDelHistoryItem : DevExpress.Office.History.HistoryItem {
		public MergedCellCollectionRangeRemovedWithDelHistoryItem() { }
	}
	public partial class OfPieSecondPieSizePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public OfPieSecondPieSizePropertyChangedHistoryItem() { }
	}
	public partial class OfPieSplitPosPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public OfPieSplitPosPropertyChangedHistoryItem() { }
	}
	public partial class OfPieSplitTypePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public OfPieSplitTypePropertyChangedHistoryItem() { }
	}
	public partial class PageBreakClearHistoryItem : DevExpress.Office.History.HistoryItem {
		public PageBreakClearHistoryItem() { }
	}
	public partial class PageBreakCopyHistoryItem : DevExpress.Office.History.HistoryItem {
		public PageBreakCopyHistoryItem() { }
	}
	public partial class PageBreakInsertHistoryItem : DevExpress.Office.History.HistoryItem {
		public PageBreakInsertHistoryItem() { }
	}
	public partial class PageBreakRangeInsertingHistoryItem : DevExpress.Office.History.HistoryItem {
		public PageBreakRangeInsertingHistoryItem() { }
	}
	public partial class PageBreakRangeRemovingHistoryItem : DevExpress.Office.History.HistoryItem {
		public PageBreakRangeRemovingHistoryItem() { }
	}
	public partial class PageBreakRemoveAtHistoryItem : DevExpress.Office.History.HistoryItem {
		public PageBreakRemoveAtHistoryItem() { }
	}
	public partial class PictureAtAbsoluteCoordinatesInsertedHistoryItem : DevExpress.Office.History.HistoryItem {
		public PictureAtAbsoluteCoordinatesInsertedHistoryItem() { }
	}
	public partial class PictureInsertedHistoryItem : DevExpress.Office.History.HistoryItem {
		public PictureInsertedHistoryItem() { }
		public PictureInsertedHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public virtual void Execute() { }
		public virtual DevExpress.XtraSpreadsheet.Model.Picture Picture { get; set; }
	}
	public partial class PictureOptionsStackUnitPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public PictureOptionsStackUnitPropertyChangedHistoryItem() { }
	}
	public partial class PieSeriesExplosionPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public PieSeriesExplosionPropertyChangedHistoryItem() { }
	}
	public partial class PivotCacheAddSharedItemHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotCacheAddSharedItemHistoryItem() { }
		public PivotCacheAddSharedItemHistoryItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, object p1, DevExpress.XtraSpreadsheet.Model.PivotCacheRecordOrdinalCharacterValue p2) { }
	}
	public partial class PivotCacheRangeGroupByHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotCacheRangeGroupByHistoryItem() { }
	}
	public partial class PivotCacheRefreshedDateHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotCacheRefreshedDateHistoryItem() { }
	}
	public partial class PivotCacheRemoveSharedItemHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotCacheRemoveSharedItemHistoryItem() { }
		public PivotCacheRemoveSharedItemHistoryItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.PivotCacheSharedItemsCollection p1, int p2) { }
		public PivotCacheRemoveSharedItemHistoryItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, object p1, int p2) { }
	}
	public partial class PivotDataFieldShowDataAsHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotDataFieldShowDataAsHistoryItem() { }
	}
	public partial class PivotDataFieldSubtotalHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotDataFieldSubtotalHistoryItem() { }
	}
	public partial class PivotTableLocationPageFieldsRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotTableLocationPageFieldsRangeHistoryItem() { }
	}
	public partial class PivotTableLocationRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotTableLocationRangeHistoryItem() { }
	}
	public partial class PivotTableLocationShiftRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotTableLocationShiftRangeHistoryItem() { }
	}
	public partial class PivotTableLocationWholeRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotTableLocationWholeRangeHistoryItem() { }
	}
	public partial class PivotTableResetFieldItemsHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotTableResetFieldItemsHistoryItem() { }
	}
	public partial class PivotTableStateHistoryItem : DevExpress.Office.History.HistoryItem {
		public PivotTableStateHistoryItem() { }
		public PivotTableStateHistoryItem(DevExpress.XtraSpreadsheet.Model.PivotTable p0, DevExpress.XtraSpreadsheet.Model.PivotTableOutOfDateState p1) { }
	}
	public partial class RadarChartStylePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public RadarChartStylePropertyChangedHistoryItem() { }
	}
	public partial class RangeInsertedAfterHistoryItem : DevExpress.Office.History.HistoryItem {
		public RangeInsertedAfterHistoryItem() { }
	}
	public partial class RangeInsertedBeforeHistoryItem : DevExpress.Office.History.HistoryItem {
		public RangeInsertedBeforeHistoryItem() { }
	}
	public partial class RangeRemovedAfterHistoryItem : DevExpress.Office.History.HistoryItem {
		public RangeRemovedAfterHistoryItem() { }
	}
	public partial class RangeRemovedBeforeHistoryItem : DevExpress.Office.History.HistoryItem {
		public RangeRemovedBeforeHistoryItem() { }
	}
	public partial class RemoveInsertNoApiInvalidationConditionalFormattingHistoryItem : DevExpress.Office.History.HistoryItem {
		public RemoveInsertNoApiInvalidationConditionalFormattingHistoryItem() { }
	}
	public partial class RowCellFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public RowCellFormatIndexChangeHistoryItem() { }
		public RowCellFormatIndexChangeHistoryItem(DevExpress.XtraSpreadsheet.Model.Row p0) { }
	}
	public partial class RowHeightIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public RowHeightIndexChangeHistoryItem() { }
	}
	public partial class RowInfoIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public RowInfoIndexChangeHistoryItem() { }
	}
	public partial class ScatterChartStylePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ScatterChartStylePropertyChangedHistoryItem() { }
	}
	public partial class ScenarioRangeChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ScenarioRangeChangedHistoryItem() { }
		public ScenarioRangeChangedHistoryItem(DevExpress.XtraSpreadsheet.Model.ScenarioCollection p0, DevExpress.XtraSpreadsheet.Model.CellRangeBase p1, DevExpress.XtraSpreadsheet.Model.CellRangeBase p2) { }
		public virtual void Execute() { }
	}
	public partial class SeriesArgumentsPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SeriesArgumentsPropertyChangedHistoryItem() { }
	}
	public partial class SeriesIndexPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SeriesIndexPropertyChangedHistoryItem() { }
	}
	public partial class SeriesOrderPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SeriesOrderPropertyChangedHistoryItem() { }
	}
	public partial class SeriesSmoothPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SeriesSmoothPropertyChangedHistoryItem() { }
	}
	public partial class SeriesValuesPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SeriesValuesPropertyChangedHistoryItem() { }
	}
	public partial class ShapeInsertedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ShapeInsertedHistoryItem() { }
	}
	public partial class SharedFormulaAddHistoryItem : DevExpress.Office.History.HistoryItem {
		public SharedFormulaAddHistoryItem() { }
	}
	public partial class SharedFormulaExpressionAndRangeChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SharedFormulaExpressionAndRangeChangedHistoryItem() { }
	}
	public partial class SharedFormulaExpressionChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SharedFormulaExpressionChangedHistoryItem() { }
	}
	public partial class SharedFormulaRangeChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SharedFormulaRangeChangedHistoryItem() { }
	}
	public partial class SharedFormulaRemoveHistoryItem : DevExpress.Office.History.HistoryItem {
		public SharedFormulaRemoveHistoryItem() { }
	}
	public partial class ShiftCellsDownHistoryItem : DevExpress.Office.History.HistoryItem {
		public ShiftCellsDownHistoryItem() { }
	}
	public partial class ShiftCellsUpHistoryItem : DevExpress.Office.History.HistoryItem {
		public ShiftCellsUpHistoryItem() { }
	}
	public partial class SortConditionDeleteHistoryItem : DevExpress.Office.History.HistoryItem {
		public SortConditionDeleteHistoryItem() { }
	}
	public partial class SortConditionInsertHistoryItem : DevExpress.Office.History.HistoryItem {
		public SortConditionInsertHistoryItem() { }
	}
	public partial class SparklineExpressionHistoryItem : DevExpress.Office.History.HistoryItem {
		public SparklineExpressionHistoryItem() { }
	}
	public partial class SparklineGroupColorsHistoryItem : DevExpress.Office.History.HistoryItem {
		public SparklineGroupColorsHistoryItem() { }
	}
	public partial class SparklineGroupExpressionHistoryItem : DevExpress.Office.History.HistoryItem {
		public SparklineGroupExpressionHistoryItem() { }
	}
	public partial class SparklinePositionHistoryItem : DevExpress.Office.History.HistoryItem {
		public SparklinePositionHistoryItem() { }
	}
	public partial class SpreadsheetCellTagsChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetCellTagsChangedHistoryItem() { }
	}
	public partial class SpreadsheetCellTagsClearedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetCellTagsClearedHistoryItem() { }
	}
	public partial class SpreadsheetCellTagsRangeRemovedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetCellTagsRangeRemovedHistoryItem() { }
	}
	public partial class SpreadsheetColumnInsertedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetColumnInsertedHistoryItem() { }
	}
	public partial class SpreadsheetColumnRangeClearedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetColumnRangeClearedHistoryItem() { }
	}
	public partial class SpreadsheetColumnRangeRemovedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetColumnRangeRemovedHistoryItem() { }
	}
	public partial class SpreadsheetColumnsOffsetHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetColumnsOffsetHistoryItem() { }
	}
	public partial class SpreadsheetColumnStartIndexChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetColumnStartIndexChangedHistoryItem() { }
	}
	public partial class SpreadsheetHistoryItem : DevExpress.Office.History.HistoryItem {
		public SpreadsheetHistoryItem() { }
		public SpreadsheetHistoryItem(DevExpress.Office.IDocumentModelPart p0) { }
		public SpreadsheetHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0) { }
		public SpreadsheetHistoryItem(object p0) { }
		public SpreadsheetHistoryItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0) { }
		public virtual void Execute() { }
		public virtual dynamic GetTargetObject() { return default; }
		public virtual void Read(DevExpress.Office.History.IHistoryReader p0) { }
		protected virtual void RedoCore() { }
		public virtual void Register(DevExpress.Office.History.IHistoryWriter p0, bool p1) { }
		protected virtual void UndoCore() { }
		public virtual void Write(DevExpress.Office.History.IHistoryWriter p0) { }
		public virtual void WriteObjects(DevExpress.Office.History.IHistoryWriter p0, bool p1) { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic RectangleUtils { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
	}
	public partial class SurfaceOptionsThicknessPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public SurfaceOptionsThicknessPropertyChangedHistoryItem() { }
	}
	public partial class TableApplyFlagsIndexChangeHistoryItem : DevExpress.Office.History.IndexChangedHistoryItemCore<DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions> {
		public TableApplyFlagsIndexChangeHistoryItem() { }
		public TableApplyFlagsIndexChangeHistoryItem(DevExpress.XtraSpreadsheet.Model.Table p0) { }
	}
	public partial class TableBorderFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableBorderFormatIndexChangeHistoryItem() { }
	}
	public partial class TableCellFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableCellFormatIndexChangeHistoryItem() { }
	}
	public partial class TableColumnCellFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableColumnCellFormatIndexChangeHistoryItem() { }
	}
	public partial class TableColumnDifferentialFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableColumnDifferentialFormatIndexChangeHistoryItem() { }
	}
	public partial class TableColumnFormulaHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableColumnFormulaHistoryItem() { }
	}
	public partial class TableColumnInfoApplyFlagsIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableColumnInfoApplyFlagsIndexChangeHistoryItem() { }
	}
	public partial class TableColumnRemoveAtHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableColumnRemoveAtHistoryItem() { }
	}
	public partial class TableColumnTotalsRowFunctionHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableColumnTotalsRowFunctionHistoryItem() { }
	}
	public partial class TableColumnTotalsRowLabelHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableColumnTotalsRowLabelHistoryItem() { }
	}
	public partial class TableDifferentialFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableDifferentialFormatIndexChangeHistoryItem() { }
	}
	public partial class TableInfoIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableInfoIndexChangeHistoryItem() { }
	}
	public partial class TableInsertColumnHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableInsertColumnHistoryItem() { }
	}
	public partial class TableStyleChangeNameHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleChangeNameHistoryItem() { }
	}
	public partial class TableStyleChangeTableTypeHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleChangeTableTypeHistoryItem() { }
	}
	public partial class TableStyleCollectionAddHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleCollectionAddHistoryItem() { }
	}
	public partial class TableStyleCollectionHasDefaultPivotStyleNameHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleCollectionHasDefaultPivotStyleNameHistoryItem() { }
	}
	public partial class TableStyleCollectionHasDefaultTableStyleNameHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleCollectionHasDefaultTableStyleNameHistoryItem() { }
	}
	public partial class TableStyleCollectionRemoveHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleCollectionRemoveHistoryItem() { }
	}
	public partial class TableStyleCollectionSetDefaultPivotStyleHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleCollectionSetDefaultPivotStyleHistoryItem() { }
	}
	public partial class TableStyleCollectionSetDefaultTableStyleHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleCollectionSetDefaultTableStyleHistoryItem() { }
	}
	public partial class TableStyleElementFormatDifferentialFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleElementFormatDifferentialFormatIndexChangeHistoryItem() { }
	}
	public partial class TableStyleElementFormatStripeSizeInfoIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleElementFormatStripeSizeInfoIndexChangeHistoryItem() { }
	}
	public partial class TableStyleHistoryItem : DevExpress.Office.History.HistoryItem {
		public TableStyleHistoryItem() { }
	}
	public partial class TitleOptionsOverlayPropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public TitleOptionsOverlayPropertyChangedHistoryItem() { }
	}
	public partial class TrendlineNamePropertyChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public TrendlineNamePropertyChangedHistoryItem() { }
	}
	public partial class UngroupShapesHistoryItem : DevExpress.Office.History.HistoryItem {
		public UngroupShapesHistoryItem() { }
		public UngroupShapesHistoryItem(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.Model.GroupShape p1) { }
	}
	public partial class VmlClientDataCameraPictureFormulaChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public VmlClientDataCameraPictureFormulaChangedHistoryItem() { }
		public VmlClientDataCameraPictureFormulaChangedHistoryItem(DevExpress.XtraSpreadsheet.Model.VmlClientData p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
	}
	public partial class VmlClientDataFormulaMacroChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public VmlClientDataFormulaMacroChangedHistoryItem() { }
		public VmlClientDataFormulaMacroChangedHistoryItem(DevExpress.XtraSpreadsheet.Model.VmlClientData p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
	}
	public partial class VmlClientDataLinkedFormulaChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public VmlClientDataLinkedFormulaChangedHistoryItem() { }
		public VmlClientDataLinkedFormulaChangedHistoryItem(DevExpress.XtraSpreadsheet.Model.VmlClientData p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
	}
	public partial class VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem() { }
		public VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem(DevExpress.XtraSpreadsheet.Model.VmlClientData p0, DevExpress.XtraSpreadsheet.Model.ParsedExpression p1, DevExpress.XtraSpreadsheet.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
	}
}
