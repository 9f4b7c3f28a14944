/*
 * Expands a row's list of RangeFormat entries into one step per column. ColumnIndex advances
 * through each range's columns, and Current is that range's provider. Columns lying between ranges
 * are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class RowFormatProviderEnumerator : IRowFormatProviderEnumerator {
		readonly RowCellsFormat rowFormat;
		int currentIndex;
		int columnIndex = -1;
		public RowFormatProviderEnumerator(RowCellsFormat rowFormat) {
			Guard.ArgumentNotNull(rowFormat, "rowFormat");
			this.rowFormat = rowFormat;
			currentIndex = -1;
			columnIndex = -1;
		}
		#region IRowFormatProviderEnumerator Members
		public int ColumnIndex { get { return columnIndex; } }
		public FormatProvider Current { get { return CurrentRangeFormat.Provider; } }
		#region IEnumerator<FormatProvider> Members
		object System.Collections.IEnumerator.Current { get { return Current; } }
		#endregion
		#endregion
		RangeFormat CurrentRangeFormat {
			get { return rowFormat[currentIndex]; }
		}
		#region IEnumerator Members
		public void Dispose() {
		}
		public bool MoveNext() {
			// On the first call an empty row yields nothing; otherwise the walk starts at the
			// first range's left column.
			if (currentIndex == -1) {
				if (rowFormat.Count == 0)
					return false;
				currentIndex = 0;
				columnIndex = CurrentRangeFormat.TopLeft.Column;
				return true;
			}
			// Example: ranges over columns 2..4 and 7..7 yield columns 2, 3, 4 and 7, and every
			// column of a range shares one provider instance.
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
}
