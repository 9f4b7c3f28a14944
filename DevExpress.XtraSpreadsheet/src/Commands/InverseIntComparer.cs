/*
 * Orders integers in descending order by reversing the usual comparison, so sorting 1,3,2 gives
 * 3,2,1.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region InverseIntComparer
	public class InverseIntComparer : IComparer<int> {
		public int Compare(int x, int y) {
			if (x > y)
				return -1;
			if (x < y)
				return 1;
			return 0;
		}
	}
	#endregion
}
