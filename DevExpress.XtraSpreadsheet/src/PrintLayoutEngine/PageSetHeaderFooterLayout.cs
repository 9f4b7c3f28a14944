/*
 * Maps sheet names to their header and footer page layouts.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetHeaderFooterLayout {
		/// <summary>
		/// Null until Init and again after Clear; GetPageLayout returns null while it is unset.
		/// </summary>
		Dictionary<string, PageHeaderFooterLayout> innerTable;
		public PageHeaderFooterLayout GetPageLayout(string sheetName) {
			if (innerTable == null)
				return null;
			PageHeaderFooterLayout pageLayout;
			if (!innerTable.TryGetValue(sheetName, out pageLayout))
				return null;
			return pageLayout;
		}
		public void Init() {
			this.innerTable = new Dictionary<string, PageHeaderFooterLayout>();
		}
		/// <summary>
		/// Requires a prior Init. Dictionary.Add throws when the sheet name has already been added.
		/// </summary>
		public void Add(string sheetName, PageHeaderFooterLayout pageLayout) {
			innerTable.Add(sheetName, pageLayout);
		}
		public void Clear() {
			if (innerTable == null)
				return;
			innerTable.Clear();
			innerTable = null;
		}
	}
}
