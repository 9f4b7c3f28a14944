/*
 * Compares a preliminary row info with a target model row. CompareTo maps the info's grid row
 * through the page's row grid to a model index and subtracts ModelRowIndex, which callers set
 * before searching.
 */
using System;
using DevExpress.Office.Layout;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class RowInfoRowIndexComparable : IComparable<PreliminaryPageRowInfo> {
		readonly PageGrid gridRows;
		int modelRowIndex = -1;
		public RowInfoRowIndexComparable(Page page) {
			Guard.ArgumentNotNull(page, "page");
			gridRows = page.GridRows;
			modelRowIndex = -1;
		}
		public int ModelRowIndex {
			get { return modelRowIndex; }
			set { modelRowIndex = value; }
		}
		#region IComparable<PreliminaryPageRowInfo> Members
		public int CompareTo(PreliminaryPageRowInfo other) {
			return gridRows[other.GridRowIndex].ModelIndex - modelRowIndex;
		}
		#endregion
	}
}
