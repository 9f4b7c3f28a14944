/*
 * Compares a SingleCellTextBox with a fixed grid column index, so a search over boxes ordered by
 * column can find the box for that column.
 */
using System;
using DevExpress.Utils;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.Office.PInvoke;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Internal;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Layout.Engine;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region BoxGridColumnComparable
	class BoxGridColumnComparable : IComparable<SingleCellTextBox> {
		readonly int gridColumnIndex;
		public BoxGridColumnComparable(int gridColumnIndex) {
			this.gridColumnIndex = gridColumnIndex;
		}
		#region IComparable<SingleCellTextBox> Members
		public int CompareTo(SingleCellTextBox other) {
			// The sign comes from the other box: other column 5 against index 3 gives 2. The
			// result is positive when the box has the larger column and zero on a match.
			return other.GridColumnIndex - gridColumnIndex;
		}
		#endregion
	}
	#endregion
}
