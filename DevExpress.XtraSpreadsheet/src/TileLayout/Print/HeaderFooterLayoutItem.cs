/*
 * Groups the left, center and right sections of one header or footer and passes a total page count
 * to each section that exists.
 */
using DevExpress.Office.Layout;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
using System.Drawing.Design;

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {
	#region HeaderFooterLayoutItem
	public class HeaderFooterLayoutItem {
		/// <summary>
		/// Set from the parser and only reported here; UpdateTotalPageTag does not consult it.
		/// </summary>
		readonly bool hasTotalPages;
		readonly HeaderFooterItem left;
		readonly HeaderFooterItem center;
		readonly HeaderFooterItem right;
		public HeaderFooterLayoutItem(HeaderFooterItem left, HeaderFooterItem center, HeaderFooterItem right, bool hasTotalPages) {
			this.left = left;
			this.center = center;
			this.right = right;
			this.hasTotalPages = hasTotalPages;
		}

		#region Properties
		public bool HasTotalPages { get { return hasTotalPages; } }
		public HeaderFooterItem Left { get { return left; } }
		public HeaderFooterItem Center { get { return center; } }
		public HeaderFooterItem Right { get { return right; } }
		#endregion
		/// <summary>
		/// Null sections are skipped, so an item with only a center section updates just that one.
		/// </summary>
		public void UpdateTotalPageTag(int totalPagesCount) {
			UpdateTotalPageTag(left, totalPagesCount);
			UpdateTotalPageTag(center, totalPagesCount);
			UpdateTotalPageTag(right, totalPagesCount);
		}
		void UpdateTotalPageTag(HeaderFooterItem item, int totalPagesCount) {
			if (item != null)
				item.UpdateTotalPageTag(totalPagesCount);
		}
	}
	#endregion
}
