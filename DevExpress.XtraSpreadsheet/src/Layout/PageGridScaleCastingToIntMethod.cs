/*
 * Rescales grid items in place by truncating each scaled extent and laying the items end to end
 * from the truncated scaled start of the first item.
 */
using DevExpress.XtraSpreadsheet.Layout;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class PageGridScaleCastingToIntMethod : IPageGridScaleMethod {
		public List<PageGridItem> Scale(float scaleFactor, List<PageGridItem> innerList) {
			// Requires a non-empty list, since item 0 is read without a count check.
			float near = innerList[0].Near * scaleFactor;
			int intNear = (int)near;
			int count = innerList.Count;
			for(int i = 0; i < count; i++) {
					PageGridItem item = innerList[i];
					// Truncation drops fractions, so the total can shrink: with factor 1.5 and
					// extents 3 and 3, each becomes 4, for a total of 8 instead of 9.
					float extent = item.Extent * scaleFactor;
					int intExtent = (int)extent;
					item.Near = intNear;
					item.Extent = intExtent;
					innerList[i] = item;
					intNear += intExtent;
			}
			return innerList;
		}
	}
}
