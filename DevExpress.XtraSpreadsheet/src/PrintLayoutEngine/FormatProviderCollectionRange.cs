/*
 * Turns the formatted ranges of a print range into a row-by-row stream of FormatProvider objects.
 * RangeFormatCache keeps an ordered list of RangeFormat rectangles, each pairing inclusive corners
 * with a provider, and can group the entries that touch one top row into a RowCellsFormat.
 * CachedRowCellsFormatsEnumerator walks those groups and repeats each group for every row it
 * spans. RangeFormatsEnumerator joins that walk with the sheet's existing visible rows and
 * flattens each row into its providers.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.Printing;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region RangeFormatCache
	public class RangeFormatCache {
		readonly List<RangeFormat> innerTable = new List<RangeFormat>();
		public RangeFormat this[int index] { get { return innerTable[index]; } }
		public int Count { get { return innerTable.Count; } }
		public RangeFormat Last { get { return innerTable[Count - 1]; } }
		public void Add(RangeFormat format) {
			innerTable.Add(format);
		}
		public void Insert(int index, RangeFormat format) {
			innerTable.Insert(index, format);
		}
		/// <summary>
		/// Removes count entries starting at firstIndex and puts replacingItems in their place, so
		/// the list can grow or shrink; the remaining entries keep their order.
		/// </summary>
		public void ReplaceItems(List<RangeFormat> replacingItems, int firstIndex, int count) {
			innerTable.RemoveRange(firstIndex, count);
			innerTable.InsertRange(firstIndex, replacingItems);
		}
		/// <summary>
		/// Linear scan for the first entry whose bottom row reaches rowIndex; returns -1 when every
		/// entry ends above it.
		/// </summary>
		public int TryGetUpperFirstFormatIndex(int rowIndex) {
			int count = innerTable.Count;
			for (int i = 0; i < count; i++)
				if (innerTable[i].BottomRight.Row >= rowIndex)
					return i;
			return -1;
		}
		/// <summary>
		/// Collects the entry at startIndex plus the following entries that cover its top row,
		/// stopping at the first that doesn't. Returns null for an out-of-range start. With entries
		/// A on rows 2–4, B on rows 2–3 and C on row 6, a start of 0 gives {A, B}.
		/// </summary>
		public RowCellsFormat TryGetRowFormat(int startIndex) {
			int count = innerTable.Count;
			if (startIndex < 0 || startIndex >= innerTable.Count)
				return null;
			RowCellsFormat result = new RowCellsFormat();
			RangeFormat currentFormat = innerTable[startIndex];
			int rowIndex = currentFormat.TopLeft.Row;
			result.Add(currentFormat);
			for (int i = startIndex + 1; i < count; i++) {
				RangeFormat format = innerTable[i];
				if (!format.IsRowIntersected(rowIndex))
					break;
				result.Add(format);
			}
			return result;
		}
		/// <summary>
		/// Counts the run of consecutive entries that share the top row of the entry at startIndex;
		/// the result is at least 1. For tops 5, 5, 5, 7 and a start of 0, the loop matches twice
		/// and returns 3.
		/// </summary>
		public int FindNumberItemsWithEqualsTop(int startIndex) {
			int result = 1;
			int count = innerTable.Count - 1;
			while (startIndex < count && innerTable[startIndex].TopLeft.Row == innerTable[++startIndex].TopLeft.Row)
				result++;
			return result;
		}
	}
	#endregion
	#region RangeFormat
	public class RangeFormat {
		readonly FormatProvider provider;
		readonly CellPosition topLeft;
		readonly CellPosition bottomRight;
		/// <summary>
		/// Corners are inclusive, so Width and Height add 1: columns 2 to 4 give a width of 3.
		/// </summary>
		public RangeFormat(CellPosition topLeft, CellPosition bottomRight, FormatProvider provider) {
			this.topLeft = topLeft;
			this.bottomRight = bottomRight;
			this.provider = provider;
		}
		public FormatProvider Provider { get { return provider; } }
		public CellPosition TopLeft { get { return topLeft; } }
		public CellPosition BottomRight { get { return bottomRight; } }
		public int Width { get { return bottomRight.Column - topLeft.Column + 1; } }
		public int Height { get { return bottomRight.Row - topLeft.Row + 1; } }
		public bool IsRowIntersected(int row) {
			return topLeft.Row <= row && row <= bottomRight.Row;
		}
		public bool IsColumnIntersected(int column) {
			return topLeft.Column <= column && column <= bottomRight.Column;
		}
		/// <summary>
		/// The four Is tests check whether this range lies wholly above, below, left of or right of
		/// the given row or column.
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
		/// True when this range lies wholly on one side of the other rectangle; any shared cell
		/// makes it false.
		/// </summary>
		public bool IsNotIntersected(CellPosition otherTopLeft, CellPosition otherBottomRight) {
			return IsLeft(otherTopLeft.Column) || IsRight(otherBottomRight.Column) || IsUpper(otherTopLeft.Row) || IsLower(otherBottomRight.Row);
		}
	}
	#endregion
	#region CachedRowCellsFormatsEnumerator
	/// <summary>
	/// The guard requires a non-empty cache. RowIndex is -1 before the first MoveNext and after the
	/// end.
	/// </summary>
	public class CachedRowCellsFormatsEnumerator : IRowCellsFormatEnumerator {
		readonly RangeFormatCache cache;
		int cacheIndex;
		RowCellsFormat current;
		int rowIndex;
		public CachedRowCellsFormatsEnumerator(RangeFormatCache cache) {
			Guard.ArgumentNotNull(cache, "cache");
			Guard.ArgumentPositive(cache.Count, "cache.Count");
			this.cache = cache;
			Reset();
		}
		public IRowCellsFormat Current { get { return current; } }
		public int RowIndex { get { return rowIndex; } }
		object System.Collections.IEnumerator.Current { get { return current; } }
		int CurrentTop { get { return current[0].TopLeft.Row; } }
		int CurrentBottom { get { return current[0].BottomRight.Row; } }
		public void Dispose() {
		}
		/// <summary>
		/// With A on rows 2–4, B on rows 2–3 and C on row 6, the first call takes {A, B}, sets row
		/// 2 and sets cacheIndex to 2. The next calls give rows 3 and 4, bounded by A's bottom.
		/// Then comes {C} at row 6 with cacheIndex 3, and TryGetRowFormat(3) returns null, which
		/// ends the walk.
		/// </summary>
		public bool MoveNext() {
			if (rowIndex == -1) {
				current = cache.TryGetRowFormat(0);
				rowIndex = this.CurrentTop;
				// cacheIndex now points past the consumed group, at the first entry of the next
				// group.
				cacheIndex = current.Count;
				return true;
			}
			// A group's row span follows its first entry, current[0], not the other entries.
			if (rowIndex + 1 <= CurrentBottom) {
				rowIndex++;
				return true;
			}
			else {
				current = cache.TryGetRowFormat(cacheIndex);
				if (current != null) {
					rowIndex = this.CurrentTop;
					cacheIndex += current.Count;
					return true;
				}
			}
			rowIndex = -1;
			return false;
		}
		public void Reset() {
			cacheIndex = -1;
			current = null;
			rowIndex = -1;
		}
	}
	#endregion
	#region RangeFormatsEnumerator
	public class RangeFormatsEnumerator : IEnumerator<FormatProvider> {
		readonly IRowCellsFormatEnumerator rowsEnumerator;
		IRowFormatProviderEnumerator formatProviderEnumerator;
		int rowIndex = -1;
		/// <summary>
		/// Builds the row enumerator at once, so the format cache for the whole print range is
		/// computed on construction.
		/// </summary>
		public RangeFormatsEnumerator(CellRange printRange) {
			Guard.ArgumentNotNull(printRange.Worksheet, "Worksheet");
			rowsEnumerator = CreateRowsEnumerator(printRange);
			rowIndex = -1;
		}
		public int ColumnIndex { get { return formatProviderEnumerator.ColumnIndex; } }
		public int RowIndex { get { return rowIndex; } }
		public FormatProvider Current { get { return formatProviderEnumerator.Current; } }
		object System.Collections.IEnumerator.Current { get { return Current; } }
		IRowCellsFormatEnumerator CreateRowsEnumerator(CellRange printRange) {
			VisibleRangeFormatCacheBuilder builder = new VisibleRangeFormatCacheBuilder();
			RangeFormatCache cache = builder.Build(printRange, FormattingOwnerType.All);
			CellPosition topLeft = printRange.TopLeft;
			CellPosition bottomRight = printRange.BottomRight;
			IEnumerator<Row> rowsEnumerator = printRange.Worksheet.Rows.GetExistingVisibleRowsEnumerator(topLeft.Row, bottomRight.Row, false);
			// With no cached range formats, only the sheet's existing visible rows are walked;
			// otherwise both sources are joined.
			if (cache.Count == 0) 
				return new ExistingRowCellsFormatEnumerator(rowsEnumerator, topLeft.Column, bottomRight.Column);
			ExistingRowCellsFormatEnumerator existingRowsFormatEnumerator = new ExistingRowCellsFormatEnumerator(rowsEnumerator, topLeft.Column, bottomRight.Column);
			CachedRowCellsFormatsEnumerator cachedRowCellsFormatsEnumerator = new CachedRowCellsFormatsEnumerator(cache);
			return new JoinedRowCellsFormatEnumerator(cachedRowCellsFormatsEnumerator, existingRowsFormatEnumerator);
		}
		public void Dispose() {
			rowsEnumerator.Dispose();
		}
		/// <summary>
		/// Advances within the current row's providers first. When they run out, it moves to the
		/// next row, takes that row's provider enumerator and steps it once, so Current and
		/// ColumnIndex read its first provider.
		/// </summary>
		public bool MoveNext() {
			if (formatProviderEnumerator == null || !formatProviderEnumerator.MoveNext()) {
				if (!rowsEnumerator.MoveNext())
					return false;
				rowIndex = rowsEnumerator.RowIndex;
				formatProviderEnumerator = rowsEnumerator.Current.GetFormatProviderEnumerator();
				formatProviderEnumerator.MoveNext();
				return true;
			}
			return true;
		}
		public void Reset() {
			formatProviderEnumerator = null;
			rowIndex = -1;
		}
	}
	#endregion
}
