/*
 * Sum filter that derives straight from PivotTop10FilterBase and overrides no NthOrderNumber; it
 * supplies only a name, a code and LargeNumberComparer.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotTop10SumFilterLarge
	public class PivotTop10SumFilterLarge : PivotTop10FilterBase {
		#region Properties
		public override string Name { get { return "PIVOTTOP10SUMFILTER_LARGE"; } }
		public override int Code { get { return 0x4104; } }
		#endregion
		protected override IComparer<double> GetComparer() {
			return new LargeNumberComparer();
		}
	}
	#endregion
}
