/*
 * Walks a RowCellsFormat column by column, returning for each column the provider of the range
 * that covers it. ColumnIndex steps through each range's columns in turn and then jumps to the
 * next range's first column, so gaps between ranges are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region RowFormatProviderEnumerator
	public class RowFormatProviderEnumerator : IRowFormatProviderEnumerator {
		readonly RowCellsFormat rowFormat;
		int currentIndex = -1;
		int columnIndex = -1;
		public RowFormatProviderEnumerator(RowCellsFormat rowFormat) {
			Guard.ArgumentNotNull(rowFormat, "rowFormat");
			this.rowFormat = rowFormat;
			currentIndex = -1;
			columnIndex = -1;
		}
		public int ColumnIndex { get { return columnIndex; } }
		public FormatProvider Current { get { return CurrentRangeFormat.Provider; } }
		RangeFormat CurrentRangeFormat { get { return rowFormat[currentIndex]; } }
		#region IDisposable Members
		public void Dispose() {
		}
		#endregion
		#region IEnumerator Members
		object System.Collections.IEnumerator.Current { get { return Current; } }
		public bool MoveNext() {
			if (currentIndex == -1) {
				if (rowFormat.Count == 0)
					return false;
				currentIndex = 0;
				columnIndex = CurrentRangeFormat.TopLeft.Column;
				return true;
			}
			// Example: ranges 2..4 and 7..7 yield columns 2, 3 and 4 with the first range's
			// provider, then column 7 with the second range's provider.
			if (ColumnIndex + 1 > CurrentRangeFormat.BottomRight.Column) {
				if (currentIndex + 1 >= rowFormat.Count)
					return false;
				currentIndex++;
				columnIndex = CurrentRangeFormat.TopLeft.Column;
				return true;
			}
			columnIndex++;
			return true;
		}
		public void Reset() {
			currentIndex = -1;
			columnIndex = -1;
		}
		#endregion
	}
	#endregion
}
