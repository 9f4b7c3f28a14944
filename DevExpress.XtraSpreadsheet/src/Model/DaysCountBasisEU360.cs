/*
 * Computes EU 30/360 day counts, with a separate path for each date system. The 1900 path caps day
 * 31 at 30 and keeps the 29 February 1900 serial at day 29 before calling the shared
 * GetDaysResult. The 1904 path first runs ProcessSkippedLeapYearInterval. It then adjusts both
 * days through GetStartDay and GetEndDay, which consult the leap-interval properties, and passes
 * the result through CorrectDayCount.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
    public class DaysCountBasisEU360 : DayCountBasis360Base {
        protected override int GetDaysCore1900(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
            DateTime startDate = ConvertToDate1900(startSerialNumber, context);
            DateTime endDate = ConvertToDate1900(endSerialNumber, context);
            int startDay = startDate.Day;
            int endDay = endDate.Day;
            if (startDay == 31)
                startDay = 30;
            if (endDay == 31)
                endDay = 30;
            // Matched by serial number, not by the converted date's Day.
            if (startSerialNumber == DateTimeConstants.SerialNumberOf29February1900)
                startDay = 29;
            if (endSerialNumber == DateTimeConstants.SerialNumberOf29February1900)
                endDay = 29;
            return GetDaysResult(startDate, endDate, startDay, endDay);
        }
        protected override int GetDaysCore1904(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
            DateTime startDate = ConvertToDate(startSerialNumber, context);
            DateTime endDate = ConvertToDate(endSerialNumber, context);
            ProcessSkippedLeapYearInterval(startDate, endDate);

            int startDay = GetStartDay(startDate.Year, startDate.Month, startDate.Day);
            int endDay = GetEndDay(endDate.Year, endDate.Month, endDate.Day);

            int result = GetDaysResult(startDate, endDate, startDay, endDay);
            return CorrectDayCount(startDate, endDate, result);
        }
        /// <summary>
        /// The February conditions read as (A &amp;&amp; day == 28) || (B &amp;&amp; day == 27),
        /// because &amp;&amp; binds tighter than ||. In other months, only 31-day months change: 31
        /// becomes 30 and 30 becomes 29, and 29 becomes 28 inside the leap interval. For example,
        /// 30 April stays 30.
        /// </summary>
        int GetStartDay(int year, int month, int day) {
            if (month == 2) {
                if (StartIsLeapIntervalStartYear && day == 28 || StartInsideLeapYearIntervalExcludingBoundYears && day == 27)
                    return 29;
                if (IsLastDayOfMonth(year, month, day))
                    return 30;
            } else {
                int daysInMonth = DaysInMonth(year, month);
                if (daysInMonth == 31) {
                    if (StartInsideLeapInterval && day == 29 || (day == 30 || day == 31))
                        day--;
                }
            }
            return day;
        }
        /// <summary>
        /// Applies the same rules as GetStartDay, driven by the end-date leap-interval properties.
        /// </summary>
        int GetEndDay(int year, int month, int day) {
            if (month == 2) {
                if (EndIsLeapIntervalStartYear && day == 28 || EndInsideLeapYearIntervalExcludingBoundYears && day == 27)
                    return 29;
                if (IsLastDayOfMonth(year, month, day))
                    return 30;
            } else {
                int daysInMonth = DaysInMonth(year, month);
                if (daysInMonth == 31) {
                    if(EndInsideLeapInterval && day == 29 || (day == 30 || day == 31))
                        day--;
                }
            }
            return day;
        }
    }
}
