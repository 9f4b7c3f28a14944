/*
 * Walks the formats held in a RangeFormatCache, and builds row groups of formats from existing
 * worksheet rows. CachedRangeFormatsEnumerator needs Init before MoveNext. It then visits each
 * cell row by row inside one cached row group, jumping from one format's right edge to the next
 * format's left column, before loading the next group. The two row enumerators yield one
 * RowCellsFormat per sheet row. The cached one repeats a group for every row it spans; the other
 * skips existing rows that build no formats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	#region CachedRangeFormatsEnumerator
	public class CachedRangeFormatsEnumerator : IEnumerator<RangeFormat> {
		RangeFormatCache cache;
		/// <summary>
		/// Inclusive upper bound on cacheIndex, counted in single cache entries rather than row
		/// groups.
		/// </summary>
		int lastCacheIndex;
		/// <summary>
		/// After a group is loaded this points at the group's last entry, so the increment in
		/// MoveNext lands on the next group's first entry.
		/// </summary>
		int cacheIndex;
		/// <summary>
		/// -1 means enumeration has not started, which sends MoveNext into its first-call branch.
		/// </summary>
		int currentFormatIndex = -1;
		RowCellsFormat rowCellsFormat;
		int currentColumnIndex;
		int currentRowIndex;
		/// <summary>
		/// Valid only after MoveNext has returned true.
		/// </summary>
		public RangeFormat Current { get { return rowCellsFormat[currentFormatIndex]; } }
		object IEnumerator.Current { get { return this.Current; } }
		public int CurrentColumnIndex { get { return currentColumnIndex; } }
		public int CurrentRowIndex { get { return currentRowIndex; } }
		public RangeFormatCache Cache { get { return cache; } }
		public int CacheIndex { get { return cacheIndex; } }
		public int LastCacheIndex { get { return lastCacheIndex; } }
		CellPosition RowFormattingTopLeft { get { return this.Current.TopLeft; } }
		CellPosition RowFormattingBottomRight { get { return this.Current.BottomRight; } }
		public void Dispose() { }
		public void Init(RangeFormatCache cache, int firstCacheIndex, int lastCacheIndex) {
			this.cache = cache;
			this.cacheIndex = firstCacheIndex;
			this.lastCacheIndex = lastCacheIndex;
			this.currentFormatIndex = -1;
		}
		/// <summary>
		/// Example: a group with formats on columns 1-2 and 5, rows 3-4, visits (col,row) (1,3),
		/// (2,3), (5,3), (1,4), (2,4), (5,4); columns 3-4 are never visited.
		/// </summary>
		public bool MoveNext() {
			if (CheckInit()) {
				// On the first call, returns false for a null cache, a negative start, or a start
				// past lastCacheIndex.
				if (CheckInvalidCache() || this.cacheIndex < 0 || CheckInvalidCacheIndex())
					return false;
				CreateRowCellsFormatting();
				return true;
			}
			// The row is finished once the column passes the right edge of the group's last
			// format.
			if (CheckChangeRowIndex()) {
				// The bottom row is read from the format at currentFormatIndex, which is the last
				// format when a row ends.
				if (CheckChangeCacheIndex()) {
					this.cacheIndex++;
					if (CheckInvalidCacheIndex())
						return false;
					CreateRowCellsFormatting();
					return true;
				}
				ChangeRowIndex();
				return true;
			}
			// Past this format's right edge but not the row's end: go to the next format, or stop
			// if there is none.
			if (CheckChangeRowFormattingIndex()) {
				if (CheckInvalidRowFormattingIndex())
					return false;
				ChangeRowFormatting();
				return true;
			}
			ChangeColumnIndex();
			return true;
		}
		bool CheckInit() {
			return this.currentFormatIndex == -1;
		}
		bool CheckInvalidCache() {
			return this.cache == null;
		}
		bool CheckInvalidCacheIndex() {
			return this.cacheIndex > this.lastCacheIndex;
		}
		bool CheckChangeRowIndex() {
			return this.currentColumnIndex + 1 > this.rowCellsFormat.Last.BottomRight.Column;
		}
		bool CheckChangeCacheIndex() {
			return this.currentRowIndex + 1 > this.RowFormattingBottomRight.Row;
		}
		bool CheckChangeRowFormattingIndex() {
			return this.currentColumnIndex + 1 > this.RowFormattingBottomRight.Column;
		}
		bool CheckInvalidRowFormattingIndex() {
			return this.currentFormatIndex + 1 >= this.rowCellsFormat.Count;
		}
		void CreateRowCellsFormatting() {
			this.rowCellsFormat = this.cache.TryGetRowFormat(this.cacheIndex);
			// A group of Count entries starting at 4 with Count 3 leaves cacheIndex at 6, so the
			// next group starts at 7.
			this.cacheIndex += (this.rowCellsFormat.Count - 1);
			this.currentFormatIndex = 0;
			this.currentColumnIndex = this.RowFormattingTopLeft.Column;
			this.currentRowIndex = this.RowFormattingTopLeft.Row;
		}
		void ChangeRowIndex() {
			this.currentFormatIndex = 0;
			this.currentColumnIndex = this.RowFormattingTopLeft.Column;
			this.currentRowIndex++;
		}
		void ChangeRowFormatting() {
			this.currentFormatIndex++;
			this.currentColumnIndex = this.RowFormattingTopLeft.Column;
		}
		void ChangeColumnIndex() {
			this.currentColumnIndex++;
		}
		/// <summary>
		/// Only the first-call marker and group are cleared; cacheIndex keeps its value.
		/// </summary>
		public void Reset() {
			this.rowCellsFormat = null;
			this.currentFormatIndex = -1;
		}
	}
	#endregion
	#region CachedRowCellsFormatsEnumerator
	public class CachedRowCellsFormatsEnumerator : IRowCellsFormatEnumerator {
		readonly RangeFormatCache cache;
		int cacheIndex;
		RowCellsFormat current;
		int rowIndex;
		public CachedRowCellsFormatsEnumerator(RangeFormatCache cache) {
			Guard.ArgumentNotNull(cache, "cache");
			// The first MoveNext reads entry 0 without checks, so the cache must be non-empty.
			Guard.ArgumentPositive(cache.Count, "cache.Count");
			this.cache = cache;
			this.Reset();
		}
		public IRowCellsFormat Current { get { return current; } }
		public int RowIndex { get { return rowIndex; } }
		object IEnumerator.Current { get { return current; } }
		int CurrentTop { get { return current[0].TopLeft.Row; } }
		int CurrentBottom { get { return current[0].BottomRight.Row; } }
		public void Dispose() { }
		public bool MoveNext() {
			if (rowIndex == -1) {
				current = cache.TryGetRowFormat(0);
				rowIndex = CurrentTop;
				// Start of the next group: a first group of 2 formats makes the next read begin at
				// entry 2.
				cacheIndex = current.Count;
				return true;
			}
			// Row span comes from the group's first format.
			if (rowIndex + 1 <= CurrentBottom) {
				rowIndex += 1;
				return true;
			}
			current = cache.TryGetRowFormat(cacheIndex);
			// A null group ends the enumeration and sets rowIndex back to -1.
			if (current != null) {
				rowIndex = CurrentTop;
				cacheIndex += current.Count;
				return true;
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
	#region ExistingRowCellsFormatEnumerator
	public class ExistingRowCellsFormatEnumerator : IRowCellsFormatEnumerator {
		readonly IEnumerator<Row> existingRows;
		readonly RowCellsFormatBuildersFactory builder;
		readonly int left;
		readonly int right;
		RowCellsFormat current;
		int rowIndex;
		public ExistingRowCellsFormatEnumerator(IEnumerator<Row> existingRows, int left, int right) {
			Guard.ArgumentNotNull(existingRows, "rows");
			this.existingRows = existingRows;
			this.left = left;
			this.right = right;
			this.builder = new RowCellsFormatBuildersFactory();
			this.Reset();
		}
		public IRowCellsFormat Current { get { return current; } }
		public int RowIndex { get { return rowIndex; } }
		object IEnumerator.Current { get { return current; } }
		public void Dispose() { }
		public bool MoveNext() {
			while (existingRows.MoveNext()) {
				Row existingRow = existingRows.Current;
				// Each group is limited to columns left through right.
				current = builder.Build(existingRow, left, right);
				if (current.Count > 0) {
					rowIndex = existingRow.Index;
					return true;
				}
			}
			rowIndex = -1;
			current = null;
			return false;
		}
		/// <summary>
		/// Clears only this enumerator's fields; existingRows keeps its position.
		/// </summary>
		public void Reset() {
			rowIndex = -1;
			current = null;
		}
	}
	#endregion
}
