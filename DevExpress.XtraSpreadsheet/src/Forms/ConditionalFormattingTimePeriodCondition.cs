/*
 * Ten relative time periods, from yesterday to next month, for date conditions.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum ConditionalFormattingTimePeriodCondition { Yesterday, Today, Tomorrow, Last7Days, LastWeek, ThisWeek, NextWeek, LastMonth, NextMonth, ThisMonth }
}
