/*
 * Keeps the ordered page grids of one sheet axis and finds which grid holds a given model index.
 * Grids are appended in order, and one of them may be marked as the repeated-area grid. Both
 * lookups treat that grid apart from the others by searching the grids before it and after it
 * separately. The near lookup binary-searches each side, which needs those grids to be sorted by
 * model range. The far lookup scans backwards and checks the repeated grid between its two sides.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using DevExpress.Utils;

#endregion

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetGrid : IPageSetGrid {
		readonly List<PageGrid> innerList;
		/// <summary>
		/// -1 means there is no repeated-area grid; otherwise it is the list position where that
		/// grid was added.
		/// </summary>
		int repeatedAreaGridIndex = -1;

		#region PageGridModelIndexComparable
		/// <summary>
		/// Compares a model index with a grid's model range: positive when the index lies past the
		/// grid's last item, negative when it lies before the first item, and zero when it is
		/// inside. The binary search steers by this result.
		/// </summary>
		class PageGridModelIndexComparable : IComparable<PageGrid> {
			readonly int modelIndex;

			public PageGridModelIndexComparable(int modelIndex) {
				this.modelIndex = modelIndex;
			}


			public int CompareTo(PageGrid other) {
				if (this.modelIndex > other.Last.ModelIndex)
					return 1;
				if (this.modelIndex < other.First.ModelIndex)
					return -1;
				return 0;
			}
		}
		#endregion

		public PageSetGrid() {
			this.innerList = new List<PageGrid>();
		}
		public PageGrid RepeatedAreaGrid { get { return HasRepeatedAreaGrid ? InnerRepeatedAreaGrid : null; } }
		public int RepeatedAreaGridIndex { get { return repeatedAreaGridIndex; } }
		public bool HasRepeatedAreaGrid { get { return repeatedAreaGridIndex > -1; } }
		PageGrid InnerRepeatedAreaGrid { get { return innerList[repeatedAreaGridIndex]; } }
		public int Count { get { return innerList.Count; } }
		public PageGrid this[int index] { get { return innerList[index]; } }

		public void RegisterSimpleAreaGrid(PageGrid grid) {
			Guard.ArgumentNotNull(grid, "grid");
			innerList.Add(grid);
		}
		public void RegisterRepeatedAreaGrid(PageGrid grid) {
			// The index is taken before Add, so it is the new grid's position. A second call moves
			// the mark to the later grid.
			this.repeatedAreaGridIndex = innerList.Count;
			innerList.Add(grid);
		}

		public int TryGetGridIndexByModelIndexFromNear(int modelIndex) {
			if (!HasRepeatedAreaGrid)
				return TryGetGridIndexByModelIndexFromNear(modelIndex, 0, innerList.Count - 1);
			// Grids before the repeated one are searched first, so when both sides hold the index,
			// the earlier grid wins.
			int result = TryGetGridIndexByModelIndexFromNear(modelIndex, 0, repeatedAreaGridIndex - 1);
			if (result > -1)
				return result;
			return TryGetGridIndexByModelIndexFromNear(modelIndex, repeatedAreaGridIndex + 1, innerList.Count - 1);
		}

		public int TryGetGridIndexByModelIndexFromFar(int modelIndex) {
			if (!HasRepeatedAreaGrid)
				return TryGetGridIndexByModelIndexFromFar(modelIndex, 0, innerList.Count - 1);
			// The search starts from the end, so the last grid holding the index wins. The
			// repeated grid is checked only if no later grid holds the index.
			int result = TryGetGridIndexByModelIndexFromFar(modelIndex, repeatedAreaGridIndex + 1, innerList.Count - 1);
			if (result > -1)
				return result;
			if (modelIndex >= InnerRepeatedAreaGrid.First.ModelIndex && modelIndex <= InnerRepeatedAreaGrid.Last.ModelIndex)
				return repeatedAreaGridIndex;
			return TryGetGridIndexByModelIndexFromFar(modelIndex, 0, repeatedAreaGridIndex - 1);
		}
		int TryGetGridIndexByModelIndexFromFar(int modelIndex, int startIndex, int endIndex) {
			for (int i = endIndex; i >= startIndex; i--) {
				PageGrid grid = innerList[i];
				if (ContainsModelIndex(grid, modelIndex))
					return i;
			}
			return -1;
		}
		/// <summary>
		/// Returns the repeated grid's index when the range nearModelIndex..farModelIndex overlaps
		/// its model range, otherwise -1. For example, 5..9 overlaps 8..12 because 9 &gt;= 8 and 5
		/// &lt;= 12.
		/// </summary>
		public int TryGetRepeatedAreaGridIndex(int nearModelIndex, int farModelIndex) {
			if (HasRepeatedAreaGrid && farModelIndex >= InnerRepeatedAreaGrid.First.ModelIndex && nearModelIndex <= InnerRepeatedAreaGrid.Last.ModelIndex)
				return repeatedAreaGridIndex;
			return -1;
		}
		int TryGetGridIndexByModelIndexFromNear(int modelIndex, int startIndex, int endIndex) {
			PageGridModelIndexComparable comparable = new PageGridModelIndexComparable(modelIndex);
			// Any negative result from the search is mapped to -1.
			int index = Algorithms.BinarySearch(this.innerList, comparable, startIndex, endIndex);
			if (index < 0)
				return -1;
			return index;
		}


		bool ContainsModelIndex(PageGrid grid, int modelIndex) {
			return grid.First.ModelIndex <= modelIndex && modelIndex <= grid.Last.ModelIndex;
		}
	}
}
