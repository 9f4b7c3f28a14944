/*
 * Shared evaluation for functions that read a date or time from text. GetNumericValue dereferences
 * the argument and accepts only text that parses as a date-time. EvaluateCore then range-checks
 * the serial and lets the subclass shape it through GetValueCore. In transition formula
 * evaluation, empty, numeric and boolean inputs are also accepted and the raw number is returned.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class FunctionDateTimeValueBase : FunctionDateBase {
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = GetNumericValue(arguments[0], context);
			if (value.IsError)
				return value;
			// In transition evaluation the range check is skipped, and the next step returns the
			// number without calling GetValueCore.
			if (!context.TransitionFormulaEvaluation && WorkbookDataContext.IsErrorDateTimeSerial(value.NumericValue, context.DateSystem))
				return VariantValue.ErrorInvalidValueInFunction;
			if (context.TransitionFormulaEvaluation)
				return value.NumericValue;
			return GetValueCore(value);
		}
		protected abstract double GetValueCore(VariantValue value);
		protected override VariantValue GetNumericValue(VariantValue value, WorkbookDataContext context) {
			value = context.DereferenceValue(value, true);
			if (value.IsError)
				return value;
			if (value.IsText) {
				FormattedVariantValue formattedValue = context.TryConvertStringToDateTimeValue(value.GetTextValue(context.StringTable), false);
				VariantValue val = formattedValue.Value;
				// Text that fails to parse yields an empty value, so it falls through to the error
				// below.
				if (!val.IsEmpty)
					return val;
			}
			if (context.TransitionFormulaEvaluation) {
				if (value.IsEmpty || value.IsNumeric || value.IsBoolean) {
					value = value.ToNumeric(context);
					return value;
				}
			}
			return VariantValue.ErrorInvalidValueInFunction;
		}
	}
}
