/*
 * Keeps the pages of a sheet in a plain list, alongside the sheet and print info it was created
 * for. Pages are appended through AddPage, and the printable count comes from a scan of page
 * content rather than a print range.
 */
using System.Collections.Generic;
using DevExpress.Office.Layout;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class SimplePageSet : List<Page>, IPageSet {
		#region Fields
		readonly InternalSheetBase sheet;
		readonly PagePrintInfo info;
		#endregion
		/// <summary>
		/// The sheet must not be null, while info is stored as given without a check.
		/// </summary>
		public SimplePageSet(InternalSheetBase sheet, PagePrintInfo info) {
			Guard.ArgumentNotNull(sheet, "sheet");
			this.sheet = sheet;
			this.info = info;
		}
		/// <summary>
		/// Counts every page with content and is recomputed on each read.
		/// </summary>
		public int PrintableCount { get { return CalculatePrintableCount(); } }
		public PagePrintInfo Info { [System.Diagnostics.DebuggerStepThrough]get { return info; } }
		public InternalSheetBase Sheet { [System.Diagnostics.DebuggerStepThrough]get { return sheet; } }
		public void AddPage(Page page) {
			Add(page);
		}
		/// <summary>
		/// Unlike PageSet, empty pages between printed ones are not counted, and no print area is
		/// consulted. An empty set gives 0.
		/// </summary>
		int CalculatePrintableCount() {
			int result = 0;
			foreach (Page page in this) {
				if (!page.Content.IsEmpty)
					result++;
			}
			return result;
		}
	}
}
