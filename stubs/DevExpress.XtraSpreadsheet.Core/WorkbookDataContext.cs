// Stand-in for the spreadsheet engine's WorkbookDataContext (DevExpress.XtraSpreadsheet core, not shipped and can't be had):
// the culture and date system (1900 or 1904) a calculation runs under, with the date-serial conversions
// DevExpress.XtraSpreadsheet's date functions and number formats call, the dereferencing of arguments and the complex-number
// parser. Written from DevExpress.XtraSpreadsheet's callers; the rest of the engine's context (current cell, sheet, formula
// parsing) stays plain, and its workbook is an empty one.
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

namespace DevExpress.XtraSpreadsheet.Model {
	public enum DateSystem {
		Date1900,
		Date1904,
		DateBase1900 = Date1900, // the name DayCountBasisBase uses for the 1900 system
	}

	public partial class WorkbookDataContext {
		// Largest serial the spreadsheet accepts: 31 Dec 9999 (1900 system) and the same day in the 1904 system.
		const double MaxSerial1900 = 2958465.99999999;
		const double MaxSerial1904 = 2957003.99999999;
		readonly Stack<CultureInfo> cultures = new Stack<CultureInfo>();
		CultureInfo culture;

		public WorkbookDataContext() : this(CultureInfo.InvariantCulture, DateSystem.Date1900) { }
		public WorkbookDataContext(CultureInfo culture, DateSystem dateSystem) {
			this.culture = culture ?? CultureInfo.InvariantCulture;
			DateSystem = dateSystem;
			Workbook = new DocumentModel();
			ComplexNumberParser = new ComplexNumberParser();
		}

		public CultureInfo Culture { get { return culture; } set { culture = value ?? CultureInfo.InvariantCulture; } }
		public DateSystem DateSystem { get; set; }
		public SharedStringTable StringTable { get; set; }
		public bool SuppressSameNumberFormatChecks { get; set; }

		public ComplexNumberParser ComplexNumberParser { get; private set; }
		// Text that reads as a date or a time in the culture: its serial number (a time alone is the day's
		// fraction); other text gives an empty value.
		public FormattedVariantValue TryConvertStringToDateTimeValue(string text, bool useCurrentCulture) {
			DateTime value;
			if (string.IsNullOrWhiteSpace(text) || !DateTime.TryParse(text, Culture, DateTimeStyles.NoCurrentDateDefault, out value))
				return new FormattedVariantValue();
			if (value.Date == DateTime.MinValue.Date)
				return new FormattedVariantValue(value.TimeOfDay.TotalDays);
			return new FormattedVariantValue(ToDateTimeSerialDouble(value, DateSystem));
		}
		public string GetDecimalSymbol() { return Culture.NumberFormat.NumberDecimalSeparator; }

		// The value an argument stands for: a reference's single cell (a larger reference is #VALUE!, the
		// engine's intersection with the current cell being out of reach here); an empty cell is 0 when asked.
		public VariantValue DereferenceValue(VariantValue value, bool dereferenceEmptyValueAsZero) {
			value = DereferenceWithoutCrossing(value);
			if (dereferenceEmptyValueAsZero && value.IsEmpty)
				return 0;
			return value;
		}
		public VariantValue DereferenceWithoutCrossing(VariantValue value) {
			if (!value.IsCellRange)
				return value;
			CellRangeBase range = value.CellRangeValue;
			if (range.RangeType == CellRangeType.UnionRange || range.CellCount != 1)
				return VariantValue.ErrorInvalidValueInFunction;
			return range.GetFirstCellValue();
		}
		public VariantValue ToNumericWithoutCrossing(VariantValue value) {
			return ToNumericWithoutCrossingCore(DereferenceWithoutCrossing(value));
		}
		public VariantValue ToNumericWithoutCrossingCore(VariantValue value) {
			return value.ToNumeric(this);
		}

		public void PushCulture(CultureInfo value) { cultures.Push(culture); Culture = value; }
		public void PopCulture() { if (cultures.Count > 0) culture = cultures.Pop(); }

		// Serial number -> date. In the 1900 system serial 1 is 1 Jan 1900 and serial 60 is the
		// non-existent 29 Feb 1900 the spreadsheet keeps for compatibility; in the 1904 system serial 0 is 1 Jan 1904.
		public static DateTime FromDateTimeSerial(double value, DateSystem dateSystem) {
			if (dateSystem == DateSystem.Date1904)
				return new DateTime(1904, 1, 1).AddDays(value);
			if (value < 61)
				return new DateTime(1899, 12, 31).AddDays(value);
			return new DateTime(1899, 12, 30).AddDays(value);
		}
		public DateTime FromDateTimeSerial(double value) { return FromDateTimeSerial(value, DateSystem); }
		// The date whose day of week a serial has: the 1900 system keeps 29 February 1900, so its serials
		// before March 1900 fall one weekday later than the calendar's dates (serial 1 is a Sunday).
		public DateTime FromDateTimeSerialForDayOfWeek(int value) {
			if (DateSystem == DateSystem.Date1904)
				return FromDateTimeSerial(value, DateSystem.Date1904);
			return new DateTime(1899, 12, 30).AddDays(value);
		}

		public static double ToDateTimeSerialDouble(DateTime value, DateSystem dateSystem) {
			if (dateSystem == DateSystem.Date1904)
				return (value - new DateTime(1904, 1, 1)).TotalDays;
			double serial = (value - new DateTime(1899, 12, 30)).TotalDays;
			return serial < 61 ? serial - 1 : serial;
		}
		public VariantValue FromDateTime(DateTime value) { return new VariantValue(ToDateTimeSerialDouble(value, DateSystem)); }

		public static bool IsErrorDateTimeSerial(double value, DateSystem dateSystem) {
			return value < 0 || value > (dateSystem == DateSystem.Date1904 ? MaxSerial1904 : MaxSerial1900);
		}
		public static bool IsErrorNumberFormatDateTimeSerial(double value, DateSystem dateSystem) {
			return IsErrorDateTimeSerial(Math.Abs(value), dateSystem);
		}
	}

	// The workbook's real-time data (RTD) servers: COM servers, of which none can be reached here, so every
	// request answers #N/A as for a server that is not available.
	public partial class RealTimeDataManager {
		public VariantValue GetValue(string progId, string serverName, string[] topics) {
			return VariantValue.ErrorValueNotAvailable;
		}
		public void OnStartExpressionEvaluation() { }
		public void OnEndExpressionEvaluation() { }
	}

	// A value read from text, as the conversion gave it (empty when the text did not convert).
	public partial class FormattedVariantValue {
		public FormattedVariantValue() : this(VariantValue.Empty) { }
		public FormattedVariantValue(VariantValue value) { Value = value; }
		public VariantValue Value { get; private set; }
		public bool IsEmpty { get { return Value.IsEmpty; } }
	}
}
