/*
 * Compares a single-cell text box with a target model column. CompareTo maps the box's grid column
 * through the page's column grid to a model index and subtracts ModelColumnIndex, which callers
 * set before each search.
 */
using System;
using DevExpress.Office.Layout;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class BoxColumnIndexComparable : IComparable<SingleCellTextBox> {
		readonly PageGrid gridColumns;
		int modelColumnIndex = -1;
		public BoxColumnIndexComparable(Page page) {
			Guard.ArgumentNotNull(page, "page");
			gridColumns = page.GridColumns;
			modelColumnIndex = -1;
		}
		public PageGrid GridColumns { get { return gridColumns; } }
		public int ModelColumnIndex {
			get { return modelColumnIndex; }
			set { modelColumnIndex = value; }
		}
		#region IComparable<SingleCellTextBox> Members
		/// <summary>
		/// Result is zero on a match and positive when the box's model column is greater. Example:
		/// box model column 7 against target 5 gives 2.
		/// </summary>
		public int CompareTo(SingleCellTextBox other) {
			return gridColumns[other.GridColumnIndex].ModelIndex - modelColumnIndex;
		}
		#endregion
	}
}
