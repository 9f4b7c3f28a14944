/*
 * Yields the cells of a single row that fall inside a sequence of tables, limited to a column
 * window from leftColumnIndex to rightColumnIndex. Tables are taken from the supplied enumerator
 * one at a time; for each, a cells enumerator is opened over the overlap of that table's columns
 * with the window, and when it runs out the next table is fetched. Cells therefore come out in the
 * order the tables enumerator yields its tables, and each cell's column index is reported as its
 * value order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Utils;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region TableRowAllCellsEnumerator
	public class TableRowAllCellsEnumerator : IOrderedEnumerator<ICell> {
		readonly Row row;
		IEnumerator<ITableBase> tablesEnumerator;
		IEnumerator<ICell> cellsEnumerator;
		int leftColumnIndex;
		int rightColumnIndex;
		public TableRowAllCellsEnumerator(Row row, IEnumerator<ITableBase> tablesEnumerator, int leftColumnIndex, int rightColumnIndex) {
			this.row = row;
			this.tablesEnumerator = tablesEnumerator;
			this.leftColumnIndex = leftColumnIndex;
			this.rightColumnIndex = rightColumnIndex;
			Reset();
		}
		public ICell Current { get { return cellsEnumerator.Current; } }
		Worksheet Worksheet { get { return row.Sheet; } }
		#region IEnumerator's Members
		public void Dispose() {
		}
		object System.Collections.IEnumerator.Current { get { return Current; } }
		public bool MoveNext() {
			// Keeps fetching tables until one yields a cell, so tables whose part of the row gives
			// no cells are passed over; false is returned only once the tables enumerator is
			// exhausted.
			while (cellsEnumerator == null || !cellsEnumerator.MoveNext()) {
				if (!tablesEnumerator.MoveNext()) {
					return false;
				}
				cellsEnumerator = CreateCellsEnumerator(tablesEnumerator.Current);
			}
			return true;
		}
		/// <summary>
		/// Only drops the current cells enumerator; the tables enumerator is not rewound.
		/// </summary>
		public void Reset() {
			cellsEnumerator = null;
		}
		protected virtual IEnumerator<ICell> CreateCellsEnumerator(ITableBase table) {
			CellRangeBase range = table.WholeRange;
			// Clips the table to the window: a table spanning columns 2 to 10 with a window of 5
			// to 20 gives cells from columns 5 to 10 of this row.
			return row.Cells.GetContinuousCellsEnumerator(Math.Max(leftColumnIndex, range.TopLeft.Column), Math.Min(rightColumnIndex, range.BottomRight.Column), false, this.Worksheet, row.Index);
		}
		#endregion
		int IOrderedEnumerator<ICell>.CurrentValueOrder { get { return Current.ColumnIndex; } }
		bool IOrderedEnumerator<ICell>.IsReverseOrder { get { return false; } }
		/// <summary>
		/// Insert and delete notifications are ignored; positions are not adjusted.
		/// </summary>
		void IShiftableEnumerator.OnObjectInserted(int insertedItemValueOrder) {
		}
		void IShiftableEnumerator.OnObjectDeleted(int deletedItemValueOrder) {
		}
	}
	#endregion
}
