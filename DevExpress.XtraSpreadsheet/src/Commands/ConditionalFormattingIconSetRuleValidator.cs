/*
 * Validates icon set thresholds: the second and third values always, plus the fourth and fifth
 * when their controls are shown, so the list holds two to four entries. Every entry is validated,
 * and adjacent numeric thresholds must not decrease. The base error methods are replaced with
 * icon-set errors that take no caption arguments.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class ConditionalFormattingIconSetRuleValidator : ConditionalFormattingValueInfoValidatorBase {
		public ConditionalFormattingIconSetRuleValidator(ConditionalFormattingRuleViewModelBase viewModel, Worksheet activeSheet, IErrorHandler errorHandler)
			: base(viewModel, activeSheet, errorHandler) {
		}
		protected override bool ShouldValidateFirst {
			// Returning true at both ends means every entry is validated, including the first and
			// last.
			get { return true; }
		}
		protected override bool ShouldValidateLast {
			get { return true; }
		}
		protected override void PopulateValueInfos(List<ConditionalFormattingValueInfo> list) {
			list.Add(new ConditionalFormattingValueInfo(ViewModel.ValueSecond, ViewModel.ValueTypeSecond));
			list.Add(new ConditionalFormattingValueInfo(ViewModel.ValueThird, ViewModel.ValueTypeThird));
			if (ViewModel.IsFourthControlsVisible)
				list.Add(new ConditionalFormattingValueInfo(ViewModel.ValueFourth, ViewModel.ValueTypeFourth));
			if (ViewModel.IsFifthControlsVisible)
				list.Add(new ConditionalFormattingValueInfo(ViewModel.ValueFifth, ViewModel.ValueTypeFifth));
		}
		/// <summary>
		/// Only pairs where both entries are numeric are compared, so a formula or non-numeric
		/// threshold is never reported as overlapping. Equal values pass: 33 then 33 is fine, but
		/// 67 then 33 gives an overlap error.
		/// </summary>
		protected override IModelErrorInfo CompareValuesCore(ConditionalFormattingValueInfo info1, ConditionalFormattingValueInfo info2) {
			if (!(info1.IsNumeric && info2.IsNumeric))
				return null;
			if (info1.Value.NumericValue > info2.Value.NumericValue)
				return new ModelErrorInfo(ModelErrorType.CondFmtIconSetValuesOverlap);
			return null;
		}
		protected override IModelErrorInfo GetInvalidExpressionError(ConditionalFormattingValueObjectType type, string valueCaption) {
			ModelErrorType error;
			// Formula and Num types get their own errors. Every other type, such as Percent, falls
			// through to the generic empty-value error.
			if (type == ConditionalFormattingValueObjectType.Formula)
				error = ModelErrorType.CondFmtInvalidExpression;
			else if (type == ConditionalFormattingValueObjectType.Num)
				error = ModelErrorType.CondFmtInvalidIconSetNumber;
			else
				error = ModelErrorType.CondFmtEmptyValue;
			return new ModelErrorInfo(error);
		}
		protected override IModelErrorInfo GetInvalidPercentageError(ConditionalFormattingValueObjectType type, string valueCaption) {
			// Percent and Percentile get the same error here, whereas the base gives each its own
			// message with the caption.
			return new ModelErrorInfo(ModelErrorType.CondFmtInvalidPercentageValues);
		}
	}
}
