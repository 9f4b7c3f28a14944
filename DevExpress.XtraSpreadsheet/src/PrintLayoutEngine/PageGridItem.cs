/*
 * Holds one row or column slot of a page grid as a value: its grid index, its model row or column
 * index, and its start offset and size.
 */
using System;
using System.Diagnostics;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	[DebuggerDisplay("Extent = {Extent} Near={Near} Far={Far} Index={Index} ModelIndex={ModelIndex}")]
	public struct PageGridItem {
		int near;
		int extent;
		int index;
		int modelIndex;
		public PageGridItem(int index, int modelIndex, int near, int extent) {
			this.index = index;
			this.modelIndex = modelIndex;
			this.near = near;
			this.extent = extent;
		}
		/// <summary>
		/// Far is computed on each read, so setting Near or Extent moves it with no other update.
		/// </summary>
		public int Near { [DebuggerStepThrough] get { return near; } set { near = value; } }
		public int Extent { [DebuggerStepThrough] get { return extent; } set { extent = value; } }
		/// <summary>
		/// Far is the first position past the item. Near 10 with extent 5 gives 15.
		/// </summary>
		public int Far { [DebuggerStepThrough] get { return near + extent; } }
		/// <summary>
		/// As a struct, setting a property on a copy changes only that copy.
		/// </summary>
		public int Index { [DebuggerStepThrough] get { return index; } set { index = value; } }
		public int ModelIndex { [DebuggerStepThrough] get { return modelIndex; } set { modelIndex = value; } }
	}
}
