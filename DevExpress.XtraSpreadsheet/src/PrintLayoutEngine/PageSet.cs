/*
 * Holds the pages built for one print range in order, and works out how many of them print.
 * PrintableCount is computed on first read and cached. It scans backwards for the last page that
 * is not a repeated-area page and either has content or, when a print area is set, has a corner
 * cell in the print range. RepeatedAreaPageCount is subtracted from that position, so the builder
 * must set it before PrintableCount is first read.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSet : IPageSet {
		#region Fields
		ChunkedList<Page> innerList;
		readonly CellRange printRange;
		readonly PagePrintInfo info;
		int printableCount;
		#endregion
		public PageSet(CellRange printRange, PagePrintInfo info) {
			Guard.ArgumentNotNull(printRange, "printRange");
			this.printRange = printRange;
			this.info = info;
			// -1 marks the count as not yet computed. Pages added after the first read of
			// PrintableCount do not refresh the cached value.
			this.printableCount = -1;
			this.innerList = new ChunkedList<Page>();
		}
		#region Properties
		public Page this[int index] { get { return innerList[index]; } }
		public int Count { get { return innerList.Count; } }
		public CellRange PrintRange { get { return printRange; } }
		public PagePrintInfo Info { get { return info; } }
		public InternalSheetBase Sheet { get { return (InternalSheetBase)printRange.Worksheet; } }
		public int PrintableCount {
			get {
				if (printableCount >= 0)
					return printableCount;
				printableCount = CalculatePrintablePagesCount();
				return printableCount;
			}
		}
		public int RepeatedAreaPageCount { get; set; }
		#endregion
		public void AddPage(Page page) {
			innerList.Add(page);
		}
		/// <summary>
		/// Example: with RepeatedAreaPageCount 1 and the last qualifying page at index 3, the
		/// result is 3 - 1 + 1 = 3. An empty list, or one where no page qualifies, gives 0.
		/// </summary>
		int CalculatePrintablePagesCount() {
			int count = innerList.Count;
			for (int i = count - 1; i >= 0; i--) {
				Page page = innerList[i];
				if(!page.IsRepeatedArea && CheckPrintablePage(page))
					return i - RepeatedAreaPageCount + 1;
			}
			return 0;
		}
		/// <summary>
		/// A page with content always qualifies. An empty page qualifies only when a print area
		/// exists and one of its four corner cells lies in the print range. An empty page whose
		/// corners all fall outside the range is not counted, even if its middle overlaps the
		/// range.
		/// </summary>
		bool CheckPrintablePage(Page page) {
			if (!page.Content.IsEmpty)
				return true;
			if (!info.HasPrintArea)
				return false;
			PageGrid gridColumns = page.GridColumns;
			PageGrid gridRows = page.GridRows;
			int pageLeftColumnModelIndex = gridColumns.First.ModelIndex;
			int pageRightColumnModelIndex = gridColumns.Last.ModelIndex;
			int pageTopRowModelIndex = gridRows.First.ModelIndex;
			int pageBottomRowModelIndex = gridRows.Last.ModelIndex;
			return printRange.ContainsCell(pageLeftColumnModelIndex, pageTopRowModelIndex) ||
				printRange.ContainsCell(pageRightColumnModelIndex, pageTopRowModelIndex) ||
				printRange.ContainsCell(pageLeftColumnModelIndex, pageBottomRowModelIndex) ||
				printRange.ContainsCell(pageRightColumnModelIndex, pageBottomRowModelIndex);
		}
		#region IEnumerable implementation
		IEnumerator IEnumerable.GetEnumerator() {
			return innerList.GetEnumerator();
		}
		#endregion
		#region IEnumerable<Page> Members
		public IEnumerator<Page> GetEnumerator() {
			return innerList.GetEnumerator();
		}
		#endregion
	}
}
