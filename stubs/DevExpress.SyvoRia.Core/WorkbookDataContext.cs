// Stand-in for the spreadsheet engine's WorkbookDataContext (DevExpress.SyvoRia core, not shipped and can't be had):
// the culture and date system (1900 or 1904) a calculation runs under, with the date-serial conversions
// 007's date functions and number formats call. Written from 007's callers; the rest of the engine's
// context (current cell, sheet, workbook, formula parsing) stays plain.
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.SyvoRia.Model.NumberFormatting;

namespace DevExpress.SyvoRia.Model {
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
		}

		public CultureInfo Culture { get { return culture; } set { culture = value ?? CultureInfo.InvariantCulture; } }
		public DateSystem DateSystem { get; set; }
		public SharedStringTable StringTable { get; set; }
		public bool SuppressSameNumberFormatChecks { get; set; }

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
}
