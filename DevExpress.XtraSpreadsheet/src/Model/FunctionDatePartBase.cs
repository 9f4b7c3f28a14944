/*
 * Shared evaluation for functions that extract one part of a date-time serial. An error argument
 * is returned unchanged. Otherwise the value is converted to a number and checked against the
 * workbook's date system. Only a serial that passes reaches the subclass's GetResult, which can
 * use GetResultCore to turn it into a DateTime.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionDatePartBase (abstract class)
	public abstract class FunctionDatePartBase : FunctionDateBase {
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0];
			if (value.IsError)
				return value;
			value = value.ToNumeric(context);
			if (value.IsError)
				return value;
			// Out-of-range serials stop here with ErrorNumber, so GetResultCore never has to
			// convert them.
			if (WorkbookDataContext.IsErrorDateTimeSerial(value.NumericValue, context.DateSystem))
				return VariantValue.ErrorNumber;
			return GetResult(context, value);
		}
		protected DateTime GetResultCore(WorkbookDataContext context, VariantValue value) {
			return context.FromDateTimeSerial(value.NumericValue);
		}
		protected abstract VariantValue GetResult(WorkbookDataContext context, VariantValue value);
	}
	#endregion
}
