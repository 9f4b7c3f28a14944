/*
 * Implements the spreadsheet commands that add a "highlight cells" conditional formatting rule
 * (greater than, less than, equal to) to the selected ranges. The generic base scans the numeric
 * values in the selection and proposes a default threshold: the midpoint between the smallest
 * floored value and the largest ceiled value. The middle class puts that threshold into a view
 * model, shows the expression rule form, validates the input with the cell value rule validator,
 * and builds the formatting through FormulaConditionalFormattingFactory. The three concrete
 * commands supply only their identifiers, localized texts, image name and condition.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.History;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region ApplyConditionalFormattingHighlightCellsRuleCommandBase
	/// <summary>
	/// Adds to the formula conditional formatting command a helper that derives a default numeric
	/// value from the current selection; TViewModel must derive from
	/// ConditionalFormattingViewModelBase.
	/// </summary>
	public abstract class ApplyConditionalFormattingHighlightCellsRuleCommandBase<TViewModel> : ApplyFormulaConditionalFormattingCommand<TViewModel> where TViewModel : ConditionalFormattingViewModelBase {
		protected ApplyConditionalFormattingHighlightCellsRuleCommandBase(ISpreadsheetControl control) : base(control) { }
		#region Calculating average
		/// <summary>
		/// Whole-number bounds found in the selection, since CalculateMinMaxValue floors or ceils
		/// every value before comparing.
		/// </summary>
		protected struct MinMaxValue {
			public double Min { get; set; }
			public double Max { get; set; }
		}
		/// <summary>
		/// Walks every selected range and returns Min as the smallest floored numeric value and Max
		/// as the largest ceiled one; for 2.3 and 7.8 that gives Min 2 and Max 8. With no numeric
		/// values, Min stays Double.MaxValue and Max stays Double.MinValue.
		/// </summary>
		protected MinMaxValue CalculateMinMaxValue() {
			IList<CellRange> ranges = this.ActiveSheet.Selection.SelectedRanges;
			// The locals are named against their role: max starts at Double.MaxValue and shrinks
			// to the smallest floor, while min starts at Double.MinValue (the most negative
			// double) and grows to the largest ceiling.
			double max = Double.MaxValue;
			double min = Double.MinValue;
			for (int i = 0; i < ranges.Count; i++) {
				// Only cells that already hold values are enumerated, range by range; text, errors
				// and other non-numeric values are skipped.
				foreach (VariantValue value in new Utils.Enumerable<VariantValue>(delegate { return ranges[i].GetExistingValuesEnumerator(); })) {
					if (value.IsNumeric) {
						max = Math.Min(max, Math.Floor(value.NumericValue));
						min = Math.Max(min, Math.Ceiling(value.NumericValue));
					}
				}
			}
			// Crossing the locals back here makes Min the lower bound and Max the upper bound.
			return new MinMaxValue() { Min = max, Max = min };
		}
		/// <summary>
		/// Formats the midpoint with the document's data culture, so a value such as 4.5 is written
		/// with that culture's decimal separator.
		/// </summary>
		protected string GetAverageValueText() {
			return GetAverageValue().ToString(this.DocumentModel.DataContext.Culture);
		}
		protected double GetAverageValue() {
			MinMaxValue value = CalculateMinMaxValue();
			// Both sentinels untouched means the selection held no numeric value, and 0 is
			// returned instead.
			if (value.Max != Double.MinValue && value.Min != Double.MaxValue) {
				// Both bounds are whole numbers, so the midpoint is whole or ends in .5 and
				// rounding to two places keeps it; Min 2 and Max 7 give 4.5.
				return Math.Round((value.Min + value.Max) / 2, 2);
			} 
			return 0;
		}
		#endregion
	}
	#endregion
	#region ApplyConditionalFormattingHighlightCellsRuleCommand
	/// <summary>
	/// Fixes the view model to ConditionalFormattingHighlightCellsRuleViewModel; subclasses choose
	/// only the condition and texts.
	/// </summary>
	public abstract class ApplyConditionalFormattingHighlightCellsRuleCommand : ApplyConditionalFormattingHighlightCellsRuleCommandBase<ConditionalFormattingHighlightCellsRuleViewModel> {
		/// <summary>
		/// Each concrete command returns its condition, which feeds both the view model and the
		/// expression condition that is built.
		/// </summary>
		protected abstract ConditionalFormattingHighlightCellsCondition Condition { get; }
		protected ApplyConditionalFormattingHighlightCellsRuleCommand(ISpreadsheetControl control) : base(control) { }
		protected override string LabelWithText { get { return string.Empty; } }
		/// <summary>
		/// Highlight rules are edited in the expression rule form.
		/// </summary>
		protected override void ShowForm(ConditionalFormattingHighlightCellsRuleViewModel viewModel) {
			base.Control.ShowConditionalFormattingExpressionRuleForm(viewModel);
		}
		protected override ConditionalFormattingHighlightCellsRuleViewModel CreateViewModelCore() {
			ConditionalFormattingHighlightCellsRuleViewModel viewModel = new ConditionalFormattingHighlightCellsRuleViewModel(base.Control, Condition);
			// Pre-fills the input with the selection midpoint so the form opens with a value drawn
			// from the data.
			viewModel.Value = GetAverageValueText();
			return viewModel;
		}
		protected override FormulaConditionalFormatting CreateConditionalFormatting(ConditionalFormattingHighlightCellsRuleViewModel viewModel) {
			// Maps the highlight condition to the expression condition whose integer value is
			// twice as large, e.g. 1 becomes 2; the two enums' numbering must keep this relation
			// for the mapping to hold.
			ConditionalFormattingExpressionCondition condition = (ConditionalFormattingExpressionCondition)((int)Condition * 2);
			// Range and Value are read from the view model as left by the form, so the user's
			// edits replace the pre-filled midpoint.
			return FormulaConditionalFormattingFactory.GetExpression(ActiveSheet, viewModel.Range, condition, viewModel.Value);
		}
		/// <summary>
		/// Delegates to the cell value rule validator, which reports problems through ErrorHandler;
		/// its result decides whether the rule is applied.
		/// </summary>
		protected override bool ValidateCore(ConditionalFormattingHighlightCellsRuleViewModel viewModel) {
			ConditionalFormattingCellValueRuleValidator conditionalFormattingCellValueRuleValidator = new ConditionalFormattingCellValueRuleValidator(viewModel, ActiveSheet, ErrorHandler);
			return conditionalFormattingCellValueRuleValidator.Validate();
		}
	}
	#endregion
	#region ConditionalFormattingGreaterThanRuleCommand
	/// <summary>
	/// Concrete command that differs from its siblings only in identifiers, localized captions,
	/// image name and the GreaterThan condition.
	/// </summary>
	[SubstituteImageName("GreaterThan")]
	public class ConditionalFormattingGreaterThanRuleCommand : ApplyConditionalFormattingHighlightCellsRuleCommand {
		public ConditionalFormattingGreaterThanRuleCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingGreaterThanRuleCommand; } }
		public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingGreaterThanRuleCommand; } }
		public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingGreaterThanRuleCommandDescription; } }
		public override string ImageName { get { return "ConditionalFormattingGreaterThan"; } }
		protected override string FormText { get { return GetLocalized(Localization.XtraSpreadsheetStringId.Caption_ConditionalFormattingGreaterThanRule_FormText); } }
		protected override string LabelHeaderText { get { return GetLocalized(Localization.XtraSpreadsheetStringId.Caption_ConditionalFormattingGreaterThanRule_LabelHeaderText); } }
		protected override ConditionalFormattingHighlightCellsCondition Condition { get { return ConditionalFormattingHighlightCellsCondition.GreaterThan; } }
	}
	#endregion
	#region ConditionalFormattingLessThanRuleCommand
	/// <summary>
	/// Same as the greater-than command but with LessThan texts, image and condition.
	/// </summary>
	[SubstituteImageName("LessThan")]
	public class ConditionalFormattingLessThanRuleCommand : ApplyConditionalFormattingHighlightCellsRuleCommand {
		public ConditionalFormattingLessThanRuleCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingLessThanRuleCommand; } }
		public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingLessThanRuleCommand; } }
		public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingLessThanRuleCommandDescription; } }
		public override string ImageName { get { return "ConditionalFormattingLessThan"; } }
		protected override string FormText { get { return GetLocalized(Localization.XtraSpreadsheetStringId.Caption_ConditionalFormattingLessThanRule_FormText); } }
		protected override string LabelHeaderText { get { return GetLocalized(Localization.XtraSpreadsheetStringId.Caption_ConditionalFormattingLessThanRule_LabelHeaderText); } }
		protected override ConditionalFormattingHighlightCellsCondition Condition { get { return ConditionalFormattingHighlightCellsCondition.LessThan; } }
	}
	#endregion
	#region ConditionalFormattingEqualToRuleCommand
	/// <summary>
	/// Same pattern again, for the EqualTo condition.
	/// </summary>
	[SubstituteImageName("EqualTo")]
	public class ConditionalFormattingEqualToRuleCommand : ApplyConditionalFormattingHighlightCellsRuleCommand {
		public ConditionalFormattingEqualToRuleCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingEqualToRuleCommand; } }
		public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingEqualToRuleCommand; } }
		public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingEqualToRuleCommandDescription; } }
		public override string ImageName { get { return "ConditionalFormattingEqualTo"; } }
		protected override string FormText { get { return GetLocalized(Localization.XtraSpreadsheetStringId.Caption_ConditionalFormattingEqualToRule_FormText); } }
		protected override string LabelHeaderText { get { return GetLocalized(Localization.XtraSpreadsheetStringId.Caption_ConditionalFormattingEqualToRule_LabelHeaderText); } }
		protected override ConditionalFormattingHighlightCellsCondition Condition { get { return ConditionalFormattingHighlightCellsCondition.EqualTo; } }
	}
	#endregion
}
