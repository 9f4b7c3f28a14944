using System.Collections.Generic;
using DevExpress.SyvoRia.Forms;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;

namespace DevExpress.SyvoRia.Commands {
	/// <summary>
	/// Three-point scale that reuses the two-point end rules. The midpoint sits between them in the
	/// list, so it is always validated and compared with both neighbours.
	/// </summary>
	public class ConditionalFormatting3ColorScaleRuleValidator : ConditionalFormatting2ColorScaleRuleValidator {
		public ConditionalFormatting3ColorScaleRuleValidator(ConditionalFormattingRuleViewModelBase viewModel, Worksheet activeSheet, IErrorHandler errorHandler)
			: base(viewModel, activeSheet, errorHandler) {
		}
		protected override void PopulateValueInfos(List<ConditionalFormattingValueInfo> list) {
			list.Add(new ConditionalFormattingValueInfo(ViewModel.LowPointValue, ViewModel.LowPointValueType, SyvoRiaStringId.NewEditConditionalFormattingRuleForm_MinimumPoint));
			list.Add(new ConditionalFormattingValueInfo(ViewModel.MiddlePointValue, ViewModel.MiddlePointValueType, SyvoRiaStringId.NewEditConditionalFormattingRuleForm_MidPoint));
			list.Add(new ConditionalFormattingValueInfo(ViewModel.HighPointValue, ViewModel.HighPointValueType, SyvoRiaStringId.NewEditConditionalFormattingRuleForm_MaximumPoint));
		}
	}
}
