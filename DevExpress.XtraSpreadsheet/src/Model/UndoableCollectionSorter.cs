/*
 * Reorders an undoable collection in place with a comparer. The constructor loads every item into
 * a BTreeSorter. Sort then walks the sorter's order and replaces each slot holding a different
 * object with RemoveAt followed by Insert, so the changes go through the collection's own
 * operations. OldToNewIndexesTable passes on the sorter's index mapping.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office;
namespace DevExpress.XtraSpreadsheet.Model {
	public class UndoableCollectionSorter<TValue> where TValue : class {
		readonly UndoableCollection<TValue> collection;
		readonly BTreeSorter<TValue> sorter;
		public UndoableCollectionSorter(UndoableCollection<TValue> collection, IComparer<TValue> comparer) {
			DevExpress.Utils.Guard.ArgumentNotNull(collection, "collection");
			DevExpress.Utils.Guard.ArgumentNotNull(comparer, "comparer");
			this.collection = collection;
			this.sorter = PrepareSorter(comparer);
		}
		public Dictionary<int, int> OldToNewIndexesTable { get { return sorter.OldToNewIndexesTable; } }
		public void Sort() {
			List<TValue> sortedValues = new List<TValue>(sorter);
			for (int i = 0; i < sortedValues.Count; i++) {
				TValue value = this.collection[i];
				TValue sortedValue = sortedValues[i];
				// Items are compared by reference, so slots that already hold the right object are
				// left untouched.
				if (!Object.ReferenceEquals(value, sortedValue)) {
					this.collection.RemoveAt(i);
					this.collection.Insert(i, sortedValue);
				}
			}
		}
		BTreeSorter<TValue> PrepareSorter(IComparer<TValue> comparer) {
			BTreeSorter<TValue> sorter = new BTreeSorter<TValue>(comparer, true);
			foreach (TValue item in collection)
				sorter.Insert(item);
			return sorter;
		}
	}
}
