/*
 * Enumerates the pages of a page set that are not repeated-area pages, stopping once
 * PrintableCount of them have been passed. Current indexes the page set directly, so it is valid
 * only after MoveNext has returned true.
 */
using System.Collections.Generic;
using DevExpress.Office.Layout;
using DevExpress.Office.Utils;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PrintablePagesEnumeratorFromPageSet : IEnumerator<Page> {
		#region Fields
		readonly IPageSet pageSet;
		int currentPageIndex;
		int printablePageIndex;
		#endregion
		public PrintablePagesEnumeratorFromPageSet(IPageSet pageSet) {
			Guard.ArgumentNotNull(pageSet, "pageSet");
			this.pageSet = pageSet;
			this.Reset();
		}
		#region IEnumerator<Page>
		public Page Current { get { return pageSet[currentPageIndex]; } }
		#endregion
		#region IEnumerator
		object System.Collections.IEnumerator.Current { get { return Current; } }
		public bool MoveNext() {
			currentPageIndex++;
			for (; currentPageIndex < pageSet.Count; currentPageIndex++) {
				if(Current.IsRepeatedArea)
					continue;
				printablePageIndex++;
				// Example: with PrintableCount 2, the first two non-repeated pages give true and
				// the third gives false.
				return printablePageIndex < pageSet.PrintableCount;
			}
			return false;
		}
		#endregion
		public void Dispose() {
		}
		public void Reset() {
			this.printablePageIndex = -1;
			this.currentPageIndex = -1;
		}
	}
}
