/*
 * Splits a source row or column grid into page grids. Each time the page break check fires, a new
 * grid is begun, registered in the target PageSetGrid and its offset appended to the offset list,
 * so both stay index-aligned. When the context has a repeated area, its items are also gathered
 * into a separate grid that is copied to the start of each page until the area ends. That grid is
 * then registered once, and later content starts at its far edge. Shared progress lives in
 * PageSetGridBuilderState, which each Build clears.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.Office.History;
using DevExpress.Office.PInvoke;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Layout;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetGridBuilder {
		readonly PageSetGridBuilderState state = new PageSetGridBuilderState();
		PageSetGridBuilderContext context;
		PageSetGrid targetGrid;
		List<PageGridOffset> targetOffset;
		public void Build(PageGrid sourceGrid, PageSetGridBuilderContext context, PageSetGrid grid, List<PageGridOffset> offset) {
			// Null or empty input, a missing context or a non-positive page size leaves the grid
			// and offset list untouched.
			if (CheckEmptyGrid(sourceGrid, context))
				return;
			this.context = context;
			targetGrid = grid;
			targetOffset = offset;
			state.Clear();
			Setup();
			if (!context.RepeatedArea.IsEmpty) {
				ProcessingGridItemsAndRepeatedAreaGridItems(sourceGrid);
			} else {
				PageGridItemsWalker walker = new PageGridItemsWalker(sourceGrid, ProcessingGridItem, CheckPageBreak);
				ProcessingGridItemsCore(walker, sourceGrid, BeginSimpleGrid);
			}
		}
		void ProcessingGridItemsAndRepeatedAreaGridItems(PageGrid sourceGrid) {
			state.StartProcessingRepeatedArea();
			if (state.RepeatedAreaGrid == null)
				PreprocessRepeatedArea(sourceGrid, CheckPageBreak);
			PageGridItemsWalker walker = new PageGridItemsWalker(sourceGrid, ProcessingGridItemAndRepeatedAreaGridItem, CheckPageBreak);
			// While the repeated area is still being gathered, each page starts from a copy of
			// what has been gathered so far. The walker feeds every item to both the page and the
			// repeated area grid.
			if (state.ShouldProcessingRepeatedArea)
				do {
					BeginGridAndCopyRepeatedArea(sourceGrid);
					walker.Walk();
				} while (walker.ShouldProcessing && state.ShouldProcessingRepeatedArea);
			// Once the area is complete and items remain, the repeated grid is registered with its
			// offset. The page client area then begins at the repeated grid's far edge, and the
			// walker switches to plain processing.
			if (walker.ShouldProcessing) {
				targetGrid.RegisterRepeatedAreaGrid(state.RepeatedAreaGrid);
				targetOffset.Add(state.RepeatedAreaGridOffset);
				state.InitCurrentPageClientNear(targetGrid.RepeatedAreaGrid.Last.Far);
				walker.ChangeProcessing(ProcessingGridItem);
				ProcessingGridItemsCore(walker, sourceGrid, BeginSimpleGrid);
			}
		}
		void PreprocessRepeatedArea(PageGrid sourceGrid, Predicate<PageGridItem> endProcessing) {
		}
		void ProcessingGridItemsCore(PageGridItemsWalker walker, PageGrid sourceGrid, Action beginGrid) {
			do {
				beginGrid();
				walker.Walk();
			} while (walker.ShouldProcessing);
		}
		bool CheckEmptyGrid(PageGrid sourceGrid, PageSetGridBuilderContext context) {
			return
				sourceGrid == null || sourceGrid.Count == 0 ||
				context == null || !(context.PageSize > 0);
		}
		void Setup() {
			state.InitCurrentPageClientNear(0);
			state.InitCurrentPageClientSize(context.PageSize);
		}
		/// <summary>
		/// The grid and its offset are added together, keeping the target grid and offset list in
		/// step.
		/// </summary>
		void BeginSimpleGrid() {
			state.InitCurrentGrid();
			targetGrid.RegisterSimpleAreaGrid(state.CurrentGrid);
			targetOffset.Add(state.CurrentGridOffset);
		}
		void BeginGridAndCopyRepeatedArea(PageGrid sourceGrid) {
			state.InitCurrentGrid();
			state.CopyRepeatedAreaGridToCurrentGrid(sourceGrid);
			targetGrid.RegisterSimpleAreaGrid(state.CurrentGrid);
			targetOffset.Add(state.CurrentGridOffset);
		}
		void ProcessingGridItemAndRepeatedAreaGridItem(PageGridItem sourceItem) {
			ProcessingGridItem(sourceItem);
			ProcessingRepeatedAreaGridItem(sourceItem);
		}
		void ProcessingRepeatedAreaGridItem(PageGridItem sourceItem) {
			int rowOrColumnModelIndex = sourceItem.ModelIndex;
			PageModelInterval repeatedArea = context.RepeatedArea;
			// Repeated items are added as they pass, and reaching the area's last model index
			// closes it. An item beyond that index also closes it, which covers the case where the
			// last index itself never appears.
			if (repeatedArea.ContainsModelIndex(rowOrColumnModelIndex)) {
				if (state.RepeatedAreaGrid == null)
					state.InitRepeatedAreaGrid();
				state.PopulateRepeatedAreaGrid(sourceItem);
				if (rowOrColumnModelIndex == repeatedArea.LastModelIndex)
					state.EndProcessingRepeatedArea();
			} else if (rowOrColumnModelIndex > repeatedArea.LastModelIndex && state.ShouldProcessingRepeatedArea)
				state.EndProcessingRepeatedArea();
		}
		void ProcessingGridItem(PageGridItem sourceItem) {
			state.PopulateCurrentGrid(sourceItem);
		}
		bool CheckPageBreak(PageGridItem sourceItem) {
			// The break test receives the item's model index and the far edge the item would reach
			// on the current page, CurrentNear plus its extent.
			return context.PageBreaksChecker.CheckPageBreak(sourceItem.ModelIndex, state.CurrentNear + sourceItem.Extent);
		}
	}
}
