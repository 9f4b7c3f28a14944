/*
 * Defines a grid item as a span from Near up to, but not including, Far = Near + Extent, with an
 * Index and a ModelIndex. Two comparables let a list of items be searched by model index or by
 * position. Each returns a positive value when the item lies beyond the target, a negative one
 * when it lies before it, and zero on a match.
 */
using System.Diagnostics;
namespace DevExpress.XtraSpreadsheet.Layout {
	#region PageGridItemComparables
	public class PageGridItemModelIndexComparable : System.IComparable<PageGridItem> {
		#region Fields
		readonly int modelIndex;
		#endregion
		public PageGridItemModelIndexComparable(int modelIndex) {
			this.modelIndex = modelIndex;
		}
		#region IComparable<PageGridItem> Members
		public int CompareTo(PageGridItem other) {
			// The negation makes the sign relative to the item. For a target of 5 and an item with
			// ModelIndex 8, the result is 1.
			return -System.Collections.Generic.Comparer<int>.Default.Compare(modelIndex, other.ModelIndex);
		}
		#endregion		
	}
	public class PageGridItemPositionComparable : System.IComparable<PageGridItem> {
		#region Fields
		int position;
		#endregion
		public PageGridItemPositionComparable(int position) {
			this.position = position;
		}
		#region IComparable<PageGridItem> Members
		public int CompareTo(PageGridItem other) {
			// For an item with Near 100 and Extent 20 (Far 120), position 119 returns 0, position
			// 120 returns -1 and position 99 returns 1.
			if (position < other.Near)
				return 1;
			else if (position >= other.Far)
				return -1;
			else
				return 0;
		}
		#endregion		
	}
	#endregion
	[DebuggerDisplay("Extent = {Extent} Near={Near} Far={Far} Index={Index} ModelIndex={ModelIndex}")]
	public struct PageGridItem {
		#region Fields
		int near;
		int extent;
		int index;
		int modelIndex;
		#endregion
		#region Properties
		public int Near {
			[DebuggerStepThrough]
			get { return near; }
			set { near = value; }
		}
		public int Extent {
			[DebuggerStepThrough]
			get { return extent; }
			set { extent = value; }
		}
		public int Far {
			[DebuggerStepThrough]
			get { return near + extent; }
		}
		public int Index {
			[DebuggerStepThrough]
			get { return index; }
			set { index = value; }
		}
		public int ModelIndex {
			[DebuggerStepThrough]
			get { return modelIndex; }
			set { modelIndex = value; }
		}
		#endregion
	}
}
