/*
 * Holds a list of values together with a parallel list of integer indexes, plus links to a parent
 * and to left and right nodes. GetSortedValues sorts the values once and caches that fact in
 * IsSorted. Only the bubble sort path swaps the indexes along with the values, so the two lists
 * stay aligned only on that path.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public class BTreeNode<T> {
		readonly List<T> values;
		readonly List<int> indexes;
		readonly BTreeNode<T> parent;
		BTreeNode<T> left;
		BTreeNode<T> right;
		public BTreeNode() : this(null) { }
		public BTreeNode(BTreeNode<T> parent) {
			this.values = new List<T>();
			this.indexes = new List<int>();
			this.parent = parent;
			IsLeaf = true;
		}
		public List<T> Values { get { return values; } }
		public List<int> Indexes { get { return indexes; } }
		public BTreeNode<T> Parent { get { return parent; } }
		public BTreeNode<T> Left { get { return left; } set { left = value; } }
		public BTreeNode<T> Right { get { return right; } set { right = value; } }
		public bool IsLeaf { get; set; }
		public bool IsSorted { get; set; }
		public List<T> GetSortedValues(IComparer<T> comparer, bool useBubbleSort) {
			// Values added after sorting stay in place unless a caller sets IsSorted back to
			// false.
			if (IsSorted)
				return values;
			if (useBubbleSort)
				SortCore(comparer);
			else
				values.Sort(comparer);
			IsSorted = true;
			return values;
		}
		/// <summary>
		/// Bubble sort swaps only when the first value compares greater, so equal values keep their
		/// order. Each pass moves the largest remaining value to the end; for [3,1,2] with indexes
		/// [0,1,2], the result is [1,2,3] with indexes [1,2,0].
		/// </summary>
		void SortCore(IComparer<T> comparer) {
			int n = values.Count;
			for (int i = 0; i < n - 1; i++) {
				for (int j = 0; j < n - i - 1; j++) {
					T value1 = values[j];
					T value2 = values[j + 1];
					int index1 = indexes[j];
					int index2 = indexes[j + 1];
					if(comparer.Compare(value1, value2) > 0) {
						values[j] = value2;
						values[j + 1] = value1;
						indexes[j] = index2;
						indexes[j + 1] = index1;
					}
				}
			}
		}
	}
}
