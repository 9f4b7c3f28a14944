/*
 * Base for day-count conventions that turn two date serial numbers into a year fraction.
 * GetYearFrac divides the count from the overridable GetDays by the average year length each
 * subclass supplies. By default the day count is a plain serial difference, and every month counts
 * as 30 days.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
    public abstract class DayCountBasisBase {
        public const int MaxDateTimeSerialNumber1904 = 2955541;
        protected internal abstract double GetAverageDaysInYear(int startSerialNumber, int endSerialNumber, WorkbookDataContext context);
        protected internal virtual int GetDays(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
            return endSerialNumber - startSerialNumber;
        }
        protected internal virtual int GetDaysInMonth(int month, int year) {
            return 30;
        }
        protected const int LeapYearOffset1904 = 4;
        /// <summary>
        /// Rounds up to the next century and skips any century divisible by 400, because that one
        /// is a leap year. For example, 1950 gives ceil(19.5) = 20, which is bumped to 21, so the
        /// result is 2100; 1899 gives 1900.
        /// </summary>
        public static int GetClosestSkippedLeapYear(int year) {
            int candidate = (int)Math.Ceiling(year / 100.0);
            if (candidate > 99)
                return 99;
            if (candidate % 4 == 0)
                candidate++;
            return candidate * 100;
        }
        protected internal double GetYearFrac(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
            if (startSerialNumber == endSerialNumber)
                return 0.0;
            int days = GetDays(startSerialNumber, endSerialNumber, context);
            double averageDaysInYear = GetAverageDaysInYear(startSerialNumber, endSerialNumber, context);
            return days / averageDaysInYear;
        }
        protected internal virtual int GetMaxDateTimeSerialNumber(DateSystem dateSystem) {
            return (dateSystem == DateSystem.DateBase1900) ? 2958465 : 2957003;
        }
    }
}
