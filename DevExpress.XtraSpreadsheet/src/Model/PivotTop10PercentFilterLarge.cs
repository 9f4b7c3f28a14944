/*
 * Percent filter variant that ranks with LargeNumberComparer; the cutoff search by cumulative
 * share is inherited from PivotTop10PercentFilter.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotTop10PercentFilterLarge
	public class PivotTop10PercentFilterLarge : PivotTop10PercentFilter {
		#region Properties
		public override string Name { get { return "PIVOTTOP10PERCENTFILTER_LARGE"; } }
		public override int Code { get { return 0x4106; } }
		#endregion
		protected override IComparer<double> GetComparer() {
			return new LargeNumberComparer();
		}
	}
	#endregion
}
