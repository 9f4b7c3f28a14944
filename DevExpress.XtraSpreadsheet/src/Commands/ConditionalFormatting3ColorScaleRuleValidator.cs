/*
 * Extends the two-colour scale check to three points by putting the midpoint between low and high,
 * and reuses the inherited Min/Max skipping for the two end points.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class ConditionalFormatting3ColorScaleRuleValidator : ConditionalFormatting2ColorScaleRuleValidator {
		public ConditionalFormatting3ColorScaleRuleValidator(ConditionalFormattingRuleViewModelBase viewModel, Worksheet activeSheet, IErrorHandler errorHandler)
			: base(viewModel, activeSheet, errorHandler) {
		}
		/// <summary>
		/// With three entries the base always validates. The midpoint falls in its middle loop, so
		/// it is checked whatever its type, and comparisons run low against mid, then mid against
		/// high.
		/// </summary>
		protected override void PopulateValueInfos(List<ConditionalFormattingValueInfo> list) {
			list.Add(new ConditionalFormattingValueInfo(ViewModel.LowPointValue, ViewModel.LowPointValueType, XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_MinimumPoint));
			list.Add(new ConditionalFormattingValueInfo(ViewModel.MiddlePointValue, ViewModel.MiddlePointValueType, XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_MidPoint));
			list.Add(new ConditionalFormattingValueInfo(ViewModel.HighPointValue, ViewModel.HighPointValueType, XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_MaximumPoint));
		}
	}
}
