/*
 * Keeps an ordered list of conditional formatting view infos that can be rearranged in place.
 * Replace puts a new item at an old item's position. ExchangeItems swaps the positions of two
 * items. Both methods find items with IndexOf, so with duplicates only the first match moves. Both
 * leave the list unchanged when an item is not found.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using System;
	using System.Collections.Generic;
	#region ConditionalFormattingViewInfoCollection
	public class ConditionalFormattingViewInfoCollection : List<IConditionalFormattingViewInfo> {
		public void Replace(IConditionalFormattingViewInfo newItem, IConditionalFormattingViewInfo oldItem) {
			int index = this.IndexOf(oldItem);
			if (index >= 0) {
				Remove(oldItem);
				Insert(index, newItem);
			}
		}
		public bool ExchangeItems(IConditionalFormattingViewInfo firstItem, IConditionalFormattingViewInfo secondItem) {
			int firstItemIndex = IndexOf(firstItem);
			int secondItemIndex = IndexOf(secondItem);
			// A missing item, or the same item passed twice, returns false and leaves the list
			// unchanged.
			if (firstItemIndex < 0 || secondItemIndex < 0 || firstItemIndex == secondItemIndex)
				return false;
			// ExchangeItemsCore expects the item with the lower index first, so the arguments are
			// ordered here.
			if (firstItemIndex > secondItemIndex)
				ExchangeItemsCore(secondItem, secondItemIndex, firstItem, firstItemIndex);
			else
				ExchangeItemsCore(firstItem, firstItemIndex, secondItem, secondItemIndex);
			return true;
		}
		void ExchangeItemsCore(IConditionalFormattingViewInfo firstItem, int firstItemIndex, IConditionalFormattingViewInfo secondItem, int secondItemIndex) {
			Remove(firstItem);
			// Example with [A,B,C,D], exchanging A at 0 and C at 2. Removing A gives [B,C,D], and
			// inserting C at 0 gives [C,B,C,D]. Removing the old C at 2 gives [C,B,D], and
			// inserting A at 2 gives [C,B,A,D]. For adjacent items, the removal already slides the
			// second item into the first slot.
			if (secondItemIndex - firstItemIndex != 1) {
				Insert(firstItemIndex, secondItem);
				RemoveAt(secondItemIndex);
			}
			Insert(secondItemIndex, firstItem);
		}
	}
	#endregion
}
