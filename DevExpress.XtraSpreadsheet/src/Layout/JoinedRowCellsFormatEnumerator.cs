/*
 * Merges two row-ordered enumerators into one sequence keyed by row index. Each step pairs the two
 * sides in a JoinedRowCellsFormat and fills a missing side with RowCellsFormat.Empty. The skip
 * flags hold back a source whose current item was not yet emitted, so that source is not advanced
 * on the next call.
 */
using System.Collections.Generic;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class JoinedRowCellsFormatEnumerator : IRowCellsFormatEnumerator {
		readonly IRowCellsFormatEnumerator primaryEnumerator;
		readonly IRowCellsFormatEnumerator secondaryEnumerator;
		JoinedRowCellsFormat current;
		int rowIndex;
		/// <summary>
		/// True when the primary's current item was not emitted by the last call; its last MoveNext
		/// result is then reused instead of advancing it.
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
		public IRowCellsFormat Current { get { return current; } }
		public int RowIndex { get { return rowIndex; } }
		object System.Collections.IEnumerator.Current { get { return Current; } }
		public void Dispose() {
		}
		public bool MoveNext() {
			lastMovePrimaryResult = skipMovePrimary ? lastMovePrimaryResult : primaryEnumerator.MoveNext();
			lastMoveSecondaryResult = skipMoveSecondary ? lastMoveSecondaryResult : secondaryEnumerator.MoveNext();
			// When both sources are exhausted the state resets and false is returned. An exhausted
			// side stays skipped, so MoveNext is not called on it again.
			if (!lastMovePrimaryResult && !lastMoveSecondaryResult) {
				Reset();
				return false;
			}
			skipMovePrimary = false;
			skipMoveSecondary = false;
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
			// only), row 5 (both), row 7 (secondary only), then false. The join relies on each
			// source yielding ascending rows.
			int compareResult = primaryEnumerator.RowIndex - secondaryEnumerator.RowIndex;
			if (compareResult == 0) {
				current = new JoinedRowCellsFormat(primaryEnumerator.Current, secondaryEnumerator.Current);
				rowIndex = primaryEnumerator.RowIndex;
				return true;
			}
			if (compareResult < 0) {
				current = new JoinedRowCellsFormat(primaryEnumerator.Current, RowCellsFormat.Empty);
				rowIndex = primaryEnumerator.RowIndex;
				skipMoveSecondary = true;
				return true;
			}
			else {
				current = new JoinedRowCellsFormat(RowCellsFormat.Empty, secondaryEnumerator.Current);
				rowIndex = secondaryEnumerator.RowIndex;
				skipMovePrimary = true;
				return true;
			}
		}
		public void Reset() {
			current = null;
			rowIndex = -1;
		}
	}
}
