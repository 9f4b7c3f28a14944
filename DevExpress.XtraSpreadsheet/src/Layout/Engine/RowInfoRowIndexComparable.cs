/*
 * Compares preliminary page row infos against one fixed model row index by resolving each info's
 * grid row through the page's GridRows.
 */
using DevExpress.Utils;
using System;

namespace DevExpress.XtraSpreadsheet.Layout.Engine {
	public class RowInfoRowIndexComparable : IComparable<PreliminaryPageRowInfo> {
		readonly PreliminaryPage page;
		readonly int modelRowIndex;
		public RowInfoRowIndexComparable(PreliminaryPage page, int modelRowIndex) {
			Guard.ArgumentNotNull(page, "page");
			this.page = page;
			this.modelRowIndex = modelRowIndex;
		}
		public int CompareTo(PreliminaryPageRowInfo other) {
			int result = page.GridRows[other.GridRowIndex].ModelIndex;
			// Returns other's model index minus the target, e.g. 12 - 10 = 2, so the sign is
			// positive when the other row lies after the target.
			return result - modelRowIndex;
		}
	}
	public struct PreliminaryPageRowInfo {
		public int GridRowIndex { get; set; }
		public int LastCellIndex { get; set; }
	}
}
