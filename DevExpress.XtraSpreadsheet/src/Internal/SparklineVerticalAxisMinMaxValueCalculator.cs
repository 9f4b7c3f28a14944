/*
 * Picks the lower and upper ends of a sparkline's vertical axis independently. Each end uses the
 * sparkline's own source range for Individual scaling, the group's shared value for Group, or the
 * group's fixed axis value for Custom. Any other scaling type throws ArgumentException. The two
 * ends are not checked against each other here.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Internal {
	public static class SparklineVerticalAxisMinMaxValueCalculator
	{
		public static SparklineMinMaxValues Calculate(SparklineGroup group, double sourceRangeMinValue, double sourceRangeMaxValue) {
      // The two ends may use different scaling types, for example an Individual minimum with a
      // Custom maximum.
      double minValue = ChooseMinValue(group, sourceRangeMinValue);
      double maxValue = ChooseMaxValue(group, sourceRangeMaxValue);
      return new SparklineMinMaxValues(minValue, maxValue);
    }
		static double ChooseMinValue(SparklineGroup group, double sourceRangeMinValue) {
	    switch (group.MinAxisScaleType) {
				case SparklineAxisScaling.Individual:
		      return sourceRangeMinValue;
				case SparklineAxisScaling.Group:
		      return group.MinValue;
				case SparklineAxisScaling.Custom:
		      return group.MinAxisValue;
	    default:
        throw new ArgumentException("Unknown sparkline MinAxisScaleType" + group.MinAxisScaleType.ToString());
      }
    }
		static double ChooseMaxValue(SparklineGroup group, double sourceRangeMaxValue) {
	    switch (group.MaxAxisScaleType) {
				case SparklineAxisScaling.Individual:
		      return sourceRangeMaxValue;
				case SparklineAxisScaling.Group:
		      return group.MaxValue;
				case SparklineAxisScaling.Custom:
		      return group.MaxAxisValue;
	    default:
        throw new ArgumentException("Unknown sparkline MaxAxisScaleType" + group.MaxAxisScaleType.ToString());
      }
    }
	}
}
