/*
 * Holds the lower and upper vertical-axis values, settable only through the constructor, which
 * does not check that the minimum is at most the maximum.
 */
namespace DevExpress.XtraSpreadsheet.Internal {
	public struct SparklineMinMaxValues {
		public SparklineMinMaxValues(double minValue, double maxValue) : this() {
			MinValue = minValue;
			MaxValue = maxValue;
		}
		public double MinValue { get; private set; }
		public double MaxValue { get; private set; }
	}
}
