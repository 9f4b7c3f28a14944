/*
 * Finds the cutoff value for a percent top-10 pivot filter by adding each value's share of the
 * list total until the requested fraction is reached. Subclasses supply the comparer.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotTop10PercentFilter
	public abstract class PivotTop10PercentFilter : PivotTop10FilterBase {
		#region Methods
		protected override double NthOrderNumber(List<double> arguments, VariantValue index) {
			double accumulatedPercent = 0;
			int i = 0;
			double numericIndex = index.NumericValue;
			int count = arguments.Count;
			double totalSum = GetTotalSum(arguments);
			// Example: [50, 30, 20] with index 0.6 reaches 0.5 and then 0.8, stopping at i = 2 and
			// returning 30.
			while (accumulatedPercent < numericIndex && i < count) {
				accumulatedPercent += arguments[i] / totalSum; ;
				i++;
			}
			// The loop never runs when the index is zero or less, so the first element is
			// returned.
			if (i == 0)
				return arguments[0];
			return arguments[i - 1];
		}
		double GetTotalSum(List<double> arguments) {
			double result = 0;
			for (int i = 0; i < arguments.Count; i++)
				result += arguments[i];
			return result;
		}
		#endregion
	}
	#endregion
}
