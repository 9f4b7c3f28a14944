/*
 * Divides the inherited actual serial-number difference by a fixed 360-day year when the base
 * computes a year fraction.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    public class DaysCountBasisActual360 : DayCountBasisBase {
        protected internal override double GetAverageDaysInYear(int startSerialNumber, int endSerialNumber, WorkbookDataContext context) {
            // Actual days over 360: 180 days give 0.5.
            return 360.0;
        }
    }
}
