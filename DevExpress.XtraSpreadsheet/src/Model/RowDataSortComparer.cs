/*
 * Chains row comparers, and the first nonzero result decides the order. Rows on which every
 * comparer ties are ordered by row index, so both rows must be non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class RowDataSortComparer : IComparer<Row> {
		readonly IList<IComparer<Row>> comparers;
		public RowDataSortComparer(IList<IComparer<Row>> comparers) {
			Guard.ArgumentNotNull(comparers, "comparers");
			this.comparers = comparers;
		}
		public int Compare(Row x, Row y) {
			int count = comparers.Count;
			for (int i = 0; i < count; i++) {
				int result = comparers[i].Compare(x, y);
				if (result != 0)
					return result;
			}
			return DoubleComparer.Compare(x.Index, y.Index);
		}
	}
}
