/*
 * Merges two row-format enumerators into one sequence ordered by row index, in the manner of a
 * sorted merge. Each step yields a JoinedRowCellsFormat: both sources' formats when they stand on
 * the same row, otherwise the lower row's format paired with RowCellsFormat.Empty. The source that
 * is ahead is held back by a skip flag, so its current row is reused on the next call instead of
 * being advanced. This relies on both sources yielding rows in ascending index order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region JoinedRowCellsFormatEnumerator
	public class JoinedRowCellsFormatEnumerator : IRowCellsFormatEnumerator {
		readonly IRowCellsFormatEnumerator primaryEnumerator;
		readonly IRowCellsFormatEnumerator secondaryEnumerator;
		JoinedRowCellsFormat current;
		int rowIndex;
		/// <summary>
		/// Set when the primary's current row was not consumed in the last step. The next MoveNext
		/// then keeps that row and reuses lastMovePrimaryResult instead of calling MoveNext on the
		/// primary.
		/// </summary>
		bool skipMovePrimary;
		bool skipMoveSecondary;
		bool lastMovePrimaryResult;
		bool lastMoveSecondaryResult;
		public JoinedRowCellsFormatEnumerator(IRowCellsFormatEnumerator primaryEnumerator, IRowCellsFormatEnumerator secondaryEnumerator) {
			Guard.ArgumentNotNull(primaryEnumerator, "primaryEnumerator");
			Guard.ArgumentNotNull(secondaryEnumerator, "secondaryEnumerator");
			this.primaryEnumerator = primaryEnumerator;
			this.secondaryEnumerator = secondaryEnumerator;
			Reset();
		}
		#region IRowCellsFormatEnumerator Members
		public IRowCellsFormat Current { get { return current; } }
		public int RowIndex { get { return rowIndex; } }
		#endregion
		#region IDisposable Members
		public void Dispose() {
		}
		#endregion
		#region IEnumerator Members
		object System.Collections.IEnumerator.Current {
			get { return Current; }
		}
		public bool MoveNext() {
			lastMovePrimaryResult = skipMovePrimary ? lastMovePrimaryResult : primaryEnumerator.MoveNext();
			lastMoveSecondaryResult = skipMoveSecondary ? lastMoveSecondaryResult : secondaryEnumerator.MoveNext();
			if (!lastMovePrimaryResult && !lastMoveSecondaryResult) {
				Reset();
				return false;
			}
			// Both flags are cleared here, and the branches below set at most one of them again.
			skipMovePrimary = skipMoveSecondary = false;
			if (!lastMovePrimaryResult) {
				current = new JoinedRowCellsFormat(RowCellsFormat.Empty, secondaryEnumerator.Current);
				rowIndex = secondaryEnumerator.RowIndex;
				skipMovePrimary = true;
				return true;
			}
			if (!lastMoveSecondaryResult) {
				current = new JoinedRowCellsFormat(primaryEnumerator.Current, RowCellsFormat.Empty);
				rowIndex = primaryEnumerator.RowIndex;
				skipMoveSecondary = true;
				return true;
			}
			// Example: primary rows 2 and 5 with secondary rows 5 and 7 yield row 2 (primary
			// only), row 5 (both) and row 7 (secondary only), and then false.
			int rowIndexComparison = primaryEnumerator.RowIndex - secondaryEnumerator.RowIndex;
			if (rowIndexComparison == 0) {
				current = new JoinedRowCellsFormat(primaryEnumerator.Current, secondaryEnumerator.Current);
				rowIndex = primaryEnumerator.RowIndex;
				return true;
			} else if (rowIndexComparison < 0) {
				current = new JoinedRowCellsFormat(primaryEnumerator.Current, RowCellsFormat.Empty);
				rowIndex = primaryEnumerator.RowIndex;
				skipMoveSecondary = true;
			} else {
				current = new JoinedRowCellsFormat(RowCellsFormat.Empty, secondaryEnumerator.Current);
				rowIndex = secondaryEnumerator.RowIndex;
				skipMovePrimary = true;
			}
			return true;
		}
		public void Reset() {
			current = null;
			rowIndex = -1;
		}
		#endregion
	}
	#endregion
}
