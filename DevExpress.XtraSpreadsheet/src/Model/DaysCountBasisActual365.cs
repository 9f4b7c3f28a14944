/*
 * Year fractions use actual days over 365; month lengths come from the real calendar rather than
 * the 30-day default.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
    public class DaysCountBasisActual365 : DayCountBasisBase {
        protected internal override double GetAverageDaysInYear(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
            // Leap years still divide by 365: 366 days give about 1.0027.
            return 365.0;
        }
        protected internal override int GetDaysInMonth(int month, int year) {
            // DateTime.DaysInMonth throws ArgumentOutOfRangeException for a month outside 1–12 or
            // a year outside 1–9999.
            return DateTime.DaysInMonth(year, month);
        }
    }
}
