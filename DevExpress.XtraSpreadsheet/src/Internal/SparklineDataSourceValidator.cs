/*
 * Checks whether a sparkline can be drawn: its source range must exist and lie on a regular
 * worksheet, and so must the date range when the group uses a date axis. Also checks that the
 * vertical axis minimum does not exceed its maximum.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Internal {
	public static class SparklineDataSourceValidator {
		public static bool IsValid(SparklineGroup group, ModelSparkline sparkline) {
			if (!IsValidRange(sparkline.SourceDataRange))
				return false;
			if (group.UseDateAxis && !IsValidRange(group.DateRange))
				return false;
			return true;
		}
		public static bool IsValidMinMaxValues(SparklineGroupType type, SparklineMinMaxValues minMaxValues) {
			// Stacked groups pass without the ordering check, whatever their min and max are.
			return type == SparklineGroupType.Stacked || minMaxValues.MaxValue >= minMaxValues.MinValue;
		}
		static bool IsValidRange(CellRangeBase range) {
			if (range == null)
				return false;
			ICellTable table = range.Worksheet;
			// A range with no worksheet is treated as invalid, as is a null range.
			if(table == null)
				return false;
			return table.SheetType == SheetType.RegularWorksheet;
    }
	}
}
