/*
 * Merges two per-column format-provider enumerators of a row into one sequence ordered by column
 * index. Where both sources cover the same column, the result is a merged provider: the primary's
 * clone with the secondary's cell format index and HasCell applied. Otherwise the lower column's
 * own provider is returned. As in the row-level joined enumerator, a skip flag holds back the
 * source that is ahead so that its current column is reused on the next call. Both sources must
 * yield ascending column indices.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region JoinedRowFormatProviderEnumerator
	public class JoinedRowFormatProviderEnumerator : IRowFormatProviderEnumerator {
		readonly IRowFormatProviderEnumerator primaryEnumerator;
		readonly IRowFormatProviderEnumerator secondaryEnumerator;
		FormatProvider current;
		int columnIndex;
		bool skipMovePrimary;
		bool skipMoveSecondary;
		bool lastMovePrimaryResult;
		bool lastMoveSecondaryResult;
		public JoinedRowFormatProviderEnumerator(IRowFormatProviderEnumerator primaryEnumerator, IRowFormatProviderEnumerator secondaryEnumerator) {
			this.primaryEnumerator = primaryEnumerator;
			this.secondaryEnumerator = secondaryEnumerator;
			columnIndex = -1;
			current = null;
		}
		public int ColumnIndex { get { return columnIndex; } }
		#region IEnumerator<FormatProvider> Members
		public FormatProvider Current { get { return current; } }
		#endregion
		#region IDisposable Members
		public void Dispose() {
		}
		#endregion
		#region IEnumerator Members
		object System.Collections.IEnumerator.Current { get { return Current; } }
		public bool MoveNext() {
			lastMovePrimaryResult = skipMovePrimary ? lastMovePrimaryResult : primaryEnumerator.MoveNext();
			lastMoveSecondaryResult = skipMoveSecondary ? lastMoveSecondaryResult : secondaryEnumerator.MoveNext();
			if (!lastMovePrimaryResult && !lastMoveSecondaryResult)
				return false;
			skipMovePrimary = skipMoveSecondary = false;
			if (!lastMovePrimaryResult) {
				current = secondaryEnumerator.Current;
				columnIndex = secondaryEnumerator.ColumnIndex;
				skipMovePrimary = true;
				return true;
			}
			if (!lastMoveSecondaryResult) {
				current = primaryEnumerator.Current;
				columnIndex = primaryEnumerator.ColumnIndex;
				skipMoveSecondary = true;
				return true;
			}
			// Example: with primary at column 4 and secondary at column 2, the secondary's
			// provider is returned for column 2, and primary stays at column 4 for the next call.
			int indexComparison = primaryEnumerator.ColumnIndex - secondaryEnumerator.ColumnIndex;
			if (indexComparison == 0) {
				current = GetMergedProvider(primaryEnumerator.Current, secondaryEnumerator.Current);
				columnIndex = primaryEnumerator.ColumnIndex;
				return true;
			} else if (indexComparison < 0) {
				current = primaryEnumerator.Current;
				columnIndex = primaryEnumerator.ColumnIndex;
				skipMoveSecondary = true;
			} else {
				current = secondaryEnumerator.Current;
				columnIndex = secondaryEnumerator.ColumnIndex;
				skipMovePrimary = true;
			}
			return true;
		}
		/// <summary>
		/// Works on primary.Clone() so that the update lands on the returned object.
		/// RowFormatProviderEnumerator hands out one provider object for every column of a range.
		/// </summary>
		FormatProvider GetMergedProvider(FormatProvider primary, FormatProvider secondary) {
			FormatProvider mergedProvider = primary.Clone();
			mergedProvider.UpdateCellFormatIndex(secondary.CellFormatIndex, secondary.HasCell);
			return mergedProvider;
		}
		public void Reset() {
			columnIndex = -1;
			current = null;
		}
		#endregion
	}
	#endregion
}
