/*
 * Holds a list of cell ranges and collapses neighbours in list order into single taller ranges
 * when they share left and right columns and touch vertically.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
#region DevExpress.XtraSpreadsheet.Commands.Internal.InsertPivotTableCommands
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	#region CellRangeGroup
	public class CellRangeGroup : List<CellRange> {
		public CellRangeGroup() {
		}
		/// <summary>
		/// Walks backward so a run of stacked ranges folds into one: A1:B3, A4:B6, A7:B9 first
		/// becomes A1:B3, A4:B9, then A1:B9.
		/// </summary>
		public void Merge() {
			for (int i = Count - 1; i > 0; i--) {
				CellRange thisRange = this[i - 1];
				if (TryMerge(thisRange, this[i]))
					RemoveAt(i);
			}
		}
		bool TryMerge(CellRange thisRange, CellRange range) {
			// E.g. A1:B3 then A4:B6 gives A1:B6; the left and right columns and row adjacency are
			// compared.
			bool merge = thisRange.TopLeft.Column == range.TopLeft.Column && thisRange.BottomRight.Column == range.BottomRight.Column && thisRange.BottomRight.Row == range.TopLeft.Row - 1;
			if (merge)
				thisRange.BottomRight = range.BottomRight;
			return merge;
		}
	}
	#endregion
}
#endregion
