/*
 * Merges two column-ordered provider enumerators into one sequence keyed by column index, using
 * the same skip-flag scheme as the row join. A column found in only one source yields that
 * source's provider instance itself. A column found in both yields a clone of the primary
 * provider, with the cell format index and HasCell taken from the secondary.
 */
using System.Collections.Generic;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Layout {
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
		public FormatProvider Current { get { return current; } }
		object System.Collections.IEnumerator.Current { get { return Current; } }
		public void Dispose() {
		}
		public bool MoveNext() {
			lastMovePrimaryResult = skipMovePrimary ? lastMovePrimaryResult : primaryEnumerator.MoveNext();
			lastMoveSecondaryResult = skipMoveSecondary ? lastMoveSecondaryResult : secondaryEnumerator.MoveNext();
			// Unlike the row join, exhaustion leaves ColumnIndex and Current at the last emitted
			// values.
			if (!lastMovePrimaryResult && !lastMoveSecondaryResult)
				return false;
			skipMovePrimary = false;
			skipMoveSecondary = false;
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
			// Example: primary columns 1..2 and secondary columns 2..3 yield column 1 from the
			// primary, column 2 merged, and column 3 from the secondary.
			int compareResult = primaryEnumerator.ColumnIndex - secondaryEnumerator.ColumnIndex;
			if (compareResult == 0) {
				current = GetMergedProvider(primaryEnumerator.Current, secondaryEnumerator.Current);
				columnIndex = primaryEnumerator.ColumnIndex;
				return true;
			}
			if (compareResult < 0) {
				current = primaryEnumerator.Current;
				columnIndex = primaryEnumerator.ColumnIndex;
				skipMoveSecondary = true;
				return true;
			}
			else {
				current = secondaryEnumerator.Current;
				columnIndex = secondaryEnumerator.ColumnIndex;
				skipMovePrimary = true;
				return true;
			}
		}
		/// <summary>
		/// The clone keeps the primary's table and pivot data, merged flag and conditional indexes.
		/// The secondary's HasCell replaces the primary's even when it is false.
		/// </summary>
		FormatProvider GetMergedProvider(FormatProvider primary, FormatProvider secondary) {
			FormatProvider result = primary.Clone();
			result.UpdateCellFormatIndex(secondary.CellFormatIndex, secondary.HasCell);
			return result;
		}
		public void Reset() {
			columnIndex = -1;
			current = null;
		}
	}
}
