/*
 * Pairs a tracked cell position with a range value. Equality and hashing use only the position, so
 * two instances with the same position but different Value count as equal in hash-based
 * collections.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet {
	class RangeFunctionPosition {
		readonly CellPosition trackedPosition;
		public RangeFunctionPosition(CellPosition trackedPosition) {
			this.trackedPosition = trackedPosition;
		}
		public CellPosition TrackedPosition { get { return trackedPosition; } }
		/// <summary>
		/// Value is left out of equality, so it can change while the object sits in a set.
		/// </summary>
		public CellRange Value { get; set; }
		public override int GetHashCode() {
			return trackedPosition.GetHashCode();
		}
		public override bool Equals(object obj) {
			RangeFunctionPosition fp = obj as RangeFunctionPosition;
			if (fp != null)
				return fp.trackedPosition.Equals(this.trackedPosition);
			return false;
		}
	}
}
