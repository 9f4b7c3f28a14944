/*
 * Base for enumerators over a list of column items. The list is searched in reverse order, so
 * enumeration starts at the position found for nearItemIndex. Enumeration stops when the index
 * passes the end of the list or when the subclass rejects farItemIndex. Subclasses supply the
 * comparable used for the search and the far-index check.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Layout {
	public abstract class VisibleColumnItemsEnumeratorBase<T> : VisibleWorksheetItemsEnumeratorBase<T> where T : class {
		readonly IList<T> items;
		readonly int nearItemIndex;
		readonly int farItemIndex;

		protected VisibleColumnItemsEnumeratorBase(IList<T> items, int nearItemIndex, int farItemIndex) {
			this.items = items;
			this.nearItemIndex = nearItemIndex;
			this.farItemIndex = farItemIndex;
		}

		protected IList<T> Items { get { return items; } }

		protected abstract IComparable<T> CreateComparable(int index);

		/// <summary>
		/// The far check always receives the fixed farItemIndex, not the current item.
		/// </summary>
		protected override bool IsValidCurrentIndex { get { return CurrentIndex < items.Count && CheckValidFarItemIndex(farItemIndex); } }

		protected abstract bool CheckValidFarItemIndex(int index);

		protected override int GetFirstIndex() {
			int index = DevExpress.Utils.Algorithms.BinarySearchReverseOrder(items, CreateComparable(nearItemIndex));
			if (index < 0)
				index = ~index;
			return index;
		}

		protected override T GetCurrentItem(int currentIndex) { return items[currentIndex]; }
	}
}
