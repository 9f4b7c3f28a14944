/*
 * Enumerates the printable pages of a list of page sets in order, handing each set to its own
 * per-set enumerator and moving to the next set when one runs out. The total is the sum of every
 * set's PrintableCount, taken lazily on the first MoveNext, and enumeration stops once that many
 * pages were returned.
 */
using System.Collections;
using DevExpress.Utils;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region PrintablePagesEnumerator
	public class PrintablePagesEnumerator : IEnumerator<Page> {
		readonly IList<IPageSet> pageLayout;
		int pagesCount;
		int currentPageIndex;
		int currentPageSetIndex;
		PrintablePagesEnumeratorFromPageSet currentPageSetEnumerator;
		public PrintablePagesEnumerator(IList<IPageSet> pageLayout) {
			Guard.ArgumentNotNull(pageLayout, "pageLayout");
			this.pageLayout = pageLayout;
			Reset();
		}
		public int CurrentPageIndex { get { return currentPageIndex; } }
		/// <summary>
		/// Valid only after MoveNext has returned true.
		/// </summary>
		public Page Current { get { return currentPageSetEnumerator.Current; } }
		public int PagesCount { get { return pagesCount; } }
		public Model.InternalSheetBase CurrentSheet { get { return CurrentPageSet.Sheet; } }
		public RepeatedArea CurrentRepeatedArea { get { return Current.GetRepeatedArea(CurrentPageSet); } }
		public PagePrintInfo CurrentPagePrintInfo { get { return CurrentPageSet.Info; } }
		IPageSet CurrentPageSet { get { return pageLayout[currentPageSetIndex]; } }
		#region IEnumerator<Page> Members
		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext() {
			// -1 marks a count not yet computed; Reset sets it back.
			if (pagesCount == -1)
				pagesCount = GetPrintablePagesCount();
			currentPageIndex++;
			// The total bounds the walk even if per-set enumerators could yield more.
			if (currentPageIndex >= pagesCount)
				return false;
			if (currentPageSetIndex == -1)
				return ChangePageSet();
			if (currentPageSetEnumerator.MoveNext()) 
				return true;
			return ChangePageSet();
		}
		/// <summary>
		/// Advances to the next set, skipping any whose enumerator yields no page; returns false
		/// once the sets are used up.
		/// </summary>
		bool ChangePageSet() {
			do {
				currentPageSetIndex++;
				if (currentPageSetIndex >= pageLayout.Count)
					return false;
				currentPageSetEnumerator = new PrintablePagesEnumeratorFromPageSet(CurrentPageSet);
			} while (!currentPageSetEnumerator.MoveNext());
			return true;
		}
		int GetPrintablePagesCount() {
			int result = 0;
			int pageLayoutCount = pageLayout.Count;
			for (int i = 0; i < pageLayoutCount; i++)
				result += pageLayout[i].PrintableCount;
			return result;
		}
		public void Dispose() {
		}
		public void Reset() {
			currentPageSetEnumerator = null;
			currentPageSetIndex = -1;
			currentPageIndex = -1;
			pagesCount = -1;
		}
		#endregion
	}
	#endregion
}
