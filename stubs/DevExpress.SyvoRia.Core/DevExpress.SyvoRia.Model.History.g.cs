// Stand-in for namespace DevExpress.SyvoRia.Model.History (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Model.History {
	public partial class ActionCellRangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionCellRangeHistoryItem() { }
		public ActionCellRangeHistoryItem(dynamic p0, DevExpress.SyvoRia.Model.CellRange p1, DevExpress.SyvoRia.Model.CellRange p2, System.Action<DevExpress.SyvoRia.Model.CellRange> p3) { }
	}
	public partial class ActionParsedExpressionHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionParsedExpressionHistoryItem() { }
		public ActionParsedExpressionHistoryItem(dynamic p0, DevExpress.SyvoRia.Model.ParsedExpression p1, DevExpress.SyvoRia.Model.ParsedExpression p2, System.Action<DevExpress.SyvoRia.Model.ParsedExpression> p3) { }
	}
	public partial class ActionPivotCacheHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionPivotCacheHistoryItem() { }
		public ActionPivotCacheHistoryItem(dynamic p0, DevExpress.SyvoRia.Model.PivotCache p1, DevExpress.SyvoRia.Model.PivotCache p2, System.Action<DevExpress.SyvoRia.Model.PivotCache> p3) { }
	}
	public partial class AutoFilterColumnDeleteHistoryItem {
		public AutoFilterColumnDeleteHistoryItem() { }
	}
	public partial class AutoFilterColumnDifferentialFormatIndexChangeHistoryItem : DevExpress.Office.History.IndexChangedHistoryItemCore<DevExpress.SyvoRia.Model.DocumentModelChangeActions> {
		public AutoFilterColumnDifferentialFormatIndexChangeHistoryItem() { }
		public AutoFilterColumnDifferentialFormatIndexChangeHistoryItem(object p0) { }
	}
	public partial class AutoFilterColumnIdHistoryItem {
		public AutoFilterColumnIdHistoryItem() { }
	}
	public partial class AutoFilterColumnInfoIndexChangeHistoryItem {
		public AutoFilterColumnInfoIndexChangeHistoryItem() { }
	}
	public partial class AutoFilterColumnInsertHistoryItem {
		public AutoFilterColumnInsertHistoryItem() { }
	}
	public partial class AxisCrossesValuePropertyChangedHistoryItem {
		public AxisCrossesValuePropertyChangedHistoryItem() { }
	}
	public partial class AxisMajorUnitPropertyChangedHistoryItem {
		public AxisMajorUnitPropertyChangedHistoryItem() { }
	}
	public partial class AxisMinorUnitPropertyChangedHistoryItem {
		public AxisMinorUnitPropertyChangedHistoryItem() { }
	}
	public partial class AxisPositionPropertyChangedHistoryItem {
		public AxisPositionPropertyChangedHistoryItem() { }
	}
	public partial class AxisTickLabelSkipPropertyChangedHistoryItem {
		public AxisTickLabelSkipPropertyChangedHistoryItem() { }
	}
	public partial class AxisTickMarkSkipPropertyChangedHistoryItem {
		public AxisTickMarkSkipPropertyChangedHistoryItem() { }
	}
	public partial class BarChartOverlapPropertyChangedHistoryItem {
		public BarChartOverlapPropertyChangedHistoryItem() { }
	}
	public partial class BarChartShapePropertyChangedHistoryItem {
		public BarChartShapePropertyChangedHistoryItem() { }
	}
	public partial class BarSeriesShapePropertyChangedHistoryItem {
		public BarSeriesShapePropertyChangedHistoryItem() { }
	}
	public partial class BoundedRangeAfterCutRangeOperationHistoryItem : DevExpress.SyvoRia.Model.History.SpreadsheetHistoryItem {
		public BoundedRangeAfterCutRangeOperationHistoryItem() { }
		public BoundedRangeAfterCutRangeOperationHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0, DevExpress.SyvoRia.Model.BoundedRange p1, object p2, object p3) { }
	}
	public partial class BoundedRangeBeforeCutRangeOperationHistoryItem : DevExpress.SyvoRia.Model.History.SpreadsheetHistoryItem {
		public BoundedRangeBeforeCutRangeOperationHistoryItem() { }
		public BoundedRangeBeforeCutRangeOperationHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0, DevExpress.SyvoRia.Model.BoundedRange p1, object p2, object p3) { }
		public virtual dynamic ColumnOffset { get; set; }
		public virtual dynamic RowOffset { get; set; }
	}
	public partial class BoundedRangeMovedHistoryItem : DevExpress.SyvoRia.Model.History.SpreadsheetHistoryItem {
		public BoundedRangeMovedHistoryItem() { }
		public BoundedRangeMovedHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0, DevExpress.SyvoRia.Model.BoundedRange p1, int p2, int p3) { }
	}
	public partial class BoundedRangeRowsInsertedHistoryItem : DevExpress.Office.History.HistoryItem {
		public BoundedRangeRowsInsertedHistoryItem() { }
		public BoundedRangeRowsInsertedHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0, DevExpress.SyvoRia.Model.DataSourceRangeBoundTable p1, int p2, int p3, bool p4) { }
		public BoundedRangeRowsInsertedHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0, DevExpress.SyvoRia.Model.BoundedRange p1, int p2, int p3, bool p4) { }
		public BoundedRangeRowsInsertedHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0, DevExpress.SyvoRia.Model.DataBoundTable p1, int p2, int p3, bool p4) { }
	}
	public partial class BoundedRangeRowsRemovedHistoryItem : DevExpress.SyvoRia.Model.History.SpreadsheetHistoryItem {
		public BoundedRangeRowsRemovedHistoryItem() { }
		public BoundedRangeRowsRemovedHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0, DevExpress.SyvoRia.Model.BoundedRange p1, int p2, int p3) { }
	}
	public partial class BoundedRangeRowVisibilityChangedHistoryItem : DevExpress.SyvoRia.Model.History.SpreadsheetHistoryItem {
		public BoundedRangeRowVisibilityChangedHistoryItem() { }
		public BoundedRangeRowVisibilityChangedHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0, DevExpress.SyvoRia.Model.BoundedRange p1, int p2, int p3, bool p4) { }
	}
	public partial class Bubble3DPropertyChangedHistoryItem {
		public Bubble3DPropertyChangedHistoryItem() { }
	}
	public partial class BubbleScalePropertyChangedHistoryItem {
		public BubbleScalePropertyChangedHistoryItem() { }
	}
	public partial class BubbleSizePropertyChangedHistoryItem {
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
	public partial class CellFormulaChangedHistoryItem {
		public CellFormulaChangedHistoryItem() { }
	}
	public partial class CellFormulaChangedOnSavedDataHistoryItem {
		public CellFormulaChangedOnSavedDataHistoryItem() { }
	}
	public partial class CellFormulaModifiedHistoryItem {
		public CellFormulaModifiedHistoryItem() { }
	}
	public partial class CellFormulaReplacedWithValueHistoryItem {
		public CellFormulaReplacedWithValueHistoryItem() { }
	}
	public partial class CellMergeHistoryItem {
		public CellMergeHistoryItem() { }
	}
	public partial class CellStyleFormatIndexChangeHistoryItem {
		public CellStyleFormatIndexChangeHistoryItem() { }
	}
	public partial class CellUnMergeHistoryItem {
		public CellUnMergeHistoryItem() { }
	}
	public partial class CellValueChangedHistoryItem {
		public CellValueChangedHistoryItem() { }
	}
	public partial class CellValueReplacedWithFormulaHistoryItem {
		public CellValueReplacedWithFormulaHistoryItem() { }
	}
	public partial class ChangeAutoFilterRangeHistoryItem {
		public ChangeAutoFilterRangeHistoryItem() { }
	}
	public partial class ChangeDataValidationExpressionHistoryItem {
		public ChangeDataValidationExpressionHistoryItem() { }
	}
	public partial class ChangeDataValidationRangeHistoryItem {
		public ChangeDataValidationRangeHistoryItem() { }
	}
	public partial class ChangeDrawingObjectEndingPositionHistoryItem {
		public ChangeDrawingObjectEndingPositionHistoryItem() { }
	}
	public partial class ChangeDrawingObjectIdHistoryItem {
		public ChangeDrawingObjectIdHistoryItem() { }
	}
	public partial class ChangeDrawingObjectNameHistoryItem {
		public ChangeDrawingObjectNameHistoryItem() { }
	}
	public partial class ChangeDrawingObjectStartingPositionHistoryItem {
		public ChangeDrawingObjectStartingPositionHistoryItem() { }
	}
	public partial class ChangePivotTableStyleInfoBooleanHistoryItem {
		public ChangePivotTableStyleInfoBooleanHistoryItem() { }
	}
	public partial class ChangePivotTableStyleInfoStyleNameHistoryItem {
		public ChangePivotTableStyleInfoStyleNameHistoryItem() { }
	}
	public partial class ChangeSortConditionSortReferenceHistoryItem {
		public ChangeSortConditionSortReferenceHistoryItem() { }
	}
	public partial class ChangeSortStateSortRangeHistoryItem {
		public ChangeSortStateSortRangeHistoryItem() { }
	}
	public partial class ChangeTableColumnNameHistoryItem {
		public ChangeTableColumnNameHistoryItem() { }
	}
	public partial class ChangeTableColumnNamesHistoryItem {
		public ChangeTableColumnNamesHistoryItem() { }
	}
	public partial class ChangeTableDisplayNameHistoryItem {
		public ChangeTableDisplayNameHistoryItem() { }
		public ChangeTableDisplayNameHistoryItem(DevExpress.SyvoRia.Model.Table p0, string p1, string p2) { }
		public virtual void Execute() { }
	}
	public partial class ChangeTableHasHeadersPropertyHistoryItem {
		public ChangeTableHasHeadersPropertyHistoryItem() { }
	}
	public partial class ChangeTableHasTotalsPropertyHistoryItem {
		public ChangeTableHasTotalsPropertyHistoryItem() { }
	}
	public partial class ChangeTableRangeHistoryItem {
		public ChangeTableRangeHistoryItem() { }
	}
	public partial class ChangingTableTotalsRowHistoryItem {
		public ChangingTableTotalsRowHistoryItem() { }
		public ChangingTableTotalsRowHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0, bool p1, bool p2) { }
		public virtual void Execute() { }
	}
	public partial class ChartDataFormatCodePropertyChangedHistoryItem {
		public ChartDataFormatCodePropertyChangedHistoryItem() { }
	}
	public partial class ChartInsertedHistoryItem {
		public ChartInsertedHistoryItem() { }
	}
	public partial class ChartsRowColumnVisibilityChangedHistoryItem {
		public ChartsRowColumnVisibilityChangedHistoryItem() { }
	}
	public partial class ChartStylePropertyChangedHistoryItem {
		public ChartStylePropertyChangedHistoryItem() { }
	}
	public partial class ChartTextPlainTextPropertyChangedHistoryItem {
		public ChartTextPlainTextPropertyChangedHistoryItem() { }
		public ChartTextPlainTextPropertyChangedHistoryItem(DevExpress.SyvoRia.Model.DocumentModel p0, DevExpress.SyvoRia.Model.ChartPlainText p1, string p2, string p3) { }
		public virtual void Execute() { }
	}
	public partial class ChartTextPropertyChangedHistoryItem {
		public ChartTextPropertyChangedHistoryItem() { }
	}
	public partial class ChartTextRunTextPropertyChangedHistoryItem {
		public ChartTextRunTextPropertyChangedHistoryItem() { }
	}
	public partial class ChartViewAxesPropertyChangedHistoryItem {
		public ChartViewAxesPropertyChangedHistoryItem() { }
	}
	public partial class ChartViewFirstSliceAnglePropertyChangedHistoryItem {
		public ChartViewFirstSliceAnglePropertyChangedHistoryItem() { }
	}
	public partial class ChartViewGapDepthPropertyChangedHistoryItem {
		public ChartViewGapDepthPropertyChangedHistoryItem() { }
	}
	public partial class ChartViewGapWidthPropertyChangedHistoryItem {
		public ChartViewGapWidthPropertyChangedHistoryItem() { }
	}
	public partial class ColorMapOverrideIsDefinedPropertyChangedHistoryItem {
		public ColorMapOverrideIsDefinedPropertyChangedHistoryItem() { }
	}
	public partial class ColorMapOverridePropertyChangedHistoryItem {
		public ColorMapOverridePropertyChangedHistoryItem() { }
	}
	public partial class ColumnCellFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public ColumnCellFormatIndexChangeHistoryItem() { }
		public ColumnCellFormatIndexChangeHistoryItem(DevExpress.SyvoRia.Model.Column p0) { }
	}
	public partial class ColumnInfoIndexChangeHistoryItem {
		public ColumnInfoIndexChangeHistoryItem() { }
	}
	public partial class ColumnWidthIndexChangeHistoryItem {
		public ColumnWidthIndexChangeHistoryItem() { }
	}
	public partial class CommentChangeAuthorIdHistoryItem {
		public CommentChangeAuthorIdHistoryItem() { }
	}
	public partial class CommentChangeReferenceHistoryItem {
		public CommentChangeReferenceHistoryItem() { }
	}
	public partial class CommentChangeRunTextHistoryItem {
		public CommentChangeRunTextHistoryItem() { }
	}
	public partial class CommentRunAddHistoryItem {
		public CommentRunAddHistoryItem() { }
	}
	public partial class CommentRunClearHistoryItem {
		public CommentRunClearHistoryItem() { }
	}
	public partial class CommentRunInsertHistoryItem {
		public CommentRunInsertHistoryItem() { }
	}
	public partial class CommentRunRemoveAtHistoryItem {
		public CommentRunRemoveAtHistoryItem() { }
	}
	public partial class ConditionalFormattingAverageConditionHistoryItem {
		public ConditionalFormattingAverageConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingAverageStdDevHistoryItem {
		public ConditionalFormattingAverageStdDevHistoryItem() { }
	}
	public partial class ConditionalFormattingCellRangeHistoryItem {
		public ConditionalFormattingCellRangeHistoryItem() { }
	}
	public partial class ConditionalFormattingColorChangeHistoryItem {
		public ConditionalFormattingColorChangeHistoryItem() { }
	}
	public partial class ConditionalFormattingExpressionConditionHistoryItem {
		public ConditionalFormattingExpressionConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingFormatIndexChangeHistoryItem {
		public ConditionalFormattingFormatIndexChangeHistoryItem() { }
	}
	public partial class ConditionalFormattingIndexChangeHistoryItem {
		public ConditionalFormattingIndexChangeHistoryItem() { }
	}
	public partial class ConditionalFormattingPriorityChangeHistoryItem {
		public ConditionalFormattingPriorityChangeHistoryItem() { }
	}
	public partial class ConditionalFormattingRangeConditionHistoryItem {
		public ConditionalFormattingRangeConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingRankConditionHistoryItem {
		public ConditionalFormattingRankConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingRankRankHistoryItem {
		public ConditionalFormattingRankRankHistoryItem() { }
	}
	public partial class ConditionalFormattingSpecialConditionHistoryItem {
		public ConditionalFormattingSpecialConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingTextConditionHistoryItem {
		public ConditionalFormattingTextConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingTimePeriodConditionHistoryItem {
		public ConditionalFormattingTimePeriodConditionHistoryItem() { }
	}
	public partial class ConditionalFormattingValueBasedValue2HistoryItem {
		public ConditionalFormattingValueBasedValue2HistoryItem() { }
		public ConditionalFormattingValueBasedValue2HistoryItem(DevExpress.SyvoRia.Model.RangeValueBasedFormulaConditionalFormatting p0, DevExpress.SyvoRia.Model.ParsedExpression p1, DevExpress.SyvoRia.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
	}
	public partial class ConditionalFormattingValueBasedValueHistoryItem {
		public ConditionalFormattingValueBasedValueHistoryItem() { }
	}
	public partial class ConditionalFormattingValueChangeHistoryItem {
		public ConditionalFormattingValueChangeHistoryItem() { }
	}
	public partial class CustomFilterCriterionAndHistoryItem {
		public CustomFilterCriterionAndHistoryItem() { }
	}
	public partial class CustomFilterInsertHistoryItem {
		public CustomFilterInsertHistoryItem() { }
	}
	public partial class CustomFilterRemoveHistoryItem {
		public CustomFilterRemoveHistoryItem() { }
	}
	public partial class DataLabelSeparatorPropertyChangedHistoryItem {
		public DataLabelSeparatorPropertyChangedHistoryItem() { }
	}
	public partial class DataPointBubble3DPropertyChangedHistoryItem {
		public DataPointBubble3DPropertyChangedHistoryItem() { }
	}
	public partial class DataPointExplosionPropertyChangedHistoryItem {
		public DataPointExplosionPropertyChangedHistoryItem() { }
	}
	public partial class DefinedIsHiddenChangeIsHiddenHistoryItem : DevExpress.Office.History.HistoryItem {
		public DefinedIsHiddenChangeIsHiddenHistoryItem() { }
		public DefinedIsHiddenChangeIsHiddenHistoryItem(DevExpress.SyvoRia.Model.DefinedName p0, bool p1, bool p2) { }
	}
	public partial class DefinedNameChangeCommentHistoryItem : DevExpress.Office.History.HistoryItem {
		public DefinedNameChangeCommentHistoryItem() { }
		public DefinedNameChangeCommentHistoryItem(DevExpress.SyvoRia.Model.DefinedName p0, string p1, string p2) { }
	}
	public partial class DefinedNameChangeNameHistoryItem : DevExpress.Office.History.HistoryItem {
		public DefinedNameChangeNameHistoryItem() { }
		public DefinedNameChangeNameHistoryItem(DevExpress.SyvoRia.Model.DefinedName p0, string p1, string p2) { }
	}
	public partial class DefinedNameExpressionChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public DefinedNameExpressionChangedHistoryItem() { }
		public DefinedNameExpressionChangedHistoryItem(DevExpress.SyvoRia.Model.DefinedNameBase p0, DevExpress.SyvoRia.Model.ParsedExpression p1, DevExpress.SyvoRia.Model.ParsedExpression p2) { }
	}
	public partial class DocumentFormulasChangedAfterHistoryItem {
		public DocumentFormulasChangedAfterHistoryItem() { }
	}
	public partial class DocumentFormulasChangedBeforeHistoryItem {
		public DocumentFormulasChangedBeforeHistoryItem() { }
	}
	public partial class DoughnutChartHoleSizePropertyChangedHistoryItem {
		public DoughnutChartHoleSizePropertyChangedHistoryItem() { }
	}
	public partial class DrawingObjectIndexChangeHistoryItem {
		public DrawingObjectIndexChangeHistoryItem() { }
	}
	public partial class DrawingObjectMoveAbsoluteHistoryItem {
		public DrawingObjectMoveAbsoluteHistoryItem() { }
	}
	public partial class DrawingRemoveAtHistoryItem {
		public DrawingRemoveAtHistoryItem() { }
	}
	public partial class EmptyOperationHistoryItem : DevExpress.Office.History.HistoryItem {
		public EmptyOperationHistoryItem() { }
		public EmptyOperationHistoryItem(dynamic p0) { }
	}
	public partial class ErrorBarsMinusPropertyChangedHistoryItem {
		public ErrorBarsMinusPropertyChangedHistoryItem() { }
	}
	public partial class ErrorBarsPlusPropertyChangedHistoryItem {
		public ErrorBarsPlusPropertyChangedHistoryItem() { }
	}
	public partial class ErrorBarsValuePropertyChangedHistoryItem {
		public ErrorBarsValuePropertyChangedHistoryItem() { }
	}
	public partial class ExternalLinkInsertHistoryItem : DevExpress.Office.History.HistoryItem {
		public ExternalLinkInsertHistoryItem() { }
		public ExternalLinkInsertHistoryItem(dynamic p0, DevExpress.SyvoRia.Model.ExternalLink p1, int p2, bool p3, bool p4) { }
	}
	public partial class ExternalLinkRemovedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ExternalLinkRemovedHistoryItem() { }
		public ExternalLinkRemovedHistoryItem(dynamic p0, int p1, bool p2) { }
	}
	public partial class FilterCriteriaFilterByBlankHistoryItem {
		public FilterCriteriaFilterByBlankHistoryItem() { }
	}
	public partial class FormulaDataExpressionPropertyChangedHistoryItem {
		public FormulaDataExpressionPropertyChangedHistoryItem() { }
	}
	public partial class HFPictureCollectionAddHistoryItem {
		public HFPictureCollectionAddHistoryItem() { }
		public HFPictureCollectionAddHistoryItem(DevExpress.Office.IDocumentModel p0, DevExpress.SyvoRia.Model.HFPictureCollection p1, DevExpress.SyvoRia.Model.HFPicture p2) { }
		public virtual void Execute() { }
	}
	public partial class HFPictureCollectionRemoveHistoryItem {
		public HFPictureCollectionRemoveHistoryItem() { }
		public HFPictureCollectionRemoveHistoryItem(DevExpress.Office.IDocumentModel p0, DevExpress.SyvoRia.Model.HFPictureCollection p1, DevExpress.SyvoRia.Model.HFPicture p2) { }
		public virtual void Execute() { }
	}
	public partial class HyperlinkChangeDisplayTextHistoryItem {
		public HyperlinkChangeDisplayTextHistoryItem() { }
	}
	public partial class HyperlinkChangeIsExternalHistoryItem {
		public HyperlinkChangeIsExternalHistoryItem() { }
	}
	public partial class HyperlinkChangeReferenceHistoryItem {
		public HyperlinkChangeReferenceHistoryItem() { }
	}
	public partial class HyperlinkChangeTargetUriHistoryItem {
		public HyperlinkChangeTargetUriHistoryItem() { }
	}
	public partial class HyperlinkChangeTooltipTextHistoryItem {
		public HyperlinkChangeTooltipTextHistoryItem() { }
	}
	public partial class IgnoredErrorRangeChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public IgnoredErrorRangeChangedHistoryItem() { }
		public IgnoredErrorRangeChangedHistoryItem(DevExpress.SyvoRia.Model.IgnoredError p0, DevExpress.SyvoRia.Model.CellRangeBase p1, DevExpress.SyvoRia.Model.CellRangeBase p2) { }
	}
	public partial class InvertIfNegativePropertyChangedHistoryItem {
		public InvertIfNegativePropertyChangedHistoryItem() { }
	}
	public partial class LegendEntryDeletePropertyChangedHistoryItem {
		public LegendEntryDeletePropertyChangedHistoryItem() { }
	}
	public partial class LegendOverlayPropertyChangedHistoryItem {
		public LegendOverlayPropertyChangedHistoryItem() { }
	}
	public partial class LegendPositionPropertyChangedHistoryItem {
		public LegendPositionPropertyChangedHistoryItem() { }
	}
	public partial class LegendVisiblePropertyChangedHistoryItem {
		public LegendVisiblePropertyChangedHistoryItem() { }
	}
	public partial class ManualLayoutHeightPropertyChangedHistoryItem {
		public ManualLayoutHeightPropertyChangedHistoryItem() { }
	}
	public partial class ManualLayoutLeftPropertyChangedHistoryItem {
		public ManualLayoutLeftPropertyChangedHistoryItem() { }
	}
	public partial class ManualLayoutTargetPropertyChangedHistoryItem {
		public ManualLayoutTargetPropertyChangedHistoryItem() { }
	}
	public partial class ManualLayoutTopPropertyChangedHistoryItem {
		public ManualLayoutTopPropertyChangedHistoryItem() { }
	}
	public partial class ManualLayoutWidthPropertyChangedHistoryItem {
		public ManualLayoutWidthPropertyChangedHistoryItem() { }
	}
	public partial class MarkerSizePropertyChangedHistoryItem {
		public MarkerSizePropertyChangedHistoryItem() { }
	}
	public partial class MarkerSymbolPropertyChangedHistoryItem {
		public MarkerSymbolPropertyChangedHistoryItem() { }
	}
	public partial class MarkupDependentsForRecalculationHistoryItem : DevExpress.Office.History.HistoryItem {
		public MarkupDependentsForRecalculationHistoryItem() { }
		public MarkupDependentsForRecalculationHistoryItem(dynamic p0, DevExpress.SyvoRia.Model.CellRangeBase p1, bool p2) { }
	}
	public partial class MarkupPivotTablesForInvalidateFormatCacheHistoryItem {
		public MarkupPivotTablesForInvalidateFormatCacheHistoryItem() { }
	}
	public partial class MarkupTablesForInvalidateFormatCacheHistoryItem {
		public MarkupTablesForInvalidateFormatCacheHistoryItem() { }
	}
	public partial class MergedCellCollectionRangeInsertedWithDelHistoryItem {
		public MergedCellCollectionRangeInsertedWithDelHistoryItem() { }
	}
	public partial class MergedCellCollectionRangeInsertedWithoutDelHistoryItem {
		public MergedCellCollectionRangeInsertedWithoutDelHistoryItem() { }
	}
	public partial class MergedCellCollectionRangeRemovedHistoryItem {
		public MergedCellCollectionRangeRemovedHistoryItem() { }
	}
	public partial class MergedCellCollectionRangeRemovedWithDelHistoryItem {
		public MergedCellCollectionRangeRemovedWithDelHistoryItem() { }
	}
	public partial class OfPieSecondPieSizePropertyChangedHistoryItem {
		public OfPieSecondPieSizePropertyChangedHistoryItem() { }
	}
	public partial class OfPieSplitPosPropertyChangedHistoryItem {
		public OfPieSplitPosPropertyChangedHistoryItem() { }
	}
	public partial class OfPieSplitTypePropertyChangedHistoryItem {
		public OfPieSplitTypePropertyChangedHistoryItem() { }
	}
	public partial class PageBreakClearHistoryItem {
		public PageBreakClearHistoryItem() { }
	}
	public partial class PageBreakCopyHistoryItem {
		public PageBreakCopyHistoryItem() { }
	}
	public partial class PageBreakInsertHistoryItem {
		public PageBreakInsertHistoryItem() { }
	}
	public partial class PageBreakRangeInsertingHistoryItem {
		public PageBreakRangeInsertingHistoryItem() { }
	}
	public partial class PageBreakRangeRemovingHistoryItem {
		public PageBreakRangeRemovingHistoryItem() { }
	}
	public partial class PageBreakRemoveAtHistoryItem {
		public PageBreakRemoveAtHistoryItem() { }
	}
	public partial class PictureAtAbsoluteCoordinatesInsertedHistoryItem {
		public PictureAtAbsoluteCoordinatesInsertedHistoryItem() { }
	}
	public partial class PictureInsertedHistoryItem {
		public PictureInsertedHistoryItem() { }
		public PictureInsertedHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0) { }
		public virtual void Execute() { }
		public virtual DevExpress.SyvoRia.Model.Picture Picture { get; set; }
	}
	public partial class PictureOptionsStackUnitPropertyChangedHistoryItem {
		public PictureOptionsStackUnitPropertyChangedHistoryItem() { }
	}
	public partial class PieSeriesExplosionPropertyChangedHistoryItem {
		public PieSeriesExplosionPropertyChangedHistoryItem() { }
	}
	public partial class PivotCacheAddSharedItemHistoryItem {
		public PivotCacheAddSharedItemHistoryItem() { }
		public PivotCacheAddSharedItemHistoryItem(DevExpress.SyvoRia.Model.DocumentModel p0, object p1, DevExpress.SyvoRia.Model.PivotCacheRecordOrdinalCharacterValue p2) { }
	}
	public partial class PivotCacheRangeGroupByHistoryItem {
		public PivotCacheRangeGroupByHistoryItem() { }
	}
	public partial class PivotCacheRefreshedDateHistoryItem {
		public PivotCacheRefreshedDateHistoryItem() { }
	}
	public partial class PivotCacheRemoveSharedItemHistoryItem {
		public PivotCacheRemoveSharedItemHistoryItem() { }
		public PivotCacheRemoveSharedItemHistoryItem(DevExpress.SyvoRia.Model.DocumentModel p0, DevExpress.SyvoRia.Model.PivotCacheSharedItemsCollection p1, int p2) { }
		public PivotCacheRemoveSharedItemHistoryItem(DevExpress.SyvoRia.Model.DocumentModel p0, object p1, int p2) { }
	}
	public partial class PivotDataFieldShowDataAsHistoryItem {
		public PivotDataFieldShowDataAsHistoryItem() { }
	}
	public partial class PivotDataFieldSubtotalHistoryItem {
		public PivotDataFieldSubtotalHistoryItem() { }
	}
	public partial class PivotTableLocationPageFieldsRangeHistoryItem {
		public PivotTableLocationPageFieldsRangeHistoryItem() { }
	}
	public partial class PivotTableLocationRangeHistoryItem {
		public PivotTableLocationRangeHistoryItem() { }
	}
	public partial class PivotTableLocationShiftRangeHistoryItem {
		public PivotTableLocationShiftRangeHistoryItem() { }
	}
	public partial class PivotTableLocationWholeRangeHistoryItem {
		public PivotTableLocationWholeRangeHistoryItem() { }
	}
	public partial class PivotTableResetFieldItemsHistoryItem {
		public PivotTableResetFieldItemsHistoryItem() { }
	}
	public partial class PivotTableStateHistoryItem {
		public PivotTableStateHistoryItem() { }
		public PivotTableStateHistoryItem(DevExpress.SyvoRia.Model.PivotTable p0, DevExpress.SyvoRia.Model.PivotTableOutOfDateState p1) { }
	}
	public partial class RadarChartStylePropertyChangedHistoryItem {
		public RadarChartStylePropertyChangedHistoryItem() { }
	}
	public partial class RangeInsertedAfterHistoryItem {
		public RangeInsertedAfterHistoryItem() { }
	}
	public partial class RangeInsertedBeforeHistoryItem {
		public RangeInsertedBeforeHistoryItem() { }
	}
	public partial class RangeRemovedAfterHistoryItem {
		public RangeRemovedAfterHistoryItem() { }
	}
	public partial class RangeRemovedBeforeHistoryItem {
		public RangeRemovedBeforeHistoryItem() { }
	}
	public partial class RemoveInsertNoApiInvalidationConditionalFormattingHistoryItem {
		public RemoveInsertNoApiInvalidationConditionalFormattingHistoryItem() { }
	}
	public partial class RowCellFormatIndexChangeHistoryItem : DevExpress.Office.History.HistoryItem {
		public RowCellFormatIndexChangeHistoryItem() { }
		public RowCellFormatIndexChangeHistoryItem(DevExpress.SyvoRia.Model.Row p0) { }
	}
	public partial class RowHeightIndexChangeHistoryItem {
		public RowHeightIndexChangeHistoryItem() { }
	}
	public partial class RowInfoIndexChangeHistoryItem {
		public RowInfoIndexChangeHistoryItem() { }
	}
	public partial class ScatterChartStylePropertyChangedHistoryItem {
		public ScatterChartStylePropertyChangedHistoryItem() { }
	}
	public partial class ScenarioRangeChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public ScenarioRangeChangedHistoryItem() { }
		public ScenarioRangeChangedHistoryItem(DevExpress.SyvoRia.Model.ScenarioCollection p0, DevExpress.SyvoRia.Model.CellRangeBase p1, DevExpress.SyvoRia.Model.CellRangeBase p2) { }
		public virtual void Execute() { }
	}
	public partial class SeriesArgumentsPropertyChangedHistoryItem {
		public SeriesArgumentsPropertyChangedHistoryItem() { }
	}
	public partial class SeriesIndexPropertyChangedHistoryItem {
		public SeriesIndexPropertyChangedHistoryItem() { }
	}
	public partial class SeriesOrderPropertyChangedHistoryItem {
		public SeriesOrderPropertyChangedHistoryItem() { }
	}
	public partial class SeriesSmoothPropertyChangedHistoryItem {
		public SeriesSmoothPropertyChangedHistoryItem() { }
	}
	public partial class SeriesValuesPropertyChangedHistoryItem {
		public SeriesValuesPropertyChangedHistoryItem() { }
	}
	public partial class ShapeInsertedHistoryItem {
		public ShapeInsertedHistoryItem() { }
	}
	public partial class SharedFormulaAddHistoryItem {
		public SharedFormulaAddHistoryItem() { }
	}
	public partial class SharedFormulaExpressionAndRangeChangedHistoryItem {
		public SharedFormulaExpressionAndRangeChangedHistoryItem() { }
	}
	public partial class SharedFormulaExpressionChangedHistoryItem {
		public SharedFormulaExpressionChangedHistoryItem() { }
	}
	public partial class SharedFormulaRangeChangedHistoryItem {
		public SharedFormulaRangeChangedHistoryItem() { }
	}
	public partial class SharedFormulaRemoveHistoryItem {
		public SharedFormulaRemoveHistoryItem() { }
	}
	public partial class ShiftCellsDownHistoryItem {
		public ShiftCellsDownHistoryItem() { }
	}
	public partial class ShiftCellsUpHistoryItem {
		public ShiftCellsUpHistoryItem() { }
	}
	public partial class SortConditionDeleteHistoryItem {
		public SortConditionDeleteHistoryItem() { }
	}
	public partial class SortConditionInsertHistoryItem {
		public SortConditionInsertHistoryItem() { }
	}
	public partial class SparklineExpressionHistoryItem {
		public SparklineExpressionHistoryItem() { }
	}
	public partial class SparklineGroupColorsHistoryItem {
		public SparklineGroupColorsHistoryItem() { }
	}
	public partial class SparklineGroupExpressionHistoryItem {
		public SparklineGroupExpressionHistoryItem() { }
	}
	public partial class SparklinePositionHistoryItem {
		public SparklinePositionHistoryItem() { }
	}
	public partial class SpreadsheetCellTagsChangedHistoryItem {
		public SpreadsheetCellTagsChangedHistoryItem() { }
	}
	public partial class SpreadsheetCellTagsClearedHistoryItem {
		public SpreadsheetCellTagsClearedHistoryItem() { }
	}
	public partial class SpreadsheetCellTagsRangeRemovedHistoryItem {
		public SpreadsheetCellTagsRangeRemovedHistoryItem() { }
	}
	public partial class SpreadsheetColumnInsertedHistoryItem {
		public SpreadsheetColumnInsertedHistoryItem() { }
	}
	public partial class SpreadsheetColumnRangeClearedHistoryItem {
		public SpreadsheetColumnRangeClearedHistoryItem() { }
	}
	public partial class SpreadsheetColumnRangeRemovedHistoryItem {
		public SpreadsheetColumnRangeRemovedHistoryItem() { }
	}
	public partial class SpreadsheetColumnsOffsetHistoryItem {
		public SpreadsheetColumnsOffsetHistoryItem() { }
	}
	public partial class SpreadsheetColumnStartIndexChangedHistoryItem {
		public SpreadsheetColumnStartIndexChangedHistoryItem() { }
	}
	public partial class SpreadsheetHistoryItem {
		public SpreadsheetHistoryItem() { }
		public SpreadsheetHistoryItem(DevExpress.Office.IDocumentModelPart p0) { }
		public SpreadsheetHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0) { }
		public SpreadsheetHistoryItem(object p0) { }
		public SpreadsheetHistoryItem(DevExpress.SyvoRia.Model.DocumentModel p0) { }
		public virtual void Execute() { }
		public virtual dynamic GetTargetObject() { return default; }
		public virtual void Read(DevExpress.Office.History.IHistoryReader p0) { }
		protected virtual void RedoCore() { }
		public virtual void Register(DevExpress.Office.History.IHistoryWriter p0, bool p1) { }
		protected virtual void UndoCore() { }
		public virtual void Write(DevExpress.Office.History.IHistoryWriter p0) { }
		public virtual void WriteObjects(DevExpress.Office.History.IHistoryWriter p0, bool p1) { }
		public virtual DevExpress.SyvoRia.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic RectangleUtils { get; set; }
		public virtual DevExpress.SyvoRia.Model.DocumentModel Workbook { get; set; }
		public virtual DevExpress.SyvoRia.Model.Worksheet Worksheet { get; set; }
	}
	public partial class SurfaceOptionsThicknessPropertyChangedHistoryItem {
		public SurfaceOptionsThicknessPropertyChangedHistoryItem() { }
	}
	public partial class TableApplyFlagsIndexChangeHistoryItem : DevExpress.Office.History.IndexChangedHistoryItemCore<DevExpress.SyvoRia.Model.DocumentModelChangeActions> {
		public TableApplyFlagsIndexChangeHistoryItem() { }
		public TableApplyFlagsIndexChangeHistoryItem(DevExpress.SyvoRia.Model.Table p0) { }
	}
	public partial class TableBorderFormatIndexChangeHistoryItem {
		public TableBorderFormatIndexChangeHistoryItem() { }
	}
	public partial class TableCellFormatIndexChangeHistoryItem {
		public TableCellFormatIndexChangeHistoryItem() { }
	}
	public partial class TableColumnCellFormatIndexChangeHistoryItem {
		public TableColumnCellFormatIndexChangeHistoryItem() { }
	}
	public partial class TableColumnDifferentialFormatIndexChangeHistoryItem {
		public TableColumnDifferentialFormatIndexChangeHistoryItem() { }
	}
	public partial class TableColumnFormulaHistoryItem {
		public TableColumnFormulaHistoryItem() { }
	}
	public partial class TableColumnInfoApplyFlagsIndexChangeHistoryItem {
		public TableColumnInfoApplyFlagsIndexChangeHistoryItem() { }
	}
	public partial class TableColumnRemoveAtHistoryItem {
		public TableColumnRemoveAtHistoryItem() { }
	}
	public partial class TableColumnTotalsRowFunctionHistoryItem {
		public TableColumnTotalsRowFunctionHistoryItem() { }
	}
	public partial class TableColumnTotalsRowLabelHistoryItem {
		public TableColumnTotalsRowLabelHistoryItem() { }
	}
	public partial class TableDifferentialFormatIndexChangeHistoryItem {
		public TableDifferentialFormatIndexChangeHistoryItem() { }
	}
	public partial class TableInfoIndexChangeHistoryItem {
		public TableInfoIndexChangeHistoryItem() { }
	}
	public partial class TableInsertColumnHistoryItem {
		public TableInsertColumnHistoryItem() { }
	}
	public partial class TableStyleChangeNameHistoryItem {
		public TableStyleChangeNameHistoryItem() { }
	}
	public partial class TableStyleChangeTableTypeHistoryItem {
		public TableStyleChangeTableTypeHistoryItem() { }
	}
	public partial class TableStyleCollectionAddHistoryItem {
		public TableStyleCollectionAddHistoryItem() { }
	}
	public partial class TableStyleCollectionHasDefaultPivotStyleNameHistoryItem {
		public TableStyleCollectionHasDefaultPivotStyleNameHistoryItem() { }
	}
	public partial class TableStyleCollectionHasDefaultTableStyleNameHistoryItem {
		public TableStyleCollectionHasDefaultTableStyleNameHistoryItem() { }
	}
	public partial class TableStyleCollectionRemoveHistoryItem {
		public TableStyleCollectionRemoveHistoryItem() { }
	}
	public partial class TableStyleCollectionSetDefaultPivotStyleHistoryItem {
		public TableStyleCollectionSetDefaultPivotStyleHistoryItem() { }
	}
	public partial class TableStyleCollectionSetDefaultTableStyleHistoryItem {
		public TableStyleCollectionSetDefaultTableStyleHistoryItem() { }
	}
	public partial class TableStyleElementFormatDifferentialFormatIndexChangeHistoryItem {
		public TableStyleElementFormatDifferentialFormatIndexChangeHistoryItem() { }
	}
	public partial class TableStyleElementFormatStripeSizeInfoIndexChangeHistoryItem {
		public TableStyleElementFormatStripeSizeInfoIndexChangeHistoryItem() { }
	}
	public partial class TableStyleHistoryItem {
		public TableStyleHistoryItem() { }
	}
	public partial class TitleOptionsOverlayPropertyChangedHistoryItem {
		public TitleOptionsOverlayPropertyChangedHistoryItem() { }
	}
	public partial class TrendlineNamePropertyChangedHistoryItem {
		public TrendlineNamePropertyChangedHistoryItem() { }
	}
	public partial class UngroupShapesHistoryItem : DevExpress.Office.History.HistoryItem {
		public UngroupShapesHistoryItem() { }
		public UngroupShapesHistoryItem(DevExpress.SyvoRia.Model.Worksheet p0, DevExpress.SyvoRia.Model.GroupShape p1) { }
	}
	public partial class VmlClientDataCameraPictureFormulaChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public VmlClientDataCameraPictureFormulaChangedHistoryItem() { }
		public VmlClientDataCameraPictureFormulaChangedHistoryItem(DevExpress.SyvoRia.Model.VmlClientData p0, DevExpress.SyvoRia.Model.ParsedExpression p1, DevExpress.SyvoRia.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
	}
	public partial class VmlClientDataFormulaMacroChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public VmlClientDataFormulaMacroChangedHistoryItem() { }
		public VmlClientDataFormulaMacroChangedHistoryItem(DevExpress.SyvoRia.Model.VmlClientData p0, DevExpress.SyvoRia.Model.ParsedExpression p1, DevExpress.SyvoRia.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
	}
	public partial class VmlClientDataLinkedFormulaChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public VmlClientDataLinkedFormulaChangedHistoryItem() { }
		public VmlClientDataLinkedFormulaChangedHistoryItem(DevExpress.SyvoRia.Model.VmlClientData p0, DevExpress.SyvoRia.Model.ParsedExpression p1, DevExpress.SyvoRia.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
	}
	public partial class VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem : DevExpress.Office.History.HistoryItem {
		public VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem() { }
		public VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem(DevExpress.SyvoRia.Model.VmlClientData p0, DevExpress.SyvoRia.Model.ParsedExpression p1, DevExpress.SyvoRia.Model.ParsedExpression p2) { }
		public virtual void Execute() { }
	}
}
