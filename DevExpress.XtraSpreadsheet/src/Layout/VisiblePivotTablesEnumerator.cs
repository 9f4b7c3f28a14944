/*
 * Yields, in list order, only the pivot tables whose style info has ApplyTableStyle set; the base
 * class does the indexing and skipping.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Layout {
	public class VisiblePivotTablesEnumerator : VisibleWorksheetItemsEnumeratorBase<PivotTable> {
		readonly List<PivotTable> items;

		public VisiblePivotTablesEnumerator(List<PivotTable> items) {
			this.items = items;
		}

		protected override bool IsValidCurrentIndex { get { return CurrentIndex < items.Count; } }

		protected override bool IsValidCurrentItem { get { return Current.StyleInfo.ApplyTableStyle; } }

		protected override PivotTable GetCurrentItem(int currentIndex) { return items[currentIndex]; }
	}
}
