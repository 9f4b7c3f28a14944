/*
 * Orders tables by the column of the top-left cell of their whole range, ascending; tables
 * starting in the same column compare as equal.
 */
#region Using Directives

using System.Collections.Generic;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region TableLeftPositionComparer
	public class TableLeftPositionComparer : IComparer<ITableBase> {
		public int Compare(ITableBase x, ITableBase y) {
			return Comparer<int>.Default.Compare(x.WholeRange.TopLeft.Column, y.WholeRange.TopLeft.Column);
		}
	}
	#endregion
}
