/*
 * Holds cell formatting as rectangles of cells, each with a format provider. RangeFormatCache
 * keeps them in one list that its lookups treat as ordered by row. TryGetRowFormat cuts out the
 * run covering one row as a RowCellsFormat, whose column lookups binary-search that run with
 * RangeFormatColumnComparable.
 */
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Layout {
	/// <summary>
	/// A rectangle of cells with inclusive corners and the provider that formats it.
	/// </summary>
	public class RangeFormat {
		readonly FormatProvider provider;
		readonly CellPosition topLeft;
		readonly CellPosition bottomRight;
		public RangeFormat(CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
			this.topLeft = topLeft; 
			this.bottomRight = bottomRight;
			this.provider = provider;
		}
		#region Properties
		public FormatProvider Provider { get { return provider; } }
		public CellPosition TopLeft { get { return topLeft; } }
		public CellPosition BottomRight { get { return bottomRight; } }
		/// <summary>
		/// Bounds are inclusive, so columns 2 through 4 give a width of 3.
		/// </summary>
		public int Width { get { return bottomRight.Column - topLeft.Column + 1; } }
		public int Height { get { return bottomRight.Row - topLeft.Row + 1; } }
		#endregion
		public bool IsRowIntersected(int row) {
			return topLeft.Row <= row && row <= bottomRight.Row;
		}
		public bool IsColumnIntersected(int column) {
			return topLeft.Column <= column && column <= bottomRight.Column;
		}
		/// <summary>
		/// True when the whole rectangle lies above the given row; IsLower, IsLeft and IsRight test
		/// the other three sides the same way.
		/// </summary>
		public bool IsUpper(int row) {
			return bottomRight.Row < row;
		}
		public bool IsLower(int row) {
			return topLeft.Row > row;
		}
		public bool IsLeft(int column) {
			return bottomRight.Column < column;
		}
		public bool IsRight(int column) {
			return topLeft.Column > column;
		}
		/// <summary>
		/// The rectangles are disjoint when this one lies wholly left of, right of, above or below
		/// the other; any overlap in both rows and columns gives false.
		/// </summary>
		public bool IsNotIntersected(CellPosition otherTopLeft, CellPosition otherBottomRight) {
			return IsLeft(otherTopLeft.Column) || IsRight(otherBottomRight.Column) || IsUpper(otherTopLeft.Row) || IsLower(otherBottomRight.Row);
		}
	}
	#region RangeFormatCache
	public class RangeFormatCache {
		readonly List<RangeFormat> innerTable = new List<RangeFormat>();
		#region Properties
		public RangeFormat this[int index] { get { return innerTable[index]; } }
		public int Count { get { return innerTable.Count; } }
		public RangeFormat Last { get { return innerTable[Count - 1]; } }
		#endregion
		public void Add(RangeFormat format) {
			innerTable.Add(format);
		}
		public void Insert(int index, RangeFormat format) {
			innerTable.Insert(index, format);
		}
		public void ReplaceItems(List<RangeFormat> replacingItems, int firstIndex, int count) {
			innerTable.RemoveRange(firstIndex, count);
			innerTable.InsertRange(firstIndex, replacingItems);
		}
		/// <summary>
		/// Linear scan for the first rectangle that reaches down to rowIndex or further; -1 if none
		/// does.
		/// </summary>
		public int TryGetUpperFirstFormatIndex(int rowIndex) {
			int count = innerTable.Count;
			for (int i = 0; i < count; i++) {
				if (innerTable[i].BottomRight.Row >= rowIndex) {
					return i;
				}
			}
			return -1;
		}
		#region TryGetRowFormat
		/// <summary>
		/// Collects the rectangle at startIndex plus each following one that covers its top row,
		/// stopping at the first that does not; null for an index outside the list.
		/// </summary>
		public RowCellsFormat TryGetRowFormat(int startIndex) {
			int count = innerTable.Count;
			if (startIndex < 0 || startIndex >= innerTable.Count)
				return null;
			RowCellsFormat result = new RowCellsFormat();
			RangeFormat item = innerTable[startIndex];
			int row = item.TopLeft.Row;
			result.Add(item);
			for (int i = startIndex + 1; i < count; i++) {
				item = innerTable[i];
				if (!item.IsRowIntersected(row))
					break;
				result.Add(item);
			}
			return result;
		}
		#endregion
		/// <summary>
		/// Counts the run of consecutive rectangles sharing the top row of the one at startIndex,
		/// itself included, so the result is at least 1; e.g. top rows 5, 5, 7 from index 0 give 2.
		/// </summary>
		public int FindNumberItemsWithEqualsTop(int startIndex) {
			int count = 1;
			int lastIndex = innerTable.Count - 1;
			while (startIndex < lastIndex && innerTable[startIndex].TopLeft.Row == innerTable[++startIndex].TopLeft.Row) {
				count++;
			}
			return count;
		}
	}
	#endregion
	#region RowCellsFormat
	public class RowCellsFormat : IRowCellsFormat {
		public static RowCellsFormat Empty { get { return empty; } }
		readonly List<RangeFormat> innerTable = new List<RangeFormat>();
		static RowCellsFormat empty = new RowCellsFormat();
		public RangeFormat this[int index] { get { return innerTable[index]; } }
		public int Count { get { return innerTable.Count; } }
		public RangeFormat Last { get { return innerTable[Count - 1]; } }
		public void Add(RangeFormat item) { innerTable.Add(item); }
		public void Add(RowCellsFormat format) {
			innerTable.AddRange(format.innerTable);
		}
		public IRowFormatProviderEnumerator GetFormatProviderEnumerator() {
			return new RowFormatProviderEnumerator(this);
		}
		/// <summary>
		/// Binary search for the rectangle that contains the column, so the list must be ordered by
		/// column; null when none is found.
		/// </summary>
		public RangeFormat TryGetColumnFormat(int columnIndex) {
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
	class RangeFormatColumnComparable : System.IComparable<RangeFormat> {
		readonly int index;
		public RangeFormatColumnComparable(int index) { this.index = index; }
		/// <summary>
		/// Negative when the rectangle lies wholly left of the column, positive when wholly right,
		/// zero when the column falls inside it.
		/// </summary>
		public int CompareTo(RangeFormat other) {
			if (other.BottomRight.Column < index)
				return -1;
			if (other.TopLeft.Column > index)
				return 1;
			return 0;
		}
	}
	#endregion
}
