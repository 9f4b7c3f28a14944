/*
 * Sets up and holds the state used to cut a sheet's preliminary grid into per-page grids along one
 * axis. The factory derives the usable page size as the client size minus the heading. It also
 * picks a page-break checker that honors manual breaks unless fit-to-page applies on that axis.
 * The walker feeds source items to a callback in runs, stopping each run where a predicate reports
 * a new page. The builder state collects those items into the current page grid and a
 * repeated-area grid, giving each item a fresh index and a running position.
 */
#region Using Directives

using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class AutoPageBreaksChecker : IPageBreaksChecker {
		readonly int pageSize;
		public AutoPageBreaksChecker(int pageSize) {
			Guard.ArgumentNonNegative(pageSize, "pageSize");
			this.pageSize = pageSize;
		}
		/// <summary>
		/// A break happens when the item's far edge passes the page size. An item that ends exactly
		/// at the page size still fits.
		/// </summary>
		public virtual bool CheckPageBreak(int gridItemModelIndex, int gridItemFar) {
			return gridItemFar > pageSize; 
		}
	}
	public class ManualAndAutoPageBreaksChecker : AutoPageBreaksChecker {
		readonly PageBreakCollection pageBreaks;
		public ManualAndAutoPageBreaksChecker(PageBreakCollection pageBreaks, int pageSize)
			: base(pageSize) {
			Guard.ArgumentNotNull(pageBreaks, "pageBreaks");
			this.pageBreaks = pageBreaks;
		}
		public override bool CheckPageBreak(int gridItemModelIndex, int gridItemFar) {
			// A manual break registered at the item's model index also forces a break, in addition
			// to overflow.
			return base.CheckPageBreak(gridItemModelIndex, gridItemFar) || pageBreaks.Contains(gridItemModelIndex);
		}
	}

	public class PageGridItemsWalker {
		readonly PageGrid sourceGrid;
		readonly Predicate<PageGridItem> endProcessing;
		
		Action<PageGridItem> processing;
		/// <summary>
		/// Source indices of the current run. The constructor sets the last processed index to one
		/// before ActualFirstIndex, so the first Walk begins at the first actual item.
		/// </summary>
		int startProcessedIndex;
		int lastProcessedIndex = -1;
		public PageGridItemsWalker(PageGrid sourceGrid, Action<PageGridItem> processing, Predicate<PageGridItem> endProcessing) {
			Guard.ArgumentNotNull(sourceGrid, "sourceGrid");
			Guard.ArgumentPositive(sourceGrid.Count, "sourceGrid.Count");
			Guard.ArgumentNotNull(processing, "processing");
			Guard.ArgumentNotNull(endProcessing, "endProcess");
			this.sourceGrid = sourceGrid;
			this.processing = processing;
			this.endProcessing = endProcessing;
			this.lastProcessedIndex = sourceGrid.ActualFirstIndex - 1;
		}

		public int StartProcessedIndex { get { return startProcessedIndex; } }
		public int LastProcessedIndex { get { return lastProcessedIndex; } }
		/// <summary>
		/// True while some actual items are still unprocessed.
		/// </summary>
		public bool ShouldProcessing { get { return lastProcessedIndex < sourceGrid.ActualLastIndex; } }

		/// <summary>
		/// Swaps the callback between runs, so successive runs can send items to different targets.
		/// </summary>
		public void ChangeProcessing(Action<PageGridItem> processing) {
			Guard.ArgumentNotNull(processing, "processing");
			this.processing = processing;
		}
		public void Walk() {
			if (!ShouldProcessing)
				return;
			// The first item of each run is processed without consulting endProcessing. A run
			// therefore always advances, even when that item is the one that stopped the previous
			// run.
			startProcessedIndex = lastProcessedIndex + 1;
			ProcessingItem(sourceGrid[startProcessedIndex], startProcessedIndex);
			for (int i = startProcessedIndex + 1; i <= sourceGrid.ActualLastIndex; i++) {
				PageGridItem sourceItem = sourceGrid[i];
				// The stopping item is left unprocessed and lastProcessedIndex stays before it, so
				// the next Walk starts at that item.
				if (endProcessing(sourceItem))
					return;
				ProcessingItem(sourceItem, i);
			}
		}
		void ProcessingItem(PageGridItem sourceItem, int index) {
			processing(sourceItem);
			lastProcessedIndex = index;
		}
	}
	/// <summary>
	/// Bundles the break checker, the usable page size and the repeated interval for one axis. The
	/// repeated area stays Empty until it is set.
	/// </summary>
	public class PageSetGridBuilderContext {
		readonly IPageBreaksChecker pageBreaksChecker;
		readonly int pageSize;
		PageModelInterval repeatedArea;
		public PageSetGridBuilderContext(IPageBreaksChecker pageBreaksChecker, int pageSize) {
			Guard.ArgumentNotNull(pageBreaksChecker, "pageBreaksChecker");
			Guard.ArgumentNonNegative(pageSize, "pageSize");
			this.pageBreaksChecker = pageBreaksChecker;
			this.pageSize = pageSize;
			this.repeatedArea = PageModelInterval.Empty;
		}

		public PageModelInterval RepeatedArea { get { return repeatedArea; } set { repeatedArea = value; } }
		public IPageBreaksChecker PageBreaksChecker { get { return pageBreaksChecker; } }
		public int PageSize { get { return pageSize; } }
	}
	public static class PageSetGridBuilderContextFactory {
		public static PageSetGridBuilderContext CreateForColumnGrid(Worksheet sheet, Size headingSize, Rectangle pageClientBounds, RepeatedAreaPageModelInterval repeatedArea) {
			Guard.ArgumentNotNull(sheet, "sheet");
			PrintSetup printSetup = sheet.PrintSetup;
			bool fitToPage = printSetup.FitToPage && (printSetup.FitToWidth > 0);
			// Columns use widths and column breaks. Fit-to-page counts only when a positive page
			// count is set for width.
			return CreateCore(sheet.ColumnBreaks, headingSize.Width, pageClientBounds.Width, fitToPage, repeatedArea.Column);
		}
		public static PageSetGridBuilderContext CreateForRowGrid(Worksheet sheet, Size headingSize, Rectangle pageClientBounds, RepeatedAreaPageModelInterval repeatedArea) {
			Guard.ArgumentNotNull(sheet, "sheet");
			PrintSetup printSetup = sheet.PrintSetup;
			bool fitToPage = printSetup.FitToPage && (printSetup.FitToHeight > 0);
			return CreateCore(sheet.RowBreaks, headingSize.Height, pageClientBounds.Height, fitToPage, repeatedArea.Row);
		}
		static PageSetGridBuilderContext CreateCore(PageBreakCollection breaks, int headingSize, int pageClientSize, bool fitToPage, PageModelInterval repeatedArea) {
			// The usable page size is the client extent minus the heading, e.g. 1000 - 50 = 950. A
			// heading larger than the client gives a negative size, which the checker and context
			// guards reject.
			int pageSize = pageClientSize - headingSize;
			IPageBreaksChecker checker = CreatePageBreaksChecker(breaks, fitToPage, pageSize);
			PageSetGridBuilderContext result = new PageSetGridBuilderContext(checker, pageSize);
			result.RepeatedArea = repeatedArea;
			return result;
		}
		static IPageBreaksChecker CreatePageBreaksChecker(PageBreakCollection breaks, bool fitToPage, int pageSize) {
			// With fit-to-page, only overflow breaks pages and manual breaks are ignored.
			if (fitToPage)
				return new AutoPageBreaksChecker(pageSize);
			return new ManualAndAutoPageBreaksChecker(breaks, pageSize);
		}
	}
	/// <summary>
	/// Mutable state used while building page grids: the grid being filled, the repeated-area grid,
	/// their offsets into the source grid, and running positions. InitCurrentPageClientNear must be
	/// called before InitCurrentGrid or InitRepeatedAreaGrid, because both start their position
	/// from it. Clear resets every field to its default.
	/// </summary>
	public class PageSetGridBuilderState {
		PageGrid currentGrid;
		PageGridOffset currentGridOffset;
		PageGrid repeatedAreaGrid;
		PageGridOffset repeatedAreaGridOffset;
		int currentNear;
		int currentRepeatedAreaNear;
		int currentPageClientNear;
		int currentPageClientSize;
		bool shouldProcessingRepeatedArea;

		public PageGrid CurrentGrid { get { return currentGrid; } }
		public PageGridOffset CurrentGridOffset { get { return currentGridOffset; } }
		public PageGrid RepeatedAreaGrid { get { return repeatedAreaGrid; } }
		public PageGridOffset RepeatedAreaGridOffset { get { return repeatedAreaGridOffset; } }
		public int CurrentNear { get { return currentNear; } }
		public int CurrentRepeatedAreaNear { get { return currentRepeatedAreaNear; } }
		public int CurrentPageClientNear { get { return currentPageClientNear; } }
		public int CurrentPageClientSize { get { return currentPageClientSize; } }
		public bool ShouldProcessingRepeatedArea { get { return shouldProcessingRepeatedArea; } }

		public void InitCurrentPageClientSize(int clientSize) { this.currentPageClientSize = clientSize; }
		public void InitCurrentPageClientNear(int clientNear) { this.currentPageClientNear = clientNear; }
		public void InitCurrentGrid() {
			this.currentGrid = new PageGrid();
			this.currentGridOffset = new PageGridOffset();
			this.currentNear = currentPageClientNear;
		}
		public void InitRepeatedAreaGrid() {
			this.repeatedAreaGrid = new PageGrid();
			this.repeatedAreaGridOffset = new PageGridOffset();
			this.currentRepeatedAreaNear = currentPageClientNear;
		}
		public void PopulateCurrentGrid(PageGridItem sourceItem) {
			int count = currentGrid.Count;
			// The first item records where this grid starts in the source grid. If a repeated grid
			// exists, its extent is subtracted, e.g. source Near 600 with repeated extent 100
			// gives 500. If the repeated grid was copied in first, Count is already nonzero and
			// the offset set by that copy is kept.
			if (count == 0) {
				currentGridOffset.FirstPreliminaryGridIndex = sourceItem.Index;
				currentGridOffset.FirstPreliminaryGridOffset = sourceItem.Near;
				if (repeatedAreaGrid != null)
					currentGridOffset.FirstPreliminaryGridOffset -= repeatedAreaGrid.Extent;
			}
			PopulateCurrentGridCore(sourceItem.ModelIndex, sourceItem.Extent);
		}
		void PopulateCurrentGridCore(int modelIndex, int extent) { 
			// Items get consecutive indices and sit end to end: each Near is the running position,
			// which then grows by the item's extent.
			PageGridItem item = CreateGridItem(currentGrid.Count, modelIndex, this.currentNear, extent);
			currentGrid.Add(item);
			currentNear += extent;
		}
		/// <summary>
		/// Finds the repeated grid's first model index in the source grid and sets the offset to
		/// that item's Near minus the repeated extent, e.g. 300 - 120 = 180. When the difference is
		/// negative, the offset is left unchanged.
		/// </summary>
		void InitCurrentOffsetFromRepeatedAreaGrid(PageGrid sourceGrid) {
			currentGridOffset.FirstPreliminaryGridIndex = sourceGrid.TryCalculateIndex(repeatedAreaGrid.First.ModelIndex);
			int repeatedAreaGridExtent = repeatedAreaGrid.Extent;
			int firstPreliminaryGridIndexExtent = sourceGrid[currentGridOffset.FirstPreliminaryGridIndex].Near;
			int diff = firstPreliminaryGridIndexExtent - repeatedAreaGridExtent;
			bool needAppendDifferenceBetweenExtents = diff < 0;
			if (!needAppendDifferenceBetweenExtents)
				currentGridOffset.FirstPreliminaryGridOffset = diff;
		}
		public void PopulateRepeatedAreaGrid(PageGridItem sourceItem) {
			int count = repeatedAreaGrid.Count;
			// As with the current grid, the first item fixes the source index and position this
			// grid starts from.
			if (count == 0) {
				repeatedAreaGridOffset.FirstPreliminaryGridIndex = sourceItem.Index;
				repeatedAreaGridOffset.FirstPreliminaryGridOffset = sourceItem.Near;
			}
			PageGridItem item = CreateGridItem(count, sourceItem.ModelIndex, this.currentRepeatedAreaNear, sourceItem.Extent);
			repeatedAreaGrid.Add(item);
			currentRepeatedAreaNear += sourceItem.Extent;
		}
		public void StartProcessingRepeatedArea() { shouldProcessingRepeatedArea = true; }
		public void EndProcessingRepeatedArea() { shouldProcessingRepeatedArea = false; }
		PageGridItem CreateGridItem(int index, int modelIndex, int near, int extent) {
			return new PageGridItem { Index = index, ModelIndex = modelIndex, Near = near, Extent = extent };
		}
		/// <summary>
		/// Does nothing when there is no repeated grid. Otherwise it sets the offset and appends
		/// copies of the repeated items after whatever the current grid already holds, advancing
		/// the running position.
		/// </summary>
		public void CopyRepeatedAreaGridToCurrentGrid(PageGrid sourceGrid) {
			if (repeatedAreaGrid == null)
				return;
			InitCurrentOffsetFromRepeatedAreaGrid(sourceGrid);
			for (int i = 0; i < repeatedAreaGrid.Count; i++) {
				PageGridItem item = repeatedAreaGrid[i];
				PopulateCurrentGridCore(item.ModelIndex, item.Extent);
			}
		}
		public void Clear() {
			this.currentGrid = null;
			this.currentGridOffset = null;
			this.repeatedAreaGrid = null;
			this.repeatedAreaGridOffset = null;
			this.currentNear = 0;
			this.currentRepeatedAreaNear = 0;
			this.currentPageClientNear = 0;
			this.currentPageClientSize = 0;
			this.shouldProcessingRepeatedArea = false;
		}
	}
}
