/*
 * Maps a box laid out on the single preliminary page onto the range of printed pages it touches.
 * Build checks the four grids for null and hands off to BuildCore. Each subclass implements
 * BuildCore by clamping the box's clip indexes to the preliminary grid's actual items, then
 * converting each edge to a target page index through the protected helpers. Those helpers find
 * the preliminary page grid holding an index, read that item's model index, and ask the target
 * page-set grid for the page holding it, searching from the near or the far side. The resulting
 * PageRange uses page columns as Left/Right and page rows as Top/Bottom.
 */
using System;
using System.Linq;
using DevExpress.Office;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region PageRangeBuilderBase
	/// <summary>
	/// T is the box type; each PageSetComplexBoxesBuilder creates one builder and reuses it for
	/// every box of that type.
	/// </summary>
	public abstract class PageRangeBuilderBase<T> {
		protected abstract PageRange BuildCore(T box, PreliminaryPageSetGrid preliminaryGridColumns, PreliminaryPageSetGrid preliminaryGridRows, PageSetGrid targetGridColumns, PageSetGrid targetGridRows);

		/// <summary>
		/// Only the grids are checked; the box is passed through as given. In the shown code,
		/// callers treat a result whose Top or Left is -1 as touching no page.
		/// </summary>
		public PageRange Build(T box, PreliminaryPageSetGrid preliminaryGridColumns, PreliminaryPageSetGrid preliminaryGridRows, PageSetGrid targetGridColumns, PageSetGrid targetGridRows) {
			Guard.ArgumentNotNull(preliminaryGridColumns, "preliminaryGridColumns");
			Guard.ArgumentNotNull(preliminaryGridRows, "preliminaryGridRows");
			Guard.ArgumentNotNull(targetGridColumns, "targetGridColumns");
			Guard.ArgumentNotNull(targetGridRows, "targetGridRows");

			return BuildCore(box, preliminaryGridColumns, preliminaryGridRows, targetGridColumns, targetGridRows);
		}

		/// <summary>
		/// Used for left and top edges: it picks the preliminary grid matched from the near side of
		/// the index and searches the target grid from the near side too.
		/// </summary>
		protected int TryGetFirstTargetGridIndex(int preliminaryGridIndex, PreliminaryPageSetGrid preliminaryGrid, PageSetGrid targetGrid) {
			PageGrid preliminaryCellGrid = preliminaryGrid.GetFirstGridByNearGridIndex(preliminaryGridIndex);
			int modelIndex = GetGridModelIndex(preliminaryCellGrid, preliminaryGridIndex);
			return targetGrid.TryGetGridIndexByModelIndexFromNear(modelIndex);
		}
		/// <summary>
		/// Mirror of the near-edge lookup for right and bottom edges, matching and searching from
		/// the far side.
		/// </summary>
		protected int TryGetLastTargetGridIndex(int preliminaryGridIndex, PreliminaryPageSetGrid preliminaryGrid, PageSetGrid targetGrid) {
			PageGrid preliminaryCellGrid = preliminaryGrid.GetLastGridByFarGridIndex(preliminaryGridIndex);
			int modelIndex = GetGridModelIndex(preliminaryCellGrid, preliminaryGridIndex);
			return targetGrid.TryGetGridIndexByModelIndexFromFar(modelIndex);
		}
		/// <summary>
		/// Returns -1 when the span's first and last indexes fall in different preliminary grids.
		/// Otherwise it asks the target grid for a repeated-area page index for the model-index
		/// pair. Callers combine the result with Math.Max, so -1 never lowers an edge: last 2 with
		/// repeated -1 stays 2, while repeated 4 gives 4.
		/// </summary>
		protected int TryGetRepeatedAreaTargetGridIndex(int firstPreliminaryGridIndex, int lastPreliminaryGridIndex, PreliminaryPageSetGrid preliminaryGrid, PageSetGrid targetGrid) {
			PageGrid firstPreliminaryGrid = preliminaryGrid.GetFirstGridByNearGridIndex(firstPreliminaryGridIndex);
			PageGrid lastPreliminaryGrid = preliminaryGrid.GetLastGridByFarGridIndex(lastPreliminaryGridIndex);

			if (firstPreliminaryGrid != lastPreliminaryGrid)
				return -1;

			int firstModelIndex = GetGridModelIndex(firstPreliminaryGrid, firstPreliminaryGridIndex);
			int lastModelIndex = GetGridModelIndex(lastPreliminaryGrid, lastPreliminaryGridIndex);
			return targetGrid.TryGetRepeatedAreaGridIndex(firstModelIndex, lastModelIndex);
		}

		/// <summary>
		/// Virtual so a builder whose inputs are not plain grid item indexes can resolve them
		/// first; the drawing-object builder overrides it.
		/// </summary>
		protected virtual int GetGridModelIndex(PageGrid grid, int index) {
			return grid[index].ModelIndex;
		}
	}
	#endregion

	#region LongTextCellBoxPageRangeBuilder
	public class LongTextCellBoxPageRangeBuilder : PageRangeBuilderBase<LongTextCellBox> {
		protected override PageRange BuildCore(LongTextCellBox box, PreliminaryPageSetGrid preliminaryGridColumns, PreliminaryPageSetGrid preliminaryGridRows, PageSetGrid targetGridColumns, PageSetGrid targetGridRows) {
			PageGrid gridColumns = preliminaryGridColumns.PreliminaryGrid;
			// Clamping keeps lookups inside the printable items: with ClipFirstColumnIndex 0 and
			// ActualFirstIndex 3, the lookup starts at 3.
			int firstColumnIndex = TryGetFirstTargetGridIndex(Math.Max(box.ClipFirstColumnIndex, gridColumns.ActualFirstIndex), preliminaryGridColumns, targetGridColumns);
			int lastColumnIndex = TryGetLastTargetGridIndex(Math.Min(box.ClipLastColumnIndex, gridColumns.ActualLastIndex), preliminaryGridColumns, targetGridColumns);

			PageGrid gridRows = preliminaryGridRows.PreliminaryGrid;
			int firstRowIndex = TryGetFirstTargetGridIndex(Math.Max(box.ClipFirstRowIndex, gridRows.ActualFirstIndex), preliminaryGridRows, targetGridRows);
			int lastRowIndex = TryGetLastTargetGridIndex(Math.Min(box.ClipLastRowIndex, gridRows.ActualLastIndex), preliminaryGridRows, targetGridRows);

			// A -1 from any lookup passes straight into the range, and the complex boxes builder
			// then skips the box.
			return PageRange.FromLTRB(firstColumnIndex, firstRowIndex, lastColumnIndex, lastRowIndex);
		}
	}
	#endregion

	#region MergedCellsTextBoxPageRangeBuilder
	public class MergedCellsTextBoxPageRangeBuilder : PageRangeBuilderBase<MergedCellsTextBox> {
		protected override PageRange BuildCore(MergedCellsTextBox box, PreliminaryPageSetGrid preliminaryGridColumns, PreliminaryPageSetGrid preliminaryGridRows, PageSetGrid targetGridColumns, PageSetGrid targetGridRows) {
			PageGrid gridColumns = preliminaryGridColumns.PreliminaryGrid;
			int firstColumnIndex = TryGetFirstTargetGridIndex(Math.Max(box.ClipFirstColumnIndex, gridColumns.ActualFirstIndex), preliminaryGridColumns, targetGridColumns);
			int lastColumnIndex = TryGetLastTargetGridIndex(Math.Min(box.ClipLastColumnIndex, gridColumns.ActualLastIndex), preliminaryGridColumns, targetGridColumns);

			// When the clamped span lies within a single preliminary grid, the range is extended
			// to the repeated-area page index if that index is larger.
			int repeatedAreaLastColumnIndex = TryGetRepeatedAreaTargetGridIndex(Math.Max(box.ClipFirstColumnIndex, gridColumns.ActualFirstIndex), Math.Min(box.ClipLastColumnIndex, gridColumns.ActualLastIndex), preliminaryGridColumns, targetGridColumns);
			lastColumnIndex = Math.Max(lastColumnIndex, repeatedAreaLastColumnIndex);

			PageGrid gridRows = preliminaryGridRows.PreliminaryGrid;
			int firstRowIndex = TryGetFirstTargetGridIndex(Math.Max(box.ClipFirstRowIndex, gridRows.ActualFirstIndex), preliminaryGridRows, targetGridRows);
			int lastRowIndex = TryGetLastTargetGridIndex(Math.Min(box.ClipLastRowIndex, gridRows.ActualLastIndex), preliminaryGridRows, targetGridRows);

			// Same step for rows; the variable named for columns is reused here to hold the row
			// result.
			repeatedAreaLastColumnIndex = TryGetRepeatedAreaTargetGridIndex(Math.Max(box.ClipFirstRowIndex, gridRows.ActualFirstIndex), Math.Min(box.ClipLastRowIndex, gridRows.ActualLastIndex), preliminaryGridRows, targetGridRows);
			lastRowIndex = Math.Max(lastRowIndex, repeatedAreaLastColumnIndex);

			return PageRange.FromLTRB(firstColumnIndex, firstRowIndex, lastColumnIndex, lastRowIndex);
		}
	}
	#endregion
}
