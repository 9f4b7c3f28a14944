/*
 * Keeps range format modifiers in the order they were added. The lookup methods search only the
 * first count entries, so a caller can limit a search to a prefix of the list.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System;
	using System.Collections.Generic;
	public class RangeFormatModifierCollection {
		readonly IList<IRangeFormatModifier> innerList = new List<IRangeFormatModifier>();
		protected internal int Count { get { return innerList.Count; } }
		protected internal IList<IRangeFormatModifier> InnerList { get { return innerList; } }
		protected internal IRangeFormatModifier this[int index] { get { return innerList[index]; } }
		protected internal void Add(IRangeFormatModifier item) {
			innerList.Add(item);
		}
		protected internal bool ContainsCell(ICell cell, int count) {
			return ContainsCell(cell.ColumnIndex, cell.RowIndex, count);
		}
		protected internal bool ContainsCell(int columnIndex, int rowIndex, int count) {
			for (int i = 0; i < count; i++)
				if (innerList[i].Range.ContainsCell(columnIndex, rowIndex))
					return true;
			return false;
		}
		protected internal bool ContainsRange(CellRange range, int count) {
			for (int i = 0; i < count; i++)
				if (innerList[i].Range.ContainsRange(range))
					return true;
			return false;
		}
		/// <summary>
		/// Returns the index of the first of the first count modifiers whose range contains the
		/// given range, or -1 when there is none or count is 0.
		/// </summary>
		protected internal bool TryGetFirstModifierIndex(CellRange range, int count, out int result) {
			for (int i = 0; i < count; i++) {
				if (innerList[i].Range.ContainsRange(range)) {
					result = i;
					return true;
				}
			}
			result = -1;
			return false;
		}
		public void Apply() {
			// Count is read before the loop, so modifiers added during Apply are not applied; each
			// modifier receives this collection.
			int count = Count;
			for (int i = 0; i < count; i++)
				innerList[i].Apply(this);
		}
	}
}
