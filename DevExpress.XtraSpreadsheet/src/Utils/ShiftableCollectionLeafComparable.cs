/*
 * Compares a model index against a leaf for binary search: 0 when the index lies inside the leaf's
 * slots, otherwise the leaf's Offset minus the index. For example, Offset 100 and Size 50 give 0
 * for 120 and 70 for 30.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Utils {
	#region ShiftableCollectionLeafComparable<T>
	class ShiftableCollectionLeafComparable<T>: IComparable<ShiftableCollectionLeaf<T>>
		where T : IIndexedObject {
		readonly int index;

		public ShiftableCollectionLeafComparable(int index) {
			this.index = index;
		}

		#region IComparable<ShiftableCollectionLeaf<T>> Members

		public int CompareTo(ShiftableCollectionLeaf<T> other) {
			if(index >= other.Offset && index < other.Offset + other.Size)
				return 0;
			return other.Offset - index;
		}

		#endregion
	}
	#endregion
}
