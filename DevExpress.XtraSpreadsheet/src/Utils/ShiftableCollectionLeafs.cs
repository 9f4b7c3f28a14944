/*
 * Holds the collection's leaves in a list. The indexer exposes read-only access.
 * LookUpLeafBinarySearch finds the leaf whose slots contain a model index, which requires leaves
 * ordered by Offset and not overlapping. The enumerators treat a negative result as the complement
 * of an insertion position.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace DevExpress.XtraSpreadsheet.Utils {
	#region ShiftableCollectionLeafs
	[DebuggerDisplay("Count = {Count}")]
	public class ShiftableCollectionLeafs<T>: List<ShiftableCollectionLeaf<T>> where T: IIndexedObject {

		#region Properties

		public new ShiftableCollectionLeaf<T> this[int index] {
			get {
				return GetLeafByInndex(index);
			}
		}
		#endregion

		#region Methods
		public int LookUpLeafBinarySearch(int startIndex) {
			return DevExpress.Utils.Algorithms.BinarySearch(this, new ShiftableCollectionLeafComparable<T>(startIndex));
		}

		public ShiftableCollectionLeaf<T> GetLeafByInndex(int index) {
			return base[index];
		}
		#endregion
	}
	#endregion

}
