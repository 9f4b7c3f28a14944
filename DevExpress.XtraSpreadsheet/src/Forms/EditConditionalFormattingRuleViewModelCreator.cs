/*
 * Fills the view model of the edit conditional formatting rule form from a view info that
 * describes an existing rule. Create resolves the rule's range on the given sheet and then calls
 * the view info's Visit, which dispatches back to the matching Visit overload here. Each overload
 * sets the rule type and the fields of its own editor page. The constructor makes one view model,
 * so every call to Create writes into and returns that same instance.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class EditConditionalFormattingRuleViewModelCreator : IConditionalFormattingViewInfoVisitor {
		readonly EditConditionalFormattingRuleViewModel viewModel;
		readonly IConditionalFormattingViewInfo viewInfo;
		/// <summary>
		/// Guard throws when either argument is null.
		/// </summary>
		public EditConditionalFormattingRuleViewModelCreator(ISpreadsheetControl control, IConditionalFormattingViewInfo viewInfo) {
			Guard.ArgumentNotNull(control, "control");
			Guard.ArgumentNotNull(viewInfo, "viewInfo");
			this.viewModel = new EditConditionalFormattingRuleViewModel(control);
			this.viewInfo = viewInfo;
		}
		/// <summary>
		/// The range is set before dispatch, and none of the Visit overloads change it.
		/// </summary>
		public EditConditionalFormattingRuleViewModel Create(Worksheet sheet) {
			this.viewModel.Range = this.viewInfo.GetRange(sheet);
			this.viewInfo.Visit(this);
			return this.viewModel;
		}
		#region IConditionalFormattingViewInfoVisitor Members
		/// <summary>
		/// The first three thresholds are always copied. The fourth is copied only when its value
		/// is valid, and the fifth only when both the fourth and fifth are valid; otherwise those
		/// view model fields keep their earlier values.
		/// </summary>
		public void Visit(IconSetConditionalFormattingViewInfo viewInfo) {
			this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatAllCellsBasedTheirValues;
			this.viewModel.FormatCellsBasedOnValuesType = ConditionalFormattingCellsBasedOnValuesType.IconSets;
			this.viewModel.IconSetRule = viewInfo.IconSet;
			this.viewModel.ShowIconOnly = viewInfo.ShowIconOnly;
			this.viewModel.ReverseIconOrder = viewInfo.ReverseIconOrder;
			this.viewModel.IsCustom = viewInfo.IsCustom;
			ConditionalFormattingViewInfoValue value = viewInfo.FirstValue;
			this.viewModel.CustomIconFirst = CreateCustomIcon(viewInfo.FirstCustomIcon);
			this.viewModel.ValueTypeFirst = value.ValueType;
			this.viewModel.ValueFirst = value.Value;
			this.viewModel.ValueFirstIsGreaterOrEqual = value.IsGreaterOrEqual;
			// The flag is also shown as an operator string: true gives ">=", false gives ">".
			this.viewModel.StringValueFirstIsGreaterOrEqual = this.viewModel.ValueFirstIsGreaterOrEqual ? ">=" : ">";
			value = viewInfo.SecondValue;
			this.viewModel.CustomIconSecond = CreateCustomIcon(viewInfo.SecondCustomIcon);
			this.viewModel.ValueTypeSecond = value.ValueType;
			this.viewModel.ValueSecond = value.Value;
			this.viewModel.ValueSecondIsGreaterOrEqual = value.IsGreaterOrEqual;
			this.viewModel.StringValueSecondIsGreaterOrEqual = this.viewModel.ValueSecondIsGreaterOrEqual ? ">=" : ">";
			value = viewInfo.ThirdValue;
			this.viewModel.CustomIconThird = CreateCustomIcon(viewInfo.ThirdCustomIcon);
			this.viewModel.ValueTypeThird = value.ValueType;
			this.viewModel.ValueThird = value.Value;
			this.viewModel.ValueThirdIsGreaterOrEqual = value.IsGreaterOrEqual;
			this.viewModel.StringValueThirdIsGreaterOrEqual = this.viewModel.ValueThirdIsGreaterOrEqual ? ">=" : ">";
			value = viewInfo.FourthValue;
			// An Invalid fourth value has type Unknown, which stops the copy of the fourth and
			// fifth thresholds here.
			if(value.IsValid) {
				this.viewModel.CustomIconFourth = CreateCustomIcon(viewInfo.FourthCustomIcon);
				this.viewModel.ValueTypeFourth = value.ValueType;
				this.viewModel.ValueFourth = value.Value;
				this.viewModel.ValueFourthIsGreaterOrEqual = value.IsGreaterOrEqual;
				this.viewModel.StringValueFourthIsGreaterOrEqual = this.viewModel.ValueFourthIsGreaterOrEqual ? ">=" : ">";
				value = viewInfo.FifthValue;
				if(value.IsValid) {
					this.viewModel.CustomIconFifth = CreateCustomIcon(viewInfo.FifthCustomIcon);
					this.viewModel.ValueTypeFifth = value.ValueType;
					this.viewModel.ValueFifth = value.Value;
					this.viewModel.ValueFifthIsGreaterOrEqual = value.IsGreaterOrEqual;
					this.viewModel.StringValueFifthIsGreaterOrEqual = this.viewModel.ValueFifthIsGreaterOrEqual ? ">=" : ">";
				}
			}
		}
		/// <summary>
		/// Converts even an Invalid icon, which yields a model icon with IconSetType.None and index
		/// -1.
		/// </summary>
		private ConditionalFormattingCustomIcon CreateCustomIcon(CustomIconViewInfo viewInfo) {
			return new ConditionalFormattingCustomIcon(viewInfo.IconSet, viewInfo.IconIndex);
		}
		/// <summary>
		/// Maps a data bar rule. Automatic and extreme bounds get localized display text, and color
		/// and border fields are filled only from non-empty colors.
		/// </summary>
		public void Visit(DataBarConditionalFormattingViewInfo viewInfo) {
			this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatAllCellsBasedTheirValues;
			this.viewModel.FormatCellsBasedOnValuesType = ConditionalFormattingCellsBasedOnValuesType.DataBar;
			this.viewModel.ShowBarOnly = viewInfo.ShowBarOnly;
			this.viewModel.LowBoundValueType = viewInfo.LowBound.ValueType;
			this.viewModel.HighBoundValueType = viewInfo.HighBound.ValueType;
			// A Min bound shows the localized lowest-value text and AutoMin shows the localized
			// automatic text in parentheses; any other type shows the stored value text.
			if(this.viewModel.LowBoundValueType == ConditionalFormattingValueObjectType.Min)
				this.viewModel.LowBoundValue = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_ConditionalFormattingValueObjectTypeLowestValueItem);
			else if(this.viewModel.LowBoundValueType == ConditionalFormattingValueObjectType.AutoMin)
				this.viewModel.LowBoundValue = String.Format("({0})", XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_ConditionalFormattingValueObjectTypeAutomatic));
			else
				this.viewModel.LowBoundValue = viewInfo.LowBound.Value;
			if(this.viewModel.HighBoundValueType == ConditionalFormattingValueObjectType.Max)
				this.viewModel.HighBoundValue = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_ConditionalFormattingValueObjectTypeHighestValueItem);
			else if(this.viewModel.HighBoundValueType == ConditionalFormattingValueObjectType.AutoMax)
				this.viewModel.HighBoundValue = String.Format("({0})", XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_ConditionalFormattingValueObjectTypeAutomatic));
			else
				this.viewModel.HighBoundValue = viewInfo.HighBound.Value;
			this.viewModel.GradientFill = viewInfo.GradientFill;
			this.viewModel.FillColor = viewInfo.FillColor;
			// An empty negative fill color is skipped, so the comparison on the next line uses
			// whatever the view model already holds.
			if (!DXColor.IsEmpty(viewInfo.NegativeValueFillColor))
				this.viewModel.NegativeValueFillColor = viewInfo.NegativeValueFillColor;
			this.viewModel.IsNegativeFillColorSameAsPositive = this.viewModel.FillColor == this.viewModel.NegativeValueFillColor;
			// HaveBorder becomes true when either border color is non-empty, and nothing here sets
			// it back to false.
			if (!DXColor.IsEmpty(viewInfo.BorderColor)) {
				this.viewModel.BorderColor = viewInfo.BorderColor;
				this.viewModel.HaveBorder = true;
			}
			if (!DXColor.IsEmpty(viewInfo.NegativeValueBorderColor)) {
				this.viewModel.NegativeValueBorderColor = viewInfo.NegativeValueBorderColor;
				this.viewModel.HaveBorder = true;
			}
			// The same-as-positive border flag is only computed when a border exists; otherwise it
			// keeps its earlier value.
			if(this.viewModel.HaveBorder)
				this.viewModel.IsNegativeBorderColorSameAsPositive = this.viewModel.BorderColor == this.viewModel.NegativeValueBorderColor;
			this.viewModel.DataBarDirection = viewInfo.DataBarDirection;
			this.viewModel.AxisPosition = viewInfo.AxisPosition;
			this.viewModel.AxisColor = viewInfo.AxisColor	;
		}
		/// <summary>
		/// Maps a color scale rule. Only a three-color scale fills the middle point fields; a
		/// two-color scale clears the middle-point flag and leaves those fields as they are.
		/// </summary>
		public void Visit(ColorScaleConditionalFormattingViewInfo viewInfo) {
			this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatAllCellsBasedTheirValues;
			if (viewInfo.Is3ColorScale) {
				this.viewModel.FormatCellsBasedOnValuesType = ConditionalFormattingCellsBasedOnValuesType.ColorScale3;
				this.viewModel.ConditionalFormattingHasMiddlePointColorScale = true;
				this.viewModel.MiddlePointValueType = viewInfo.MiddlePoint.ValueType;
				this.viewModel.MiddlePointValue = viewInfo.MiddlePoint.Value;
				this.viewModel.MiddlePointColor = viewInfo.MiddlePointColor;
			}
			else {
				this.viewModel.FormatCellsBasedOnValuesType = ConditionalFormattingCellsBasedOnValuesType.ColorScale2;
				this.viewModel.ConditionalFormattingHasMiddlePointColorScale = false;
			}
			this.viewModel.LowPointValueType = viewInfo.LowPoint.ValueType;
			this.viewModel.HighPointValueType = viewInfo.HighPoint.ValueType;
			// Unlike the data bar mapping, there is no AutoMin or AutoMax case here; only Min and
			// Max get localized text.
			if(this.viewModel.LowPointValueType == ConditionalFormattingValueObjectType.Min)
				this.viewModel.LowPointValue = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_ConditionalFormattingValueObjectTypeLowestValueItem); 
			else this.viewModel.LowPointValue = viewInfo.LowPoint.Value;
			if(this.viewModel.HighPointValueType == ConditionalFormattingValueObjectType.Max)
				this.viewModel.HighPointValue = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_ConditionalFormattingValueObjectTypeHighestValueItem);
			else this.viewModel.HighPointValue = viewInfo.HighPoint.Value;
			this.viewModel.LowPointColor = viewInfo.LowPointColor;
			this.viewModel.HighPointColor = viewInfo.HighPointColor;
		}
		/// <summary>
		/// Maps a top or bottom rule. For example, BottomByPercent gives percent true and top
		/// false, so index 1 of the direction list is chosen.
		/// </summary>
		public void Visit(RankFormulaConditionalFormattingViewInfo viewInfo) {
			ConditionalFormattingRankCondition condition = viewInfo.Condition;
			bool percent = condition == ConditionalFormattingRankCondition.TopByPercent || condition == ConditionalFormattingRankCondition.BottomByPercent;
			bool top = condition == ConditionalFormattingRankCondition.Top || condition == ConditionalFormattingRankCondition.TopByPercent;
			this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyTopOrBottomRankedValues;
			this.viewModel.Rank = viewInfo.Rank.ToString();
			this.viewModel.PercentOfSelectedRange = percent;
			// Relies on the direction list holding the top entry at index 0 and the bottom entry
			// at index 1.
			this.viewModel.ConditionalFormattingRankDirectionMode = this.viewModel.ConditionalFormattingRankDirectionList[top ? 0 : 1];
			this.viewModel.Format = viewInfo.Format;
		}
		/// <summary>
		/// Blank, non-blank, error and no-error conditions map to a cells-that-contain rule with
		/// the matching contain type. Unique and duplicate map to their own rule type and leave the
		/// contain type unchanged. Any other condition leaves the rule type as it was, but the
		/// condition itself is always stored.
		/// </summary>
		public void Visit(SpecialFormulaConditionalFormattingViewInfo viewInfo) {
			ConditionalFormattingSpecialCondition condition = viewInfo.Condition;
			switch (condition) {
				case ConditionalFormattingSpecialCondition.ContainBlanks:
					this.viewModel.FormatCellsThatContainType = ConditionalFormattingCellsThatContainsType.Blanks;
					this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyCellsThatContain;
					break;
				case ConditionalFormattingSpecialCondition.ContainNonBlanks:
					this.viewModel.FormatCellsThatContainType = ConditionalFormattingCellsThatContainsType.NoBlanks;
					this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyCellsThatContain;
					break;
				case ConditionalFormattingSpecialCondition.ContainError:
					this.viewModel.FormatCellsThatContainType = ConditionalFormattingCellsThatContainsType.Errors;
					this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyCellsThatContain;
					break;
				case ConditionalFormattingSpecialCondition.NotContainError:
					this.viewModel.FormatCellsThatContainType = ConditionalFormattingCellsThatContainsType.NoErrors;
					this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyCellsThatContain;
					break;
				case ConditionalFormattingSpecialCondition.ContainUniqueValue:
				case ConditionalFormattingSpecialCondition.ContainDuplicateValue:
					this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyUniqueOrDuplicateValues;
					break;
			}
			this.viewModel.ConditionalFormattingSpecialConditionType = condition;
			this.viewModel.Format = viewInfo.Format;
		}
		/// <summary>
		/// The condition and the standard deviation count are wrapped together into one average
		/// condition info.
		/// </summary>
		public void Visit(AverageFormulaConditionalFormattingViewInfo viewInfo) {
			this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyValuesThatAreAboveOrBelowAverage;
			this.viewModel.ConditionalFormattingAverageConditionInfo = new ConditionalFormattingAverageConditionInfo(viewInfo.Condition, viewInfo.StdDev);
			this.viewModel.Format = viewInfo.Format;
		}
		/// <summary>
		/// Date conditions appear as a cells-that-contain rule of the dates-occurring kind.
		/// </summary>
		public void Visit(TimePeriodFormulaConditionalFormattingViewInfo viewInfo) {
			this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyCellsThatContain;
			this.viewModel.FormatCellsThatContainType = ConditionalFormattingCellsThatContainsType.DatesOccurring;
			this.viewModel.ConditionalFormattingTimePeriodType = viewInfo.TimePeriod;
			this.viewModel.Format = viewInfo.Format;
		}
		/// <summary>
		/// Text conditions appear as a cells-that-contain rule of the specific-text kind, and the
		/// text is copied as it stands.
		/// </summary>
		public void Visit(TextFormulaConditionalFormattingViewInfo viewInfo) {
			this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyCellsThatContain;
			this.viewModel.FormatCellsThatContainType = ConditionalFormattingCellsThatContainsType.SpecificText;
			this.viewModel.ConditionalFormattingTextConditionType = viewInfo.Condition;
			this.viewModel.TextValue = viewInfo.Value;
			this.viewModel.Format = viewInfo.Format;
		}
		/// <summary>
		/// An expression view info with IsExpression set becomes a formula rule whose formula is
		/// its Value. Otherwise it becomes a cell value comparison whose operator comes from the
		/// condition and whose operand is Value. In both cases the format is copied.
		/// </summary>
		public void Visit(ExpressionFormulaConditionalFormattingViewInfo viewInfo) {
			if(viewInfo.IsExpression) {
				this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.UseFormulaToDetermineWhichCellsToFormat;
				this.viewModel.Formula = viewInfo.Value;
			}
			else {
				this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyCellsThatContain;
				this.viewModel.FormatCellsThatContainType = ConditionalFormattingCellsThatContainsType.CellValue;
				// A condition not listed in this switch leaves the previous operator in the view
				// model.
				switch (viewInfo.Condition) {
					case ConditionalFormattingExpressionCondition.EqualTo:
						this.viewModel.ConditionalFormattingCellValueOperatorType = ConditionalFormattingCellValueOperatorType.EqualTo;
						break;
					case ConditionalFormattingExpressionCondition.InequalTo:
						this.viewModel.ConditionalFormattingCellValueOperatorType = ConditionalFormattingCellValueOperatorType.NotEqualTo;
						break;
					case ConditionalFormattingExpressionCondition.GreaterThan:
						this.viewModel.ConditionalFormattingCellValueOperatorType = ConditionalFormattingCellValueOperatorType.GreaterThan;
						break;
					case ConditionalFormattingExpressionCondition.LessThan:
						this.viewModel.ConditionalFormattingCellValueOperatorType = ConditionalFormattingCellValueOperatorType.LessThan;
						break;
					case ConditionalFormattingExpressionCondition.GreaterThanOrEqual:
						this.viewModel.ConditionalFormattingCellValueOperatorType = ConditionalFormattingCellValueOperatorType.GreaterThanOrEqualTo;
						break;
					case ConditionalFormattingExpressionCondition.LessThanOrEqual:
						this.viewModel.ConditionalFormattingCellValueOperatorType = ConditionalFormattingCellValueOperatorType.LessThanOrEqualTo;
						break;
				}
				this.viewModel.ValueCompareOperators = viewInfo.Value;
			}
			this.viewModel.Format = viewInfo.Format;
		}
		/// <summary>
		/// Maps a between or not-between cell value rule; any condition other than Between becomes
		/// NotBetween, and both bounds are copied as text.
		/// </summary>
		public void Visit(RangeFormulaConditionalFormattingViewInfo viewInfo) {
			this.viewModel.ConditionalFormattingRuleType = ConditionalFormattingRuleType.FormatOnlyCellsThatContain;
			this.viewModel.FormatCellsThatContainType = ConditionalFormattingCellsThatContainsType.CellValue;
			this.viewModel.ConditionalFormattingCellValueOperatorType = viewInfo.Condition == ConditionalFormattingRangeCondition.Between ? 
				ConditionalFormattingCellValueOperatorType.Between : ConditionalFormattingCellValueOperatorType.NotBetween;
			this.viewModel.FirstValueRangeOperators = viewInfo.Value1;
			this.viewModel.SecondValueRangeOperators = viewInfo.Value2;
			this.viewModel.Format = viewInfo.Format;
		}
		#endregion
	}
}
