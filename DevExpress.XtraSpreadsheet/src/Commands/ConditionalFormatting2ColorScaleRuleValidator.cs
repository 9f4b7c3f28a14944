/*
 * Validates the low and high points of a two-colour scale rule, skipping a low point typed Min and
 * a high point typed Max; all checks come from the base validator.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class ConditionalFormatting2ColorScaleRuleValidator : ConditionalFormattingValueInfoValidatorBase {
		public ConditionalFormatting2ColorScaleRuleValidator(ConditionalFormattingRuleViewModelBase viewModel, Worksheet activeSheet, IErrorHandler errorHandler)
			: base(viewModel, activeSheet, errorHandler) {
		}
		protected override bool ShouldValidateFirst {
			get {
				// When the low point is Min and the high point is Max, this two-entry list makes
				// the base's ShouldValidate false, so neither the values nor their order are
				// checked.
				return !(First.Type == ConditionalFormattingValueObjectType.Min);
			}
		}
		protected override bool ShouldValidateLast {
			get {
				return !(Last.Type == ConditionalFormattingValueObjectType.Max);
			}
		}
		/// <summary>
		/// The order matters: the low point becomes First and the high point Last, and the base
		/// checks that First is not greater than Last.
		/// </summary>
		protected override void PopulateValueInfos(List<ConditionalFormattingValueInfo> list) {
			list.Add(new ConditionalFormattingValueInfo(ViewModel.LowPointValue, ViewModel.LowPointValueType, XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_MinimumPoint));
			list.Add(new ConditionalFormattingValueInfo(ViewModel.HighPointValue, ViewModel.HighPointValueType, XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_MaximumPoint));
		}
	}
}
