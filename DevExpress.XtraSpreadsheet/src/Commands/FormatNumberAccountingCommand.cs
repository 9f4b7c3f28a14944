/*
 * Defines ribbon commands for number-format galleries and for conditional-formatting rules. The
 * gallery base previews a format by rendering the active cell with it and using that text,
 * trimmed, as the command description. The accounting command gets its format from a generator set
 * up with the document culture's currency and two decimal places, and it derives its format string
 * from that format. The two rule bases create a view model, show a form for it, check the entered
 * rank where that applies, and build a formula-based conditional formatting for the chosen range.
 */
using System;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Commands {
    #region ChangeSelectedCellsNumberFormatGalleryCommand
    public abstract class ChangeSelectedCellsNumberFormatGalleryCommand : ChangeSelectedCellsNumberFormatCommand {
        protected ChangeSelectedCellsNumberFormatGalleryCommand(ISpreadsheetControl control)
            : base(control) {
        }
        protected internal abstract NumberFormat NumberFormat { get; }
        public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
        public override string Description { get { return CalculateDescription(); } }
        /// <summary>
        /// Returns an empty string when no sheet is active. Otherwise it formats the active cell
        /// with the abstract NumberFormat, drops line breaks and caps the length.
        /// </summary>
        protected internal string CalculateDescription() {
            if (ActiveSheet == null)
                return string.Empty;
            CellPosition position = ActiveSheet.Selection.ActiveCell;
            ICell cell = ActiveSheet.GetCellForFormatting(position);
            string result = cell.GetFormatResultCore(NumberFormat, NumberFormatParameters.Empty).Text;
            result = result.Replace(Environment.NewLine, string.Empty);
            // Text longer than 50 characters is cut to 49 characters and gets an ellipsis
            // appended, so a 60-character preview becomes 52 characters.
            if (result.Length > 50) {
                result = result.Substring(0, 49);
                result += "...";
            }
            return result;
        }
        /// <summary>
        /// Parses FormatString in the document's data context, so the result follows the subclass's
        /// string rather than the NumberFormat property directly.
        /// </summary>
        protected internal NumberFormat CreateNumberFormat() {
            return DocumentModel.DataContext.ParseNumberFormat(FormatString);
        }
   }
    #endregion
    #region FormatNumberAccountingCommand
    public class FormatNumberAccountingCommand : ChangeSelectedCellsNumberFormatGalleryCommand {
        public FormatNumberAccountingCommand(ISpreadsheetControl control)
            : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingRegular; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccounting; } }
        protected internal override NumberFormat NumberFormat {
            get {
                // A new generator is built and updated on every access, so each read picks up the
                // document culture as it is at that moment.
                AccountingCategoryNumberFormatGenerator generator = new AccountingCategoryNumberFormatGenerator(GeneratorParameters);
                generator.Update();
                return generator.ActiveFormat;
            }
        }
        /// <summary>
        /// Computed by evaluating NumberFormat, so each read of FormatString also runs the
        /// generator.
        /// </summary>
        protected internal override string FormatString { get { return NumberFormat.GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
        public override string ImageName { get { return "FormatNumberAccounting"; } }
        CategoryNumberFormatGeneratorParameters GeneratorParameters { get {
                // The currency is taken from the document culture and the number of decimal places
                // is fixed at 2.
                CategoryNumberFormatGeneratorParameters result = new CategoryNumberFormatGeneratorParameters(null, DocumentModel.DataContext);
                result.Currency = new NumberFormatCurrencyCulture(DocumentModel.Culture);
                result.DecimalPlaces = 2;
                return result;
            }
        }
    }
    #endregion
    #region ApplyConditionalFormattingTopBottomRuleCommand
    public abstract class ApplyConditionalFormattingTopBottomRuleCommand : ApplyFormulaConditionalFormattingCommand<ConditionalFormattingTopBottomRuleViewModel> {
        protected ApplyConditionalFormattingTopBottomRuleCommand(ISpreadsheetControl control)
            : base(control) {
        }
        /// <summary>
        /// Decides both which rank rule is built and which rank range ValidateCore accepts.
        /// </summary>
        protected abstract ConditionalFormattingRankCondition Condition { get; }
        protected override void ShowForm(ConditionalFormattingTopBottomRuleViewModel viewModel) {
            Control.ShowConditionalFormattingTop10RuleForm(viewModel);
        }
        protected override ConditionalFormattingTopBottomRuleViewModel CreateViewModelCore() {
            ConditionalFormattingTopBottomRuleViewModel result = new ConditionalFormattingTopBottomRuleViewModel(Control, Condition);
            // The rank shown when the form opens defaults to 10.
            result.Rank = 10;
            return result;
        }
        protected override FormulaConditionalFormatting CreateConditionalFormatting(ConditionalFormattingTopBottomRuleViewModel viewModel) {
            return FormulaConditionalFormattingFactory.GetRank(ActiveSheet, viewModel.Range, Condition, viewModel.Rank);
        }
        protected override bool ValidateCore(ConditionalFormattingTopBottomRuleViewModel viewModel) {
            // Percent-based conditions accept ranks from 1 to 100, and the other conditions accept
            // ranks from 1 to 1000. For example, a rank of 150 fails for TopByPercent with the
            // 1-to-100 error but passes for a count-based condition. On failure the error goes to
            // the error handler and false is returned.
            bool condition = Condition == ConditionalFormattingRankCondition.TopByPercent || Condition == ConditionalFormattingRankCondition.BottomByPercent;
            int max = condition ? 100 : 1000;
            int value = viewModel.Rank;
            if (value < 1 || value > max) {
                ModelErrorType error = condition ? ModelErrorType.ExpectedUnsignedIntegerFrom1To100 : ModelErrorType.ExpectedUnsignedIntegerFrom1To1000;
                ErrorHandler.HandleError(new ModelErrorInfo(error));
                return false;
            }
            return true;
        }
    }
    #endregion
    #region ApplyConditionalFormattingAverageRuleCommand
    public abstract class ApplyConditionalFormattingAverageRuleCommand : ApplyFormulaConditionalFormattingCommand<ConditionalFormattingAverageRuleViewModel> {
        protected ApplyConditionalFormattingAverageRuleCommand(ISpreadsheetControl control)
            : base(control) {
        }
        protected abstract bool AboveAverage { get; }
        protected override void ShowForm(ConditionalFormattingAverageRuleViewModel viewModel) {
            Control.ShowConditionalFormattingAverageRuleForm(viewModel);
        }
        protected override ConditionalFormattingAverageRuleViewModel CreateViewModelCore() {
            return new ConditionalFormattingAverageRuleViewModel(Control, AboveAverage);
        }
        protected override FormulaConditionalFormatting CreateConditionalFormatting(ConditionalFormattingAverageRuleViewModel viewModel) {
            // The condition comes from the subclass's AboveAverage property, the same value given
            // to the view model when it was created.
            ConditionalFormattingAverageCondition condition = AboveAverage ? ConditionalFormattingAverageCondition.AboveAverage : ConditionalFormattingAverageCondition.BelowAverage;
            return FormulaConditionalFormattingFactory.GetAverage(ActiveSheet, viewModel.Range, condition, 0);
        }
    }
    #endregion
}
