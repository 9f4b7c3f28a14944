// Stand-in for the spreadsheet engine's date-function bases that DevExpress.XtraSpreadsheet's functions derive from (DevExpress.XtraSpreadsheet
// core, not shipped and can't be had): serial-number arguments (DAYS, ISOWEEKNUM), the weekend and holiday
// handling of NETWORKDAYS.INTL, and WORKDAY.INTL that WORKDAY derives from. Written from DevExpress.XtraSpreadsheet's callers and
// the spreadsheet rules for these functions.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	// A function of dates given as serial numbers (or text that reads as a date).
	public abstract partial class FunctionSerialNumberBase : WorksheetFunctionBase {
		// The whole serial number of a date; one outside the date system is #NUM!.
		protected VariantValue ToSerialNumber(VariantValue value, WorkbookDataContext context) {
			if (value.IsError)
				return value;
			VariantValue result = ToSerialNumberCore(value, context);
			if (result.IsError)
				return result;
			if (WorkbookDataContext.IsErrorDateTimeSerial(result.NumericValue, context.DateSystem))
				return VariantValue.ErrorNumber;
			return Math.Floor(result.NumericValue);
		}
		protected virtual VariantValue ToSerialNumberCore(VariantValue value, WorkbookDataContext context) {
			return context.ToNumericWithoutCrossing(value);
		}
	}

	// NETWORKDAYS.INTL and WORKDAY.INTL: the weekend (argument 3) as a number (1 Saturday and Sunday ... 7 Friday
	// and Saturday, 11 Sunday only ... 17 Saturday only) or as seven 0/1 characters from Monday (1 = weekend).
	public abstract partial class FunctionDateIntlBase : FunctionSerialNumberBase {
		// Fills weekdays (Monday first) with 1 for each weekend day; a week without workdays is #VALUE!
		// unless allowNoWorkdays.
		protected VariantValue GetWeekdays(IList<VariantValue> arguments, WorkbookDataContext context, int[] weekdays, bool allowNoWorkdays) {
			VariantValue weekend = arguments.Count > 2 ? context.DereferenceWithoutCrossing(arguments[2]) : VariantValue.Missing;
			if (weekend.IsError)
				return weekend;
			if (weekend.IsMissing || weekend.IsEmpty)
				weekend = 1;
			if (weekend.IsText) {
				string mask = weekend.GetTextValue(context.StringTable);
				if (mask.Length != 7)
					return VariantValue.ErrorInvalidValueInFunction;
				for (int i = 0; i < 7; i++) {
					if (mask[i] != '0' && mask[i] != '1')
						return VariantValue.ErrorInvalidValueInFunction;
					weekdays[i] = mask[i] - '0';
				}
				if (!allowNoWorkdays && mask == "1111111")
					return VariantValue.ErrorInvalidValueInFunction;
				return VariantValue.Empty;
			}
			VariantValue number = weekend.ToNumeric(context);
			if (number.IsError)
				return number;
			int code = (int)number.NumericValue;
			Array.Clear(weekdays, 0, 7);
			if (code >= 1 && code <= 7) {
				// 1: Saturday and Sunday (indexes 5 and 6), each next code one day earlier.
				weekdays[(code + 4) % 7] = 1;
				weekdays[(code + 5) % 7] = 1;
			}
			else if (code >= 11 && code <= 17)
				weekdays[(code - 11 + 6) % 7] = 1;
			else
				return VariantValue.ErrorNumber;
			return VariantValue.Empty;
		}
		protected bool IsWorkdayCore(int[] weekdays, int serialNumber, WorkbookDataContext context) {
			int dayIndex = ((int)context.FromDateTimeSerialForDayOfWeek(serialNumber).DayOfWeek + 6) % 7;
			return weekdays[dayIndex] == 0;
		}
	}

	// WORKDAY.INTL(start_date, days, [weekend], [holidays]): the date that many workdays before or after the start.
	public partial class FunctionWorkdayIntl : FunctionDateIntlBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "WORKDAY.INTL"; } }
		public override int Code { get { return 16398; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue start = ToSerialNumber(arguments[0], context);
			if (start.IsError)
				return start;
			VariantValue days = context.ToNumericWithoutCrossing(arguments[1]);
			if (days.IsError)
				return days;
			int[] weekdays = new int[7];
			VariantValue error = GetWeekdays(arguments, context, weekdays, false);
			if (error.IsError)
				return error;
			HashSet<int> holidays = new HashSet<int>();
			if (arguments.Count > 3 && !arguments[3].IsMissing)
				foreach (VariantValue value in GetValues(arguments[3])) {
					if (value.IsEmpty)
						continue;
					VariantValue holiday = ToSerialNumber(value, context);
					if (holiday.IsError)
						return holiday;
					holidays.Add((int)holiday.NumericValue);
				}
			int serialNumber = (int)start.NumericValue;
			int remaining = (int)Math.Truncate(days.NumericValue);
			int step = Math.Sign(remaining);
			for (remaining = Math.Abs(remaining); remaining > 0; ) {
				serialNumber += step;
				if (WorkbookDataContext.IsErrorDateTimeSerial(serialNumber, context.DateSystem))
					return VariantValue.ErrorNumber;
				if (IsWorkdayCore(weekdays, serialNumber, context) && !holidays.Contains(serialNumber))
					remaining--;
			}
			return serialNumber;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequired));
			return result;
		}
	}
}
