/*
 * Percent filter variant that ranks with SmallNumberComparer; the cutoff search by cumulative
 * share is inherited from PivotTop10PercentFilter.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotTop10PercentFilterSmall
	public class PivotTop10PercentFilterSmall : PivotTop10PercentFilter {
		#region Properties
		public override string Name { get { return "PIVOTTOP10PERCENTFILTER_SMALL"; } }
		public override int Code { get { return 0x4107; } }
		#endregion
		protected override IComparer<double> GetComparer() {
			return new SmallNumberComparer();
		}
	}
	#endregion
}
