/*
 * Validates the list of threshold values that a colour scale, data bar or icon set rule collects
 * from its view model. The constructor fills the list through PopulateValueInfos, so the subclass
 * chooses the entries and their order. ValidateCore first checks each entry's own value, and
 * subclasses can skip the first and last entries. It then, optionally, checks that each entry is
 * not greater than the next, and returns the first error found. Parsing a non-formula entry stores
 * its number back on the entry, and the later comparison reads it.
 */
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	public abstract class ConditionalFormattingValueInfoValidatorBase : ConditionalFormattingRuleValidatorBase {
		readonly ConditionalFormattingRuleViewModelBase viewModel;
		readonly List<ConditionalFormattingValueInfo> valueInfos;
		protected abstract bool ShouldValidateFirst { get; }
		protected abstract bool ShouldValidateLast { get; }
		protected abstract void PopulateValueInfos(List<ConditionalFormattingValueInfo> list);
		protected ConditionalFormattingValueInfoValidatorBase(ConditionalFormattingRuleViewModelBase viewModel, Worksheet activeSheet, IErrorHandler errorHandler)
			: base(activeSheet, errorHandler) {
			Guard.ArgumentNotNull(viewModel, "viewModel");
			this.viewModel = viewModel;
			valueInfos = new List<ConditionalFormattingValueInfo>();
			// The subclass override runs during construction; it can use ViewModel because the
			// field is assigned just above.
			PopulateValueInfos(valueInfos);
		}
		protected ConditionalFormattingRuleViewModelBase ViewModel { get { return viewModel; } }
		protected List<ConditionalFormattingValueInfo> ValueInfos { get { return valueInfos; } }
		/// <summary>
		/// First and Last index the list directly, so each subclass must add at least one entry.
		/// </summary>
		protected ConditionalFormattingValueInfo First { get { return valueInfos[0]; } }
		protected ConditionalFormattingValueInfo Last { get { return valueInfos[valueInfos.Count - 1]; } }
		protected virtual bool ShouldCompareValues { get { return true; } }
		/// <summary>
		/// With exactly two entries and both skipped there is nothing left to check, so validation
		/// is bypassed; any other count goes ahead.
		/// </summary>
		bool ShouldValidate {
			get {
				return valueInfos.Count != 2 || ShouldValidateFirst || ShouldValidateLast;
			}
		}
		protected override bool ValidateRelativeRefs { get { return true; } }
		protected override IModelErrorInfo ValidateCore() {
			if (!ShouldValidate)
				return null;
			IModelErrorInfo info = ValidateValues();
			if (info != null)
				return info;
			if (ShouldCompareValues) {
				info = CompareValues();
				if (info != null)
					return info;
			}
			return null;
		}
		IModelErrorInfo ValidateValues() {
			IModelErrorInfo info;
			WorkbookDataContext context = Context;
			if (ShouldValidateFirst) {
				info = ValidateValue(First, context);
				if (info != null)
					return info;
			}
			// Middle entries are always validated, whatever their type.
			for (int i = 1; i < valueInfos.Count - 1; i++) {
				info = ValidateValue(valueInfos[i], context);
				if (info != null)
					return info;
			}
			if (ShouldValidateLast) {
				info = ValidateValue(Last, context);
				if (info != null)
					return info;
			}
			return null;
		}
		IModelErrorInfo ValidateValue(ConditionalFormattingValueInfo info, WorkbookDataContext context) {
			// An empty string is rejected before the type is looked at; a Formula-typed entry gets
			// its own empty-formula message.
			if (string.IsNullOrEmpty(info.StringValue))
				return GetEmptyValueError(info.Type);
			if (info.IsFormula)
				return ValidateAsFormula(info, context);
			VariantValue value = ToNumeric(info.StringValue, context);
			// Stored so CompareValuesCore can read the parsed number later. Formula entries skip
			// this assignment and are left out of the default comparison.
			info.Value = value;
			return ValidateAsNumeric(value, info.Type, info.ValueCaption);
		}
		IModelErrorInfo GetEmptyValueError(ConditionalFormattingValueObjectType type) {
			ModelErrorType error = (type == ConditionalFormattingValueObjectType.Formula) ? ModelErrorType.CondFmtEmptyValueFormula : ModelErrorType.CondFmtEmptyValue;
			return new ModelErrorInfo(error);
		}
		IModelErrorInfo ValidateAsFormula(ConditionalFormattingValueInfo info, WorkbookDataContext context) {
			// A formula is never accepted for a Percentile entry.
			if (info.Type == ConditionalFormattingValueObjectType.Percentile)
				return new ModelErrorInfo(ModelErrorType.CondFmtCannotAdd);
			ParsedExpression expression = CreateParsedExpression(info.StringValue, context);
			if (expression == null)
				return GetInvalidExpressionError(info.Type, info.ValueCaption);
			// The parsed expression is evaluated in the workbook context, and both the expression
			// and its result go to the inherited ValidateParsedExpression check.
			VariantValue result = expression.Evaluate(context);
			return ValidateParsedExpression(expression, result, context);
		}
		protected virtual IModelErrorInfo GetInvalidExpressionError(ConditionalFormattingValueObjectType type, string valueCaption) {
			if (type == ConditionalFormattingValueObjectType.Formula)
				return new ModelErrorInfo(ModelErrorType.CondFmtInvalidExpression);
			if (type == ConditionalFormattingValueObjectType.Num)
				return new ModelErrorInfoWithArgs(ModelErrorType.CondFmtInvalidNumberValue, valueCaption);
			return new ModelErrorInfoWithArgs(ModelErrorType.CondFmtInvalidPercentageValue, valueCaption);
		}
		IModelErrorInfo ValidateAsNumeric(VariantValue value, ConditionalFormattingValueObjectType type, string valueCaption) {
			// For example, Percent 150 is outside 0–100 and gives a percentage error, while Num
			// 150 passes. A non-numeric value is rejected here only for Percentile.
			if (value.IsNumeric) {
				double number = value.NumericValue;
				if (type == ConditionalFormattingValueObjectType.Percent || type == ConditionalFormattingValueObjectType.Percentile)
					if (number < 0.0 || number > 100.0)
						return GetInvalidPercentageError(type, valueCaption);
			} else {
				if (type == ConditionalFormattingValueObjectType.Percentile)
					return new ModelErrorInfo(ModelErrorType.CondFmtCannotAdd);
			}
			return null;
		}
		protected virtual IModelErrorInfo GetInvalidPercentageError(ConditionalFormattingValueObjectType type, string valueCaption) {
			if (type == ConditionalFormattingValueObjectType.Percent)
				return new ModelErrorInfoWithArgs(ModelErrorType.CondFmtInvalidPercentageValue, valueCaption);
			return new ModelErrorInfoWithArgs(ModelErrorType.CondFmtInvalidPercentileValue, valueCaption);
		}
		IModelErrorInfo CompareValues() {
			// Only neighbours are compared, so for low, mid and high it checks low ≤ mid, then mid
			// ≤ high, and returns the first failure.
			for (int i = 0; i < ValueInfos.Count - 1; i++) {
				IModelErrorInfo info = CompareValuesCore(ValueInfos[i], ValueInfos[i + 1]);
				if (info != null)
					return info;
			}
			return null;
		}
		protected virtual IModelErrorInfo CompareValuesCore(ConditionalFormattingValueInfo info1, ConditionalFormattingValueInfo info2) {
			// Only same-typed, non-formula pairs are compared; for example, a Percent 20 followed
			// by a Num 10 is not compared at all.
			if (info1.Type != ConditionalFormattingValueObjectType.Formula && info1.Type == info2.Type && !info1.IsFormula && !info2.IsFormula) {
				// A parsed value that is not numeric counts as 0.
				double value1 = info1.Value.IsNumeric ? info1.Value.NumericValue : 0.0;
				double value2 = info2.Value.IsNumeric ? info2.Value.NumericValue : 0.0;
				if (value1 > value2) {
					string valueCaption1 = info1.ValueCaption;
					string valueCaption2 = info2.ValueCaption;
					// The message names the second caption first, with its first letter
					// capitalised, then the first caption: captions "low" and "high" become "High"
					// and "low".
					string[] args = new string[] { char.ToUpper(valueCaption2[0]) + valueCaption2.Substring(1), valueCaption1 };
					return new ModelErrorInfoWithArgs(ModelErrorType.CondFmtValueGreaterThanOtherValue, args);
				}
			}
			return null;
		}
	}
}
