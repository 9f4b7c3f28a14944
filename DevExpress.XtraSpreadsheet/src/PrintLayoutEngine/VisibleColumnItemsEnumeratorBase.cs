/*
 * Enumerates the items of a column-ordered list that fall between a near and a far column index,
 * leaving the per-item filter to subclasses. The first position comes from a binary search for the
 * near index, using the insertion point when no item contains it. Enumeration ends at the end of
 * the list or at the first item that starts past the far index. VisibleColumnsEnumerator keeps
 * only visible columns that have a visible fill or a diagonal border.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region VisibleColumnItemsEnumeratorBase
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
		/// <summary>
		/// The count check comes first, so CheckValidFarItemIndex never reads past the end of the
		/// list.
		/// </summary>
		protected override bool IsValidCurrentIndex { get { return CurrentIndex < items.Count && CheckValidFarItemIndex(farItemIndex); } }
		protected override int GetFirstIndex() {
			int index = Algorithms.BinarySearchReverseOrder<T>(items, CreateComparable(nearItemIndex));
			if (index < 0)
				index = ~index;
			return index;
		}
		protected override T GetCurrentItem(int currentIndex) {
			return items[currentIndex];
		}
		protected abstract IComparable<T> CreateComparable(int index);
		protected abstract bool CheckValidFarItemIndex(int index);
	}
	#endregion
	#region VisibleColumnsEnumerator
	public class VisibleColumnsEnumerator : VisibleColumnItemsEnumeratorBase<Column> {
		public VisibleColumnsEnumerator(ColumnCollection items, int nearItemIndex, int farItemIndex) : base(items.InnerList, nearItemIndex, farItemIndex) { }
		protected override bool IsValidCurrentItem { get { return Current.IsVisible && HasVisibleFormat(Current.FormatInfo); } }
		bool HasVisibleFormat(CellFormat format) {
			return format.HasVisibleActualFill || HasVisibleDiagonalBorder(format.ActualBorderInfo);
		}
		bool HasVisibleDiagonalBorder(BorderInfo info) {
			// A diagonal counts only if at least one direction is on and its line style is not
			// None.
			return (info.DiagonalDown || info.DiagonalUp) && info.DiagonalLineStyle != BorderLineStyle.None;
		}
		protected override bool CheckValidFarItemIndex(int index) {
			return GetCurrentItem(CurrentIndex).StartIndex <= index;
		}
		protected override IComparable<Column> CreateComparable(int index) {
			return new ColumnComparable(index);
		}
		protected override Column GetCurrentItem(int currentIndex) {
			return Items[currentIndex];
		}
	}
	#endregion
}
