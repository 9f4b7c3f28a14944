/*
 * Implements worksheet functions for the formula engine: a family of database aggregates and a
 * working-day counter. Each database function declares its name, numeric code, three-argument
 * signature (database, field, criteria) and the aggregate result object it starts from, and
 * inherits the rest of the evaluation from WorksheetDatabaseFunctionBase. NETWORKDAYS.INTL
 * converts both dates to serial numbers and reads a seven-slot weekend mask through its base
 * class. It then counts workdays between the dates in either order and subtracts distinct holidays
 * that fall on counted workdays, keeping the sign of the interval.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionDAverage
	/// <summary>
	/// DAVERAGE: the matching values of the chosen field are combined by FunctionAverageResult.
	/// </summary>
	public class FunctionDAverage : WorksheetDatabaseFunctionBase {
		/// <summary>
		/// Built once per type and shared by every instance, so any change to this collection would
		/// affect every evaluation of the function.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DAVERAGE"; } }
		public override int Code { get { return 42; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Database, field and criteria, in that order; only the database must be a reference,
		/// while field and criteria also accept plain values.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
		/// <summary>
		/// Chooses the aggregate result object; swapping it changes the statistic while the
		/// inherited evaluation stays the same.
		/// </summary>
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionAverageResult(context);
		}
	}
	#endregion
	#region FunctionDCount
	/// <summary>
	/// DCOUNT: counts through FunctionDCountResult and treats an empty field argument specially.
	/// </summary>
	public class FunctionDCount : WorksheetDatabaseFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DCOUNT"; } }
		public override int Code { get { return 40; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			FunctionDCountResult result = new FunctionDCountResult(context);
			// Error values are flagged for processing by the count result; the average, minimum,
			// product, sum and variance variants leave this flag untouched.
			result.ProcessErrorValues = true;
			return result;
		}
		/// <summary>
		/// An empty field argument yields index -1 instead of going through the base lookup; any
		/// other field is resolved by the base.
		/// </summary>
		protected override VariantValue CalculateFieldIndex(CellRange range, VariantValue field, WorkbookDataContext context) {
			if (field.IsEmpty)
				return -1;
			return base.CalculateFieldIndex(range, field, context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionDCountResult
	/// <summary>
	/// Adds no behaviour to FunctionCountResultBase; it only gives DCOUNT a result type of its own.
	/// </summary>
	public class FunctionDCountResult : FunctionCountResultBase {
		public FunctionDCountResult(WorkbookDataContext context)
			: base(context) {
		}
	}
	#endregion
	#region FunctionDCountA
	/// <summary>
	/// DCOUNTA: same empty-field and error-value handling as DCOUNT, but counts through
	/// FunctionCountAResult.
	/// </summary>
	public class FunctionDCountA : WorksheetDatabaseFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DCOUNTA"; } }
		public override int Code { get { return 199; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			FunctionCountAResult result = new FunctionCountAResult(context);
			result.ProcessErrorValues = true;
			return result;
		}
		protected override VariantValue CalculateFieldIndex(CellRange range, VariantValue field, WorkbookDataContext context) {
			if (field.IsEmpty)
				return -1;
			return base.CalculateFieldIndex(range, field, context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionDMin
	/// <summary>
	/// DMIN: matching values are combined by FunctionMinResult.
	/// </summary>
	public class FunctionDMin : WorksheetDatabaseFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DMIN"; } }
		public override int Code { get { return 43; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionMinResult(context);
		}
	}
	#endregion
	#region FunctionDProduct
	/// <summary>
	/// DPRODUCT: matching values are combined by FunctionProductResult.
	/// </summary>
	public class FunctionDProduct : WorksheetDatabaseFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DPRODUCT"; } }
		public override int Code { get { return 189; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionProductResult(context);
		}
	}
	#endregion
	#region FunctionDStDev
	/// <summary>
	/// DSTDEV: matching values are combined by FunctionStdevResult.
	/// </summary>
	public class FunctionDStDev : WorksheetDatabaseFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DSTDEV"; } }
		public override int Code { get { return 45; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Unlike the sum, count, average, minimum and product variants, the field parameter here
		/// accepts only a value, not a reference; the same holds for DSTDEVP, DVAR and DVARP.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionStdevResult(context);
		}
	}
	#endregion
	#region FunctionDStDevP
	/// <summary>
	/// DSTDEVP: matching values are combined by FunctionStdevPResult.
	/// </summary>
	public class FunctionDStDevP : WorksheetDatabaseFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DSTDEVP"; } }
		public override int Code { get { return 195; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionStdevPResult(context);
		}
	}
	#endregion
	#region FunctionDSum
	/// <summary>
	/// DSUM: matching values are combined by FunctionSumResult.
	/// </summary>
	public class FunctionDSum : WorksheetDatabaseFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DSUM"; } }
		public override int Code { get { return 41; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionSumResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionDVar
	/// <summary>
	/// DVAR: matching values are combined by FunctionVarResult.
	/// </summary>
	public class FunctionDVar : WorksheetDatabaseFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DVAR"; } }
		public override int Code { get { return 47; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionVarResult(context);
		}
	}
	#endregion
	#region FunctionDVarP
	/// <summary>
	/// DVARP: matching values are combined by FunctionVarPResult.
	/// </summary>
	public class FunctionDVarP : WorksheetDatabaseFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DVARP"; } }
		public override int Code { get { return 196; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionVarPResult(context);
		}
	}
	#endregion
	#region FunctionNetworkDaysIntl
	/// <summary>
	/// NETWORKDAYS.INTL: signed count of workdays between two dates, both ends included, under a
	/// weekend mask and an optional holiday list.
	/// </summary>
	public class FunctionNetworkDaysIntl : FunctionDateIntlBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "NETWORKDAYS.INTL"; } }
		public override int Code { get { return 16399; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(System.Collections.Generic.IList<VariantValue> arguments, WorkbookDataContext context) {
			// Arguments 0 and 1 are the start and end dates; a conversion error in either returns
			// at once, before the weekend mask is read.
			VariantValue startDateResult = ToSerialNumber(arguments[0], context);
			if (startDateResult.IsError)
				return startDateResult;
			// The int cast drops any time-of-day fraction of the serial.
			int startSerialNumber = (int)startDateResult.NumericValue;
			VariantValue endDateResult = ToSerialNumber(arguments[1], context);
			if (endDateResult.IsError)
				return endDateResult;
			int endSerialNumber = (int)endDateResult.NumericValue;
			int[] weekdays = new int[7];
			// GetWeekdays fills the seven slots in place; a slot equal to 1 is a non-working day,
			// since GetWeekendsCount counts those slots and the count is subtracted once per whole
			// week.
			VariantValue weekdaysResult = GetWeekdays(arguments, context, weekdays, true);
			if (weekdaysResult.IsError)
				return weekdaysResult;
			// Holds only distinct serials that are counted workdays inside the range, so each
			// entry removes exactly one counted day.
			List<double> holidays = new List<double>();
			// The optional fourth argument is the holiday list; with three or fewer arguments
			// nothing is subtracted.
			if (arguments.Count == 4) {
				VariantValue findHolidaysResult = TryAddHolidays(arguments[3], context, startSerialNumber, endSerialNumber, holidays, weekdays);
				if (findHolidaysResult.IsError)
					return findHolidaysResult;
			}
			int result = GetCountWorkdays(startSerialNumber, endSerialNumber, context, weekdays);
			// Holidays shrink the count toward zero in either direction: for a backward interval
			// with result -10 and 2 holidays, -10 - (-1) * 2 = -8.
			return result - Math.Sign(result) * holidays.Count;
		}
		/// <summary>
		/// Counts workdays without visiting every day: each whole week contains every weekday once,
		/// so only the leftover days are checked one by one, and the sign follows end minus start.
		/// </summary>
		int GetCountWorkdays(int startSerialNumber, int endSerialNumber, WorkbookDataContext context, int[] weekdays) { 
			int interval = endSerialNumber - startSerialNumber;
			if (interval == 0)
				return IsWorkday(startSerialNumber, startSerialNumber, endSerialNumber, context, weekdays) ? 1 : 0;
			// Inclusive day count regardless of order: start 1 and end 10 give 10 days.
			int intervalModulus = Math.Abs(interval) + 1;
			// 10 days split into 1 whole week and 3 leftover days.
			int weeksAmount = intervalModulus / 7;
			int remainsAfterDividing = intervalModulus - weeksAmount * 7;
			// Leftover days are the ones after the whole weeks, counted from the earlier date:
			// with start 1 and one week they are serials 8, 9 and 10, always inside the range.
			int minDate = interval > 0 ? startSerialNumber : endSerialNumber;
			minDate += weeksAmount * 7;
			for (int i = 0; i < remainsAfterDividing; i++) {
				// Each non-workday among the leftover days lowers the count by one.
				if (!IsWorkday(minDate + i, startSerialNumber, endSerialNumber, context, weekdays))
					intervalModulus--;
			}
			int weekendsDaysCount = GetWeekendsCount(weekdays);
			// Continuing the example: if serial 8 is a non-working day and the mask has 2 such
			// days, 10 - 1 = 9, then 9 - 2 * 1 = 7; swapping the dates gives -7.
			return Math.Sign(interval) * (intervalModulus - weekendsDaysCount * weeksAmount);
		}
		/// <summary>
		/// True only when IsWorkdayCore accepts the day and it lies in the closed interval between
		/// the two dates, in whichever order they were given.
		/// </summary>
		bool IsWorkday(int serialNumber, int startSerialNumber, int endSerialNumber, WorkbookDataContext context, int[] weekdays) {
			bool isMatched = (startSerialNumber <= endSerialNumber) 
				? (serialNumber >= startSerialNumber && serialNumber <= endSerialNumber)
				: (serialNumber >= endSerialNumber && serialNumber <= startSerialNumber);
			return IsWorkdayCore(weekdays, serialNumber, context) && isMatched;
		}
		/// <summary>
		/// Number of slots set to 1 in the mask, i.e. non-working days per whole week.
		/// </summary>
		int GetWeekendsCount(int[] weekdays) {
			int result = 0;
			for (int i = 0; i < weekdays.Length; i++) {
				if (weekdays[i] == 1)
					result++;
			}
			return result;
		}
		/// <summary>
		/// Dispatches on the holiday argument: an error is passed through, a boolean is rejected
		/// with an invalid-value error, ranges and arrays are scanned element by element, and a
		/// single number or text is converted directly. Only the single-value path passes true,
		/// which enables the weekend exception in IsSpecialCase. Any other kind of value adds
		/// nothing and yields Empty.
		/// </summary>
		VariantValue TryAddHolidays(VariantValue value, WorkbookDataContext context, int startSerialNumber, int endSerialNumber,
			List<double> holidays, int[] weekdays) {
			VariantValue result = new VariantValue();
			if (value.IsError)
				return value;
			if (value.IsBoolean)
				return VariantValue.ErrorInvalidValueInFunction;
			if (value.IsCellRange)
				result = AddHolidaysFromCellRange(value.CellRangeValue, context, startSerialNumber, endSerialNumber, holidays, weekdays, false);
			if (value.IsArray)
				result = AddHolidaysFromArray(value.ArrayValue, context, startSerialNumber, endSerialNumber, holidays, weekdays, false);
			if (value.IsNumeric || value.IsInlineText || value.IsSharedString)
				result = AddHolidaysFromValue(value, context, startSerialNumber, endSerialNumber, holidays, weekdays, true);
			if (result.IsError)
				return result;
			return VariantValue.Empty;
		}
		VariantValue AddHolidaysFromCellRange(CellRangeBase range, WorkbookDataContext context, 
			int startSerialNumber, int endSerialNumber, List<double> holidays, int[] weekdays, bool operandDataTypeIsValue) {
			// A union of several ranges is rejected rather than scanned.
			if (range.RangeType == CellRangeType.UnionRange)
				return VariantValue.ErrorInvalidValueInFunction;
			// Only cells that hold values are enumerated and empty ones are skipped; the first
			// failing cell ends the scan, and its error becomes the function result.
			if (range.CellCount != 0) {
				IEnumerator<VariantValue> enumerator = range.GetExistingValuesEnumerator();
				while (enumerator.MoveNext()) {
					VariantValue currentValue = enumerator.Current;
					if (currentValue.IsEmpty)
						continue;
					VariantValue findHolidaysResult = AddHolidaysFromValue(currentValue, context, startSerialNumber, endSerialNumber, holidays, weekdays, operandDataTypeIsValue);
					if (findHolidaysResult.IsError)
						return findHolidaysResult;
				}
			}
			return VariantValue.Empty;
		}
		VariantValue AddHolidaysFromArray(IVariantArray array, WorkbookDataContext context,
			int startSerialNumber, int endSerialNumber, List<double> holidays, int[] weekdays, bool operandDataTypeIsValue) {
			// Unlike the range path, every element is passed to conversion, empty ones included.
			for (int i = 0; i < array.Count; i++) {
				VariantValue findHolidaysResult = AddHolidaysFromValue(array[i], context, startSerialNumber, endSerialNumber, holidays, weekdays, operandDataTypeIsValue);
				if (findHolidaysResult.IsError)
					return findHolidaysResult;
			}
			return VariantValue.Empty;
		}
		/// <summary>
		/// Adds the value's serial only if IsSpecialCase does not exclude it, it is a workday
		/// inside the range and it is not already listed, so duplicates and non-working dates never
		/// reduce the count.
		/// </summary>
		VariantValue AddHolidaysFromValue(VariantValue value, WorkbookDataContext context,
			int startSerialNumber, int endSerialNumber, List<double> holidays, int[] weekdays, bool operandDataTypeIsValue) {
			VariantValue result = ToSerialNumber(value, context);
			if (result.IsError)
				return result;
			int serialNumber = (int)result.NumericValue;
			// Contains compares the int serial as a double, matching the list's element type.
			if (!IsSpecialCase(serialNumber, weekdays, operandDataTypeIsValue, context) && IsWorkday(serialNumber, startSerialNumber, endSerialNumber, context, weekdays) && !holidays.Contains(serialNumber))
				holidays.Add(serialNumber);
			return VariantValue.Empty;
		}
		/// <summary>
		/// Applies only to a single holiday value: true when the date is a Saturday whose slot 5 is
		/// 0 or a Sunday whose slot 6 is 0, i.e. a weekend day the mask treats as working; such a
		/// holiday is then not subtracted.
		/// </summary>
		bool IsSpecialCase(VariantValue serialNumber, int[] weekdays, bool operandDataTypeIsValue, WorkbookDataContext context) {
			int realSerialNumber = (int)serialNumber.NumericValue;
			DayOfWeek dayOfWeek = context.FromDateTimeSerialForDayOfWeek(realSerialNumber).DayOfWeek;
			bool isSaturday = dayOfWeek == DayOfWeek.Saturday && weekdays[5] == 0;
			bool isSunday = dayOfWeek == DayOfWeek.Sunday && weekdays[6] == 0;
			return (isSaturday || isSunday) && operandDataTypeIsValue;
		}
		/// <summary>
		/// Start and end dates, an optional weekend argument that takes only a value, and an
		/// optional holiday list that may be a reference, value or array.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequired));
			return result;
		}
	}
	#endregion
}
