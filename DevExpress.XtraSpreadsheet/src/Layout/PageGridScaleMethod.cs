/*
 * Rescales grid items in place by rounding, carrying each item's rounding remainder into the next
 * item's extent. Items stay contiguous from the rounded scaled start of the first item, and any
 * positive leftover remainder is added to the last item.
 */
using DevExpress.XtraSpreadsheet.Layout;
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class PageGridScaleMethod : IPageGridScaleMethod {
		public List<PageGridItem> Scale(float scaleFactor, List<PageGridItem> innerList) {
			float diffNear = 0;
			float near = innerList[0].Near * scaleFactor;
			int roundedNear = (int)Math.Round(near);
			diffNear = near - roundedNear;
			int count = innerList.Count;
			int lastIndex = count - 1;
			for(int i = 0; i < count; i++) {
				PageGridItem item = innerList[i];
				float extent = ((item.Extent + diffNear) * scaleFactor);
				// Math.Round rounds halves to even. With factor 1.5, near 0 and extents 3 and 3,
				// item 0 gets 4.5→4 with a remainder of 0.5. Item 1 gets (3+0.5)*1.5=5.25→5, so
				// the total is 9.
				int roundedExtent = (int)Math.Round(extent);
				item.Near = roundedNear;
				item.Extent = roundedExtent;
				innerList[i] = item;
				roundedNear += roundedExtent;
				diffNear = extent - roundedExtent;
			}
			// A leftover remainder that rounds to 0 or below is dropped, and the last item is left
			// unchanged.
			int roundedDiffNear = (int)Math.Round(diffNear);
			if(count > 0 && roundedDiffNear > 0) {
				PageGridItem lastItem = innerList[lastIndex];
				lastItem.Extent += roundedDiffNear;
				innerList[lastIndex] = lastItem;
			}
			return innerList;
		}
	}
}
