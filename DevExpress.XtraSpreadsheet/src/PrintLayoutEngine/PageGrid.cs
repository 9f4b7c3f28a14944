/*
 * Presents one preliminary page grid, optionally preceded by a repeated-area (print titles) grid,
 * as an IPageSetGrid. Counts, extents and item enumeration include the repeated grid first when it
 * is present. Every lookup by near, far or model index returns the preliminary grid whatever the
 * argument. The two comparers let a binary search over PageGridItems match an item by model index
 * or by a position inside its span.
 */
using System;
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PreliminaryPageSetGrid : IPageSetGrid {
		readonly PageGrid preliminaryGrid;
		PageGrid repeatedAreaGrid;
		public PreliminaryPageSetGrid(PageGrid preliminaryGrid) {
			DevExpress.Utils.Guard.ArgumentNotNull(preliminaryGrid, "preliminaryGrid");
			this.preliminaryGrid = preliminaryGrid;
		}
		public PageGrid PreliminaryGrid { get { return preliminaryGrid; } }
		public PageGrid RepeatedAreaGrid { get { return repeatedAreaGrid; } set { repeatedAreaGrid = value; } }
		public bool HasRepeatedAreaGrid { get { return repeatedAreaGrid != null; } }
		/// <summary>
		/// Returns 0 when a repeated-area grid is set and -1 otherwise, matching the indexer's slot
		/// for that grid.
		/// </summary>
		public int RepeatedAreaGridIndex { get { return HasRepeatedAreaGrid ? 0 : -1; } }
		#region IPageSetGrid Members
		public int Count { get { return HasRepeatedAreaGrid ? 2 : 1; } }
		/// <summary>
		/// Index 0 yields the repeated grid only when one exists. Any other index, including
		/// out-of-range values, yields the preliminary grid.
		/// </summary>
		public PageGrid this[int index] { 
			get {
				if (HasRepeatedAreaGrid && index == 0)
					return repeatedAreaGrid;
				return preliminaryGrid;
			}
		}
		/// <summary>
		/// Sums both grids when the repeated grid is present. ActualExtent below does the same with
		/// actual extents.
		/// </summary>
		public int Extent { get { return preliminaryGrid.Extent + (HasRepeatedAreaGrid ? this.RepeatedAreaGrid.Extent : 0); } }
		public int ActualExtent { get { return preliminaryGrid.ActualExtent + (HasRepeatedAreaGrid ? this.RepeatedAreaGrid.ActualExtent : 0); } }
		public PageGrid GetFirstGridByNearGridIndex(int index) {
			return preliminaryGrid;
		}
		public PageGrid GetLastGridByFarGridIndex(int index) {
			return preliminaryGrid;
		}
		public PageGrid GetFirstGridByModelIndex(int modelIndex) {
			return preliminaryGrid;
		}
		public PageGrid GetLastGridByModelIndex(int modelIndex) {
			return preliminaryGrid;
		}
		/// <summary>
		/// Yields the repeated grid's items before the preliminary ones, the same order the indexer
		/// uses.
		/// </summary>
		public IEnumerable<PageGridItem> GetPageGridItemEnumerable() {
			if (HasRepeatedAreaGrid) {
                int repeatedAreaGridCount = repeatedAreaGrid.Count;
				for (int i = 0; i < repeatedAreaGridCount; i++)
					yield return repeatedAreaGrid[i];
			}
            int preliminaryGridCount = preliminaryGrid.Count;
			for (int i = 0; i < preliminaryGridCount; i++)
				yield return preliminaryGrid[i];
		}
		#endregion
	}
	public class PageGridItemModelIndexComparable : IComparable<PageGridItem> {
		readonly int modelIndex;
		public PageGridItemModelIndexComparable(int modelIndex) {
			this.modelIndex = modelIndex;
		}
		public int CompareTo(PageGridItem other) {
			// The sign is the item compared with the key. For key 5 and an item with ModelIndex 3,
			// Compare(5, 3) is 1, which is negated to -1, meaning the item lies before the key.
			return -Comparer<int>.Default.Compare(modelIndex, other.ModelIndex);
		}
	}
	public class PageGridItemPositionComparable : IComparable<PageGridItem> {
		int position;
		public PageGridItemPositionComparable(int position) {
			this.position = position;
		}
		/// <summary>
		/// Treats the item as the half-open span [Near, Far), with the sign from the item's side.
		/// With Near 10 and Far 20, position 10 gives 0, position 20 gives -1 (item before) and
		/// position 9 gives 1 (item after).
		/// </summary>
		public int CompareTo(PageGridItem other) {
			if (position < other.Near)
				return 1;
			if (position >= other.Far)
				return -1;
			return 0;
		}
	}
}
