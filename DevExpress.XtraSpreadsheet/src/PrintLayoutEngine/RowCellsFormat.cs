/*
 * Holds one row's cell formats as an ordered list of column ranges and offers column lookups by
 * binary search. RowCellsFormat yields its ranges column by column through
 * RowFormatProviderEnumerator. JoinedRowCellsFormat pairs two row formats and merges their
 * per-column providers through JoinedRowFormatProviderEnumerator. The lookups depend on the ranges
 * being ordered by column without overlap, which is how the row builders produce them.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region RowCellsFormat
	public class RowCellsFormat : IRowCellsFormat {
		/// <summary>
		/// A single shared instance, returned for rows with no ranges and used as the empty side of
		/// joined formats.
		/// </summary>
		static RowCellsFormat empty = new RowCellsFormat();
		public static RowCellsFormat Empty { get { return empty; } }
		readonly List<RangeFormat> innerTable = new List<RangeFormat>();
		public RangeFormat this[int index] { get { return innerTable[index]; } }
		public int Count { get { return innerTable.Count; } }
		public RangeFormat Last { get { return innerTable[Count - 1]; } }
		public void Add(RangeFormat item) {
			innerTable.Add(item);
		}
		public void Add(RowCellsFormat format) {
			innerTable.AddRange(format.innerTable); 
		}
		public IRowFormatProviderEnumerator GetFormatProviderEnumerator() {
			return new RowFormatProviderEnumerator(this);
		}
		public RangeFormat TryGetColumnFormat(int columnIndex) {
			// A negative search result means no range contains the column, which gives null. The
			// upper-bound check also guards the index.
			int index = Algorithms.BinarySearchReverseOrder<RangeFormat>(innerTable, new RangeFormatColumnComparable(columnIndex));
			if (index < 0 || index >= Count)
				return null;
			return innerTable[index];
		}
		public int TryGetFirstColumnFormatIndex(int startIndex) {
			int index = Algorithms.BinarySearchReverseOrder<RangeFormat>(innerTable, new RangeFormatColumnComparable(startIndex));
			if (index < 0 || index >= Count)
				return -1;
			return index;
		}
	}
	#endregion
	#region JoinedRowCellsFormat
	public class JoinedRowCellsFormat : IRowCellsFormat {
		readonly IRowCellsFormat primaryFormat;
		readonly IRowCellsFormat secondaryFormat;
		public JoinedRowCellsFormat(IRowCellsFormat primaryFormat, IRowCellsFormat secondaryFormat) {
			Guard.ArgumentNotNull(primaryFormat, "primaryFormat");
			Guard.ArgumentNotNull(secondaryFormat, "secondaryFormat");
			this.primaryFormat = primaryFormat;
			this.secondaryFormat = secondaryFormat;
		}
		public IRowCellsFormat PrimaryFormat { get { return primaryFormat; } }
		public IRowCellsFormat SecondaryFormat { get { return secondaryFormat; } }
		public IRowFormatProviderEnumerator GetFormatProviderEnumerator() {
			return new JoinedRowFormatProviderEnumerator(primaryFormat.GetFormatProviderEnumerator(), secondaryFormat.GetFormatProviderEnumerator());
		}
	}
	#endregion
}
