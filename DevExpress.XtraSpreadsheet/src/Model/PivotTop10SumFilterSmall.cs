/*
 * Sum filter that derives straight from PivotTop10FilterBase and overrides no NthOrderNumber; it
 * supplies only a name, a code and SmallNumberComparer.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotTop10SumFilterSmall
	public class PivotTop10SumFilterSmall : PivotTop10FilterBase {
		#region Properties
		public override string Name { get { return "PIVOTTOP10SUMFILTER_SMALL"; } }
		public override int Code { get { return 0x4105; } }
		#endregion
		protected override IComparer<double> GetComparer() {
			return new SmallNumberComparer();
		}
	}
	#endregion
}
