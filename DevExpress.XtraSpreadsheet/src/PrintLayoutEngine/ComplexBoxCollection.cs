/*
 * Groups boxes into lists keyed by an integer row index. AddBox creates the list the first time a
 * key is used.
 */
using System.Diagnostics;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	[DebuggerDisplay("Count = {innerCollection.Count}")]
	public class ComplexBoxCollection<TBox> {
		readonly ChunkedDictionary<int, ChunkedList<TBox>> innerCollection = new ChunkedDictionary<int, ChunkedList<TBox>>();
		public void AddBox(int rowIndex, TBox box) {
			ChunkedList<TBox> boxes;
			if (TryGetValue(rowIndex, out boxes))
				boxes.Add(box);
			else {
				boxes = new ChunkedList<TBox>();
				boxes.Add(box);
				innerCollection.Add(rowIndex, boxes);
			}
		}
		/// <summary>
		/// Assumes a list already exists for index; unlike AddBox it does not create one.
		/// </summary>
		public void RemoveBox(int index, TBox box) {
			innerCollection[index].Remove(box);
		}
		public bool TryGetValue(int index, out ChunkedList<TBox> result) {
			return innerCollection.TryGetValue(index, out result);
		}
		public void Clear() {
			innerCollection.Clear();
		}
	}
}
