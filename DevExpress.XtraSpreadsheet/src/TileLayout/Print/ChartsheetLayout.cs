/*
 * Holds a chartsheet's print layout, meaning its page info and header/footer, and exposes it
 * through ISheetLayout. The scale factor is fixed at 1 and there is a one-entry page sequence, so
 * no separate pagination is involved.
 */
using DevExpress.XtraSpreadsheet.Model;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Drawing.Printing;

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {
	#region ChartsheetLayout
	public class ChartsheetLayout : ChartsheetLayoutBase, ISheetLayout {
		PageInfo pageInfo;
		HeaderFooterLayout headerFooter;
		public ChartsheetLayout(Chartsheet chartsheet)
			: base(chartsheet) {
		}
		public PageInfo PageInfo {
			get { return pageInfo; }
			set { pageInfo = value; }
		}
		public HeaderFooterLayout HeaderFooter {
			get { return headerFooter; }
			set { headerFooter = value; }
		}
		InternalSheetBase ISheetLayout.Sheet { get { return Chartsheet; } }
		/// <summary>
		/// Yields exactly one element, which is null, so iterating callers see one page but must
		/// not dereference it.
		/// </summary>
		IEnumerable<Page> ISheetLayout.Pages { get { yield return null; } }
		float ISheetLayout.ScaleFactor { get { return 1; } }
	}
	#endregion

}
