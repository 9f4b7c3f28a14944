/*
 * Validates the shortest-bar and longest-bar bounds of a data bar rule. A bound's value is checked
 * only when it is not Min/AutoMin or Max/AutoMax, and the two bounds are never compared with each
 * other.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class ConditionalFormattingDataBarRuleValidator : ConditionalFormattingValueInfoValidatorBase {
		public ConditionalFormattingDataBarRuleValidator(ConditionalFormattingRuleViewModelBase viewModel, Worksheet activeSheet, IErrorHandler errorHandler)
			: base(viewModel, activeSheet, errorHandler) {
		}
		protected override bool ShouldValidateFirst {
			get {
				// AutoMin is skipped as well as Min, so either automatic choice for the shortest
				// bar needs no typed value.
				return First.Type != ConditionalFormattingValueObjectType.Min && First.Type != ConditionalFormattingValueObjectType.AutoMin;
			}
		}
		protected override bool ShouldValidateLast {
			get {
				return Last.Type != ConditionalFormattingValueObjectType.Max && Last.Type != ConditionalFormattingValueObjectType.AutoMax;
			}
		}
		/// <summary>
		/// With comparison turned off, a shortest-bar value above the longest-bar value passes this
		/// validator; only each bound's own value is checked.
		/// </summary>
		protected override bool ShouldCompareValues {
			get {
				return false;
			}
		}
		/// <summary>
		/// There are just two entries, so when both bounds have skipped types, ShouldValidate is
		/// false and the rule passes with no checks.
		/// </summary>
		protected override void PopulateValueInfos(List<ConditionalFormattingValueInfo> list) {
			list.Add(new ConditionalFormattingValueInfo(ViewModel.LowBoundValue, ViewModel.LowBoundValueType, XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_ShortestBar));
			list.Add(new ConditionalFormattingValueInfo(ViewModel.HighBoundValue, ViewModel.HighBoundValueType, XtraSpreadsheetStringId.NewEditConditionalFormattingRuleForm_LongestBar));
		}
	}
}
