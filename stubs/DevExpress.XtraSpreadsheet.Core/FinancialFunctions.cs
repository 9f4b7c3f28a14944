// Stand-in for the spreadsheet engine's financial helpers and bases that DevExpress.XtraSpreadsheet's functions call or derive from
// (DevExpress.XtraSpreadsheet core, not shipped and can't be had): depreciation, the day-count bases DevExpress.XtraSpreadsheet's own bases
// are built beside (30/360 US and European, actual/actual), the year-fraction securities (DISC, INTRATE, ...),
// treasury bills, coupon dates and DOLLARDE. Written from DevExpress.XtraSpreadsheet's callers and the spreadsheet rules for these
// functions.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	// Whether an annuity's payments fall at the end (0) or the start (1) of each period.
	public enum AnnuityType {
		Payment_In_Arrears = 0,
		Payment_In_Advance = 1,
	}

	public static class DepreciationCalculator {
		// Straight-line depreciation for one period.
		public static double CalculateSLN(double cost, double salvage, double life) {
			return (cost - salvage) / life;
		}
		// Sum-of-years'-digits depreciation for the given period.
		public static double CalculateSYD(double cost, double salvage, double life, double period) {
			return (cost - salvage) * (life - period + 1) * 2 / (life * (life + 1));
		}
		// Declining-balance depreciation at factor / life per period, never below the salvage value.
		public static double CalculateDDB(double cost, double salvage, double life, double period, double factor) {
			double rate = Math.Min(factor / life, 1);
			double before = rate == 1 ? (period <= 1 ? cost : 0) : cost * Math.Pow(1 - rate, period - 1);
			double after = rate == 1 ? 0 : cost * Math.Pow(1 - rate, period);
			if (after < salvage)
				return Math.Max(before - salvage, 0);
			return before - after;
		}
	}

	public static class DateTimeConstants {
		// The 29 February 1900 the 1900 date system counts, which did not exist.
		public const int SerialNumberOf29February1900 = 60;
	}

	// 30/360 day count: every month has 30 days; GetDaysCore1900/1904 fix the day numbers by the method.
	public abstract partial class DayCountBasis360Base : DayCountBasisBase {
		protected internal override double GetAverageDaysInYear(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
			return 360.0;
		}
		protected internal override int GetDays(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
			if (context.DateSystem == DateSystem.Date1904)
				return GetDaysCore1904(startSerialNumber, endSerialNumber, context);
			return GetDaysCore1900(startSerialNumber, endSerialNumber, context);
		}
		protected abstract int GetDaysCore1900(int startSerialNumber, int endSerialNumber, WorkbookDataContext context);
		protected abstract int GetDaysCore1904(int startSerialNumber, int endSerialNumber, WorkbookDataContext context);
		protected DateTime ConvertToDate(int serialNumber, WorkbookDataContext context) {
			return context.FromDateTimeSerial(serialNumber);
		}
		// The 1900 system's 29 February 1900 is read as the 28th; callers set its day to 29.
		protected DateTime ConvertToDate1900(int serialNumber, WorkbookDataContext context) {
			if (serialNumber == DateTimeConstants.SerialNumberOf29February1900)
				return new DateTime(1900, 2, 28);
			return WorkbookDataContext.FromDateTimeSerial(serialNumber, DateSystem.Date1900);
		}
		protected int GetDaysResult(DateTime startDate, DateTime endDate, int startDay, int endDay) {
			return (endDate.Year - startDate.Year) * 360 + (endDate.Month - startDate.Month) * 30 + endDay - startDay;
		}
		protected int DaysInMonth(int year, int month) {
			return DateTime.DaysInMonth(year, month);
		}
		protected bool IsLastDayOfMonth(int year, int month, int day) {
			return day == DateTime.DaysInMonth(year, month);
		}
		// Where a date falls against a century year that the 1904 system's serials skip as a leap year. The
		// calendar here has no skipped leap years, so no date falls inside such an interval.
		protected bool StartIsLeapIntervalStartYear { get; private set; }
		protected bool StartInsideLeapYearIntervalExcludingBoundYears { get; private set; }
		protected bool StartInsideLeapInterval { get; private set; }
		protected bool EndIsLeapIntervalStartYear { get; private set; }
		protected bool EndInsideLeapYearIntervalExcludingBoundYears { get; private set; }
		protected bool EndInsideLeapInterval { get; private set; }
		protected void ProcessSkippedLeapYearInterval(DateTime startDate, DateTime endDate) {
			StartIsLeapIntervalStartYear = StartInsideLeapYearIntervalExcludingBoundYears = StartInsideLeapInterval = false;
			EndIsLeapIntervalStartYear = EndInsideLeapYearIntervalExcludingBoundYears = EndInsideLeapInterval = false;
		}
		protected int CorrectDayCount(DateTime startDate, DateTime endDate, int dayCount) {
			return dayCount;
		}
	}

	// 30/360 US (NASD): the last day of February and the 31st count as the 30th (the end's 31st only when the
	// start is the 30th or later).
	public partial class DaysCountBasisUS360 : DayCountBasisBase {
		protected internal override double GetAverageDaysInYear(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
			return 360.0;
		}
		protected internal override int GetDays(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
			DateTime start = context.FromDateTimeSerial(startSerialNumber);
			DateTime end = context.FromDateTimeSerial(endSerialNumber);
			int startDay = start.Day, endDay = end.Day;
			bool startIsFebruaryEnd = start.Month == 2 && startDay == DateTime.DaysInMonth(start.Year, 2);
			if (startIsFebruaryEnd && end.Month == 2 && endDay == DateTime.DaysInMonth(end.Year, 2))
				endDay = 30;
			if (startIsFebruaryEnd || startDay == 31)
				startDay = 30;
			if (endDay == 31 && startDay >= 30)
				endDay = 30;
			return (end.Year - start.Year) * 360 + (end.Month - start.Month) * 30 + endDay - startDay;
		}
	}

	// Actual/actual: within a year, 366 days when the span includes a 29 February, else 365; over several
	// years, the average length of the years it touches.
	public partial class DaysCountBasisActual : DayCountBasisBase {
		protected internal override double GetAverageDaysInYear(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
			DateTime start = context.FromDateTimeSerial(startSerialNumber);
			DateTime end = context.FromDateTimeSerial(endSerialNumber);
			if (end <= start.AddYears(1)) {
				for (int year = start.Year; year <= end.Year; year++)
					if (DateTime.IsLeapYear(year)) {
						DateTime leapDay = new DateTime(year, 2, 29);
						if (leapDay >= start && leapDay <= end)
							return 366.0;
					}
				return start.Year != end.Year || !DateTime.IsLeapYear(start.Year) ? 365.0 : 366.0;
			}
			double days = 0;
			for (int year = start.Year; year <= end.Year; year++)
				days += DateTime.IsLeapYear(year) ? 366 : 365;
			return days / (end.Year - start.Year + 1);
		}
	}

	// The discount securities (ACCRINTM, DISC, INTRATE, PRICEDISC, RECEIVED, YIELDDISC): two dates, two
	// amounts and a day-count basis (0 to 4) give the year fraction between the dates, from which
	// GetFinalResult computes the value.
	public abstract partial class FunctionsUsingYearFracBase : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue settlement = DateToSerialNumber(arguments[0], context);
			if (settlement.IsError)
				return settlement;
			VariantValue maturity = DateToSerialNumber(arguments[1], context);
			if (maturity.IsError)
				return maturity;
			double[] amounts = new double[2];
			for (int i = 0; i < 2; i++) {
				VariantValue amount = context.ToNumericWithoutCrossing(arguments[i + 2]);
				if (amount.IsError)
					return amount;
				amounts[i] = amount.NumericValue;
			}
			int basis = 0;
			if (arguments.Count > 4) {
				VariantValue value = GetBasis(arguments[4], context);
				if (value.IsError)
					return value;
				basis = (int)value.NumericValue;
			}
			return GetResult((int)settlement.NumericValue, (int)maturity.NumericValue, amounts[0], amounts[1], basis, context);
		}
		// A date as a whole serial number; a negative one is #NUM!.
		protected VariantValue DateToSerialNumber(VariantValue value, WorkbookDataContext context) {
			VariantValue result = context.ToNumericWithoutCrossing(value);
			if (result.IsError)
				return result;
			if (result.NumericValue < 0)
				return VariantValue.ErrorNumber;
			return Math.Floor(result.NumericValue);
		}
		// The day-count basis: 0 (30/360 US), 1 (actual/actual), 2 (actual/360), 3 (actual/365), 4 (30/360 European).
		protected VariantValue GetBasis(VariantValue value, WorkbookDataContext context) {
			if (value.IsMissing || value.IsEmpty)
				return 0;
			VariantValue result = context.ToNumericWithoutCrossing(value);
			if (result.IsError)
				return result;
			double basis = Math.Truncate(result.NumericValue);
			if (basis < 0 || basis > 4)
				return VariantValue.ErrorNumber;
			return basis;
		}
		protected VariantValue GetResult(int settlement, int maturity, double first, double second, int basisId, WorkbookDataContext context) {
			DayCountBasisBase basis = DayCountBasisFactory.GetBasis(basisId);
			if (basis == null)
				return VariantValue.ErrorNumber;
			double yearFrac = settlement < maturity ? basis.GetYearFrac(settlement, maturity, context) : 0;
			if (first <= 0 || !CheckValid(settlement, maturity, basis.GetMaxDateTimeSerialNumber(context.DateSystem), second, yearFrac) || CheckYearFrac(second, yearFrac))
				return VariantValue.ErrorNumber;
			return GetFinalResult(first, second, yearFrac);
		}
		protected virtual bool CheckValid(int settlementSerialNumber, int maturitySerialNumber, int maxSerialNumber, double value, double yearFrac) {
			return CheckValidCore(settlementSerialNumber, maturitySerialNumber, maxSerialNumber, value, yearFrac);
		}
		// Settlement before maturity, both within the date system, a positive amount and year fraction.
		protected bool CheckValidCore(int settlementSerialNumber, int maturitySerialNumber, int maxSerialNumber, double value, double yearFrac) {
			return settlementSerialNumber >= 0 && maturitySerialNumber <= maxSerialNumber && settlementSerialNumber < maturitySerialNumber && value > 0 && yearFrac > 0;
		}
		// True when the year fraction makes the function's result meaningless.
		protected virtual bool CheckYearFrac(double value, double yearFrac) {
			return false;
		}
		protected abstract VariantValue GetFinalResult(double first, double second, double yearFrac);
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			for (int i = 0; i < 4; i++)
				result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}

	// The treasury bills (TBILLEQ, TBILLPRICE, TBILLYIELD): settlement, maturity no more than a year later,
	// and a positive rate or price; GetResult gets the days between and that value.
	public abstract partial class FunctionTBillBase : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = new double[3];
			VariantValue error = ToNumbers(arguments, context, values);
			if (error.IsError)
				return error;
			double settlement = Math.Floor(values[0]), maturity = Math.Floor(values[1]);
			if (WorkbookDataContext.IsErrorDateTimeSerial(settlement, context.DateSystem) || WorkbookDataContext.IsErrorDateTimeSerial(maturity, context.DateSystem))
				return VariantValue.ErrorNumber;
			double yearLater = WorkbookDataContext.ToDateTimeSerialDouble(context.FromDateTimeSerial(settlement).AddYears(1), context.DateSystem);
			if (settlement >= maturity || maturity > yearLater || values[2] <= 0)
				return VariantValue.ErrorNumber;
			return GetResult(maturity - settlement, values[2]);
		}
		protected abstract VariantValue GetResult(double daysPassed, double value);
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			for (int i = 0; i < 3; i++)
				result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}

	// Coupons paid once, twice or four times a year.
	public enum CouponFrequency {
		Annual = 1,
		SemiAnnual = 2,
		Quarterly = 4,
	}

	// COUPDAYBS, COUPNCD, COUPPCD: settlement before maturity, the frequency (1, 2 or 4) and the basis (0 to 4).
	public abstract partial class FunctionCouponBase : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = new double[4];
			VariantValue error = ToNumbers(arguments, context, values);
			if (error.IsError)
				return error;
			double settlement = Math.Floor(values[0]), maturity = Math.Floor(values[1]);
			int frequency = (int)values[2], basis = (int)values[3];
			if (WorkbookDataContext.IsErrorDateTimeSerial(settlement, context.DateSystem) || WorkbookDataContext.IsErrorDateTimeSerial(maturity, context.DateSystem))
				return VariantValue.ErrorNumber;
			if (settlement >= maturity || (frequency != 1 && frequency != 2 && frequency != 4) || basis < 0 || basis > 4)
				return VariantValue.ErrorNumber;
			return GetResult((int)settlement, (int)maturity, (CouponFrequency)frequency, basis, context);
		}
		protected abstract VariantValue GetResult(int settlement, int maturity, CouponFrequency frequency, int basisId, WorkbookDataContext context);
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			for (int i = 0; i < 3; i++)
				result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}

	// Coupon dates step back from maturity by 12 / frequency months (month ends stay month ends).
	public static class CouponCalculationHelper {
		static DateTime GetPreviousCouponDate(DateTime settlement, DateTime maturity, CouponFrequency frequency) {
			int months = 12 / (int)frequency;
			bool monthEnd = maturity.Day == DateTime.DaysInMonth(maturity.Year, maturity.Month);
			for (int step = 1; ; step++) {
				DateTime date = maturity.AddMonths(-months * step);
				if (monthEnd)
					date = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
				if (date <= settlement)
					return date;
			}
		}
		static DateTime GetNextCouponDate(DateTime settlement, DateTime maturity, CouponFrequency frequency) {
			DateTime previous = GetPreviousCouponDate(settlement, maturity, frequency);
			DateTime next = previous.AddMonths(12 / (int)frequency);
			if (maturity.Day == DateTime.DaysInMonth(maturity.Year, maturity.Month))
				next = new DateTime(next.Year, next.Month, DateTime.DaysInMonth(next.Year, next.Month));
			return next;
		}
		public static VariantValue CalculateCoupPCD(int settlement, int maturity, CouponFrequency frequency, WorkbookDataContext context) {
			return context.FromDateTime(GetPreviousCouponDate(context.FromDateTimeSerial(settlement), context.FromDateTimeSerial(maturity), frequency));
		}
		public static VariantValue CalculateCoupNCD(int settlement, int maturity, CouponFrequency frequency, WorkbookDataContext context) {
			return context.FromDateTime(GetNextCouponDate(context.FromDateTimeSerial(settlement), context.FromDateTimeSerial(maturity), frequency));
		}
		// The days from the previous coupon date to settlement, counted by the basis.
		public static VariantValue CalculateCoupDayBS(int settlement, int maturity, CouponFrequency frequency, int basisId, WorkbookDataContext context) {
			VariantValue previous = CalculateCoupPCD(settlement, maturity, frequency, context);
			return DayCountBasisFactory.GetBasis(basisId).GetDays((int)previous.NumericValue, settlement, context);
		}
	}

	// DOLLARDE(fractional_dollar, fraction): a price written as whole dollars and a fraction's numerator
	// (1.02 in sixteenths is 1 2/16) as a decimal number.
	public partial class FunctionDollarDe : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DOLLARDE"; } }
		public override int Code { get { return 445; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = new double[2];
			VariantValue error = ToNumbers(arguments, context, values);
			if (error.IsError)
				return error;
			double fraction = Math.Truncate(values[1]);
			if (fraction < 0)
				return VariantValue.ErrorNumber;
			if (fraction == 0)
				return VariantValue.ErrorDivisionByZero;
			int shift = (int)Math.Pow(10, Math.Ceiling(Math.Log10(fraction)));
			return GetResult(values[0], (int)fraction, shift);
		}
		protected virtual VariantValue GetResult(double amount, int fraction, int shift) {
			return (long)amount + (amount - (long)amount) * shift / fraction;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
