/*
 * Keeps grid column indexes where a row's borders break, as a list of ints searched by binary
 * search. AddByGridIndex appends without sorting, so Sort must run before ContainsGridIndex or
 * RemoveContinuousBreaks give reliable answers.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class BorderBreaks : List<int>, IBorderBreaks {
		public BorderBreaks() {
		}
		public bool IsEmpty { get { return Count == 0; } }
		/// <summary>
		/// If the index is present, removes it and the run of consecutive indexes after it. For
		/// example, [2,3,4,7] with 3 becomes [2,7]. An absent index leaves the list unchanged.
		/// </summary>
		public void RemoveContinuousBreaks(int gridColumnIndex) {
			int index = BinarySearch(gridColumnIndex);
			if (index < 0)
				return;
			int start = index;
			int i = start;
			while (Count - 1 > i && this[i + 1] - this[i] == 1 )
				i++;
			int count = i  - start + 1;
			RemoveRange(start, count);
		}
		public void AddRange(IBorderBreaks othersSorted) {
			// Any other IBorderBreaks implementation fails this cast.
			BorderBreaks sorted = (BorderBreaks)othersSorted;
			base.AddRange(sorted);
		}
		public bool ContainsGridIndex(int index) {
			return BinarySearch(index) >= 0;
		}
		public void AddByGridIndex(int gridIndex) {
			 Add(gridIndex);
		}
		void IBorderBreaks.Sort() {
			Sort();
		}		
	}
}
