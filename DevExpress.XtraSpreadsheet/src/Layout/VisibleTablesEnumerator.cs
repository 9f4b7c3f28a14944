/*
 * Yields, in list order, only the tables that apply a table style whose style name isn't the
 * default style name; the base class does the indexing and skipping.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Layout {
	public class VisibleTablesEnumerator : VisibleWorksheetItemsEnumeratorBase<Table> {
		readonly List<Table> items;

		public VisibleTablesEnumerator(List<Table> items) {
			this.items = items;
		}

		protected override bool IsValidCurrentIndex { get { return CurrentIndex < items.Count; } }

		protected override bool IsValidCurrentItem { get { return Current.ApplyTableStyle && !TableStyleName.DefaultStyleName.IsEquals(Current.TableInfo.StyleName); } }

		protected override Table GetCurrentItem(int currentIndex) { return items[currentIndex]; }
	}
}
