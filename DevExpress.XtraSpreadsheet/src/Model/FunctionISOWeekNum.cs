/*
 * Computes ISOWEEKNUM. The argument becomes a serial number and then a DateTime, which is adjusted
 * at the edges of the range and then given an ISO week number: weeks start on Monday, and week 1
 * holds January 4.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionISOWeekNum

	[FunctionUid("E9F4D6BE-ACF2-4B6A-89AF-31520B3C6F81")]
	public class FunctionISOWeekNum : FunctionSerialNumberBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "ISOWEEKNUM"; } }
		public override int Code { get { return 16451; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue element = ToSerialNumber(arguments[0], context);
			if (element.IsError)
				return element;
			DateTime date = element.ToDateTime(context);
			// Dates on or before 1900-02-28 are moved back one day before the weekday is worked
			// out.
			if (date <= new DateTime(1900, 2, 28))
				date = date.AddDays(-1);
			// The Gregorian calendar repeats every 400 years, including weekdays, so moving the
			// date by 400 years keeps its week number. For 9999 this also keeps isoYear + 1 below
			// DateTime's year limit of 10000.
			if (date.Year == 1900)
				date = date.AddYears(400);
			if (date.Year == 9999)
				date = date.AddYears(-400);
			return (VariantValue)(double)GetISOWeek(date);

		}
		/// <summary>
		/// isoYear starts one year back unless the date falls on December 29 to 31, the only days
		/// that can belong to the next ISO year. The date is then measured from the first Monday of
		/// the later year if it has reached it, otherwise from that of the earlier year. For
		/// example, 2021-01-01 falls before 2021-01-04, so it is measured from 2019-12-30: 368
		/// days, 368 / 7 = 52, plus 1 gives week 53.
		/// </summary>
		int GetISOWeek(DateTime date) {
			DateTime firstMondayOfISOYear;
			int isoYear = date.Year;
			if (date < new DateTime(isoYear, 12, 29))
				isoYear--;
			firstMondayOfISOYear = GetFirstMondayOfISOYear(isoYear + 1);
			if (date < firstMondayOfISOYear)
				firstMondayOfISOYear = GetFirstMondayOfISOYear(isoYear);
			return (int)((date - firstMondayOfISOYear).Days / 7) + 1;
		}
		/// <summary>
		/// Takes January 4 and steps back to its Monday. Sunday (DayOfWeek 0) is mapped to 7, so
		/// Monday gives an offset of 0. For example, Saturday 2020-01-04 has offset 6 and yields
		/// 2019-12-30.
		/// </summary>
		DateTime GetFirstMondayOfISOYear(int ISOYear) {
			DateTime result = new DateTime(ISOYear, 1, 4);
			int dayOffset = ((int)result.DayOfWeek);
			if (dayOffset == 0)
				dayOffset = 7;
			return result.AddDays(1 - dayOffset);
		}
		protected override VariantValue ToSerialNumberCore(VariantValue value, WorkbookDataContext context) {
			return value.ToNumeric(context);
		}

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
	}
	#endregion
}
