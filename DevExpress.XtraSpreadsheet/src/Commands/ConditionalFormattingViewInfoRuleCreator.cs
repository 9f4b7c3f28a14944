/*
 * Builds view-info objects that describe a conditional formatting rule from a rule view model.
 * Create returns the inherited CreateConditionalFormattingObject result cast to
 * IConditionalFormattingViewInfo. Each Create*CF override fills one view-info kind with the rule's
 * range and its own parameters. The criterion-based kinds also copy the shared Format. Text
 * criteria go through ProcessStringValue, which normalizes them into formula strings relative to
 * the range's top-left cell. Color scale, data bar and icon set rules copy their settings straight
 * from the view model.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
    using System;
    public class ConditionalFormattingViewInfoRuleCreator : ConditionalFormattingRuleCreatorBase {
        public ConditionalFormattingViewInfoRuleCreator(ConditionalFormattingRuleViewModelBase viewModel)
            : base(viewModel, null) {
        }
        /// <summary>
        /// Because of the 'as' cast, a result that is not an IConditionalFormattingViewInfo yields
        /// null instead of throwing.
        /// </summary>
        public IConditionalFormattingViewInfo Create() {
            object obj = CreateConditionalFormattingObject();
            return obj as IConditionalFormattingViewInfo;
        }
        /// <summary>
        /// Parses the value for the range through FormulaConditionalFormattingFactory, passing
        /// booleanFormula along. It then rebuilds the text with the range's top-left cell as the
        /// current cell, so relative references are written as seen from that corner. The result
        /// always starts with '='.
        /// </summary>
        string ProcessStringValue(CellRangeBase range, string value, bool booleanFormula) {
            Worksheet sheet = (Worksheet)range.Worksheet;
            ParsedExpression parsedExpression = FormulaConditionalFormattingFactory.ParseExpression(sheet, range, value, booleanFormula);
            WorkbookDataContext context = sheet.DataContext;
            // The top-left cell is popped in the finally, so the context's cell stack stays
            // balanced even when building the string throws.
            context.PushCurrentCell(range.TopLeft);
            try {
                return "=" + parsedExpression.BuildExpressionString(context);
            } finally {
                context.PopCurrentCell();
            }
        }
        /// <summary>
        /// The standard deviation count is stored as given, with no range check here.
        /// </summary>
        protected override object CreateAverageCF(CellRangeBase range, ConditionalFormattingAverageCondition condition, int stdDev) {
            AverageFormulaConditionalFormattingViewInfo viewInfo = new AverageFormulaConditionalFormattingViewInfo();
            viewInfo.SetReference(range);
            viewInfo.Condition = condition;
            viewInfo.StdDev = stdDev;
            viewInfo.Format = this.Format;
            return viewInfo;
        }
        /// <summary>
        /// Both bounds are normalized independently with booleanFormula false, so each becomes an
        /// '='-prefixed formula string.
        /// </summary>
        protected override object CreateRangeCF(CellRangeBase range, ConditionalFormattingRangeCondition condition, string value1, string value2) {
            RangeFormulaConditionalFormattingViewInfo viewInfo = new RangeFormulaConditionalFormattingViewInfo();
            viewInfo.SetReference(range);
            viewInfo.Condition = condition;
            viewInfo.Value1 = ProcessStringValue(range, value1, false);
            viewInfo.Value2 = ProcessStringValue(range, value2, false);
            viewInfo.Format = this.Format;
            return viewInfo;
        }
        /// <summary>
        /// The text criterion is normalized like a range bound, as a non-boolean formula.
        /// </summary>
        protected override object CreateTextCF(CellRangeBase range, ConditionalFormattingTextCondition condition, string value) {
            TextFormulaConditionalFormattingViewInfo viewInfo = new TextFormulaConditionalFormattingViewInfo();
            viewInfo.SetReference(range);
            viewInfo.Condition = condition;
            viewInfo.Value = ProcessStringValue(range, value, false);
            viewInfo.Format = this.Format;
            return viewInfo;
        }
        /// <summary>
        /// Time-period and special rules carry no user value, so nothing goes through
        /// ProcessStringValue.
        /// </summary>
        protected override object CreateTimePeriodCF(CellRangeBase range, ConditionalFormattingTimePeriod timePeriod) {
            TimePeriodFormulaConditionalFormattingViewInfo viewInfo = new TimePeriodFormulaConditionalFormattingViewInfo();
            viewInfo.SetReference(range);
            viewInfo.TimePeriod = timePeriod;
            viewInfo.Format = this.Format;
            return viewInfo;
        }
        protected override object CreateExpressionCF(CellRangeBase range, ConditionalFormattingExpressionCondition condition, string value) {
            ExpressionFormulaConditionalFormattingViewInfo viewInfo = new ExpressionFormulaConditionalFormattingViewInfo();
            viewInfo.SetReference(range);
            viewInfo.Condition = condition;
            // Only ExpressionIsTrue parses its value as a boolean formula; any other expression
            // condition parses it as a plain value.
            viewInfo.Value = ProcessStringValue(range, value, condition == ConditionalFormattingExpressionCondition.ExpressionIsTrue);
            viewInfo.Format = this.Format;
            return viewInfo;
        }
        protected override object CreateSpecialCF(CellRangeBase range, ConditionalFormattingSpecialCondition condition) {
            SpecialFormulaConditionalFormattingViewInfo viewInfo = new SpecialFormulaConditionalFormattingViewInfo();
            viewInfo.SetReference(range);
            viewInfo.Condition = condition;
            viewInfo.Format = this.Format;
            return viewInfo;
        }
        /// <summary>
        /// The rank is copied unchecked, as with the standard deviation in CreateAverageCF.
        /// </summary>
        protected override object CreateRankCF(CellRangeBase range, ConditionalFormattingRankCondition condition, int rank) {
            RankFormulaConditionalFormattingViewInfo viewInfo = new RankFormulaConditionalFormattingViewInfo();
            viewInfo.SetReference(range);
            viewInfo.Condition = condition;
            viewInfo.Rank = rank;
            viewInfo.Format = this.Format;
            return viewInfo;
        }
        /// <summary>
        /// Unlike the criterion-based overrides, this reads the range and points from the view
        /// model itself and sets no Format.
        /// </summary>
        protected override object CreateColorScaleCF(ConditionalFormattingRuleViewModelBase viewModel) {
            ColorScaleConditionalFormattingViewInfo viewInfo = new ColorScaleConditionalFormattingViewInfo();
            viewInfo.SetReference(viewModel.Range);
            viewInfo.LowPoint = new ConditionalFormattingViewInfoValue(viewModel.LowPointValue, viewModel.LowPointValueType);
            viewInfo.LowPointColor = viewModel.LowPointColor;
            // The middle point is filled only when MiddlePointColor is neither transparent nor
            // empty. A two-color scale therefore leaves MiddlePoint and MiddlePointColor unset.
            if (!DXColor.IsTransparentOrEmpty(viewModel.MiddlePointColor)) {
                viewInfo.MiddlePoint = new ConditionalFormattingViewInfoValue(viewModel.MiddlePointValue, viewModel.MiddlePointValueType);
                viewInfo.MiddlePointColor = viewModel.MiddlePointColor;
            }
            viewInfo.HighPoint = new ConditionalFormattingViewInfoValue(viewModel.HighPointValue, viewModel.HighPointValueType);
            viewInfo.HighPointColor = viewModel.HighPointColor;
            return viewInfo; ;
        }
        protected override object CreateDataBarCF(ConditionalFormattingRuleViewModelBase viewModel) {
            DataBarConditionalFormattingViewInfo viewInfo = new DataBarConditionalFormattingViewInfo();
            viewInfo.SetReference(viewModel.Range);
            viewInfo.LowBound = new ConditionalFormattingViewInfoValue(viewModel.LowBoundValue, viewModel.LowBoundValueType);
            viewInfo.HighBound = new ConditionalFormattingViewInfoValue(viewModel.HighBoundValue, viewModel.HighBoundValueType);
            // When IsNegativeFillColorSameAsPositive is set, negative bars reuse FillColor and
            // NegativeValueFillColor is ignored.
            viewInfo.NegativeValueFillColor = viewModel.IsNegativeFillColorSameAsPositive ? viewModel.FillColor : viewModel.NegativeValueFillColor;
            viewInfo.FillColor = viewModel.FillColor;
            // Border colors are copied only when HaveBorder is set; otherwise both border colors
            // keep the view info's defaults.
            if (viewModel.HaveBorder) {
                viewInfo.BorderColor = viewModel.BorderColor;
                viewInfo.NegativeValueBorderColor = viewModel.IsNegativeBorderColorSameAsPositive ? viewModel.BorderColor : viewModel.NegativeValueBorderColor;
            }
            viewInfo.ShowBarOnly = viewModel.ShowBarOnly;
            viewInfo.GradientFill = viewModel.GradientFill;
            viewInfo.DataBarDirection = viewModel.DataBarDirection;
            viewInfo.AxisPosition = viewModel.AxisPosition;
            viewInfo.AxisColor = viewModel.AxisColor;
            return viewInfo;
        }
        protected override object CreateIconSetCF(ConditionalFormattingRuleViewModelBase viewModel) {
            IconSetConditionalFormattingViewInfo viewInfo = new IconSetConditionalFormattingViewInfo();
            viewInfo.SetReference(viewModel.Range);
            viewInfo.ShowIconOnly = viewModel.ShowIconOnly;
            viewInfo.IsCustom = viewModel.IsCustom;
            // A custom icon set takes LastNotNoneIconSetRule in place of IconSetRule.
            viewInfo.IconSet = viewInfo.IsCustom ? viewModel.LastNotNoneIconSetRule : viewModel.IconSetRule;
            viewInfo.ReverseIconOrder = viewModel.ReverseIconOrder;
            int iconCount = viewModel.IconCount;
            // Each threshold carries its value, whether the comparison is greater-or-equal, and
            // its value type.
            viewInfo.FirstValue = new ConditionalFormattingViewInfoValue(viewModel.ValueFirst, viewModel.ValueFirstIsGreaterOrEqual, viewModel.ValueTypeFirst);
            viewInfo.FirstCustomIcon = CustomIconViewInfo.Create(viewModel.CustomIconFirst);
            viewInfo.SecondValue = new ConditionalFormattingViewInfoValue(viewModel.ValueSecond, viewModel.ValueSecondIsGreaterOrEqual, viewModel.ValueTypeSecond);
            viewInfo.SecondCustomIcon = CustomIconViewInfo.Create(viewModel.CustomIconSecond);
            viewInfo.ThirdValue = new ConditionalFormattingViewInfoValue(viewModel.ValueThird, viewModel.ValueThirdIsGreaterOrEqual, viewModel.ValueTypeThird);
            viewInfo.ThirdCustomIcon = CustomIconViewInfo.Create(viewModel.CustomIconThird);
            // The first three thresholds and icons are always set. The fourth is added only when
            // IconCount > 3 and the fifth only when IconCount > 4. For example, IconCount 4 sets
            // the first through the fourth and leaves the fifth unset.
            if (iconCount > 3) {
                viewInfo.FourthValue = new ConditionalFormattingViewInfoValue(viewModel.ValueFourth, viewModel.ValueFourthIsGreaterOrEqual, viewModel.ValueTypeFourth);
                viewInfo.FourthCustomIcon = CustomIconViewInfo.Create(viewModel.CustomIconFourth);
                if (iconCount > 4) {
                    viewInfo.FifthValue = new ConditionalFormattingViewInfoValue(viewModel.ValueFifth, viewModel.ValueFifthIsGreaterOrEqual, viewModel.ValueTypeFifth);
                    viewInfo.FifthCustomIcon = CustomIconViewInfo.Create(viewModel.CustomIconFifth);
                }
            }
            return viewInfo;
        }
    }
}
