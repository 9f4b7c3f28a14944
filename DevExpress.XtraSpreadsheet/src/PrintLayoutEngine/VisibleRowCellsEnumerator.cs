/*
 * Enumerates the existing cells of a row between the left and right columns, dropping cells that
 * lie in hidden columns and, mostly, cells whose IsVisible() check fails. Three enumerators move
 * forward side by side: the row's cells, the hidden column ranges and the ranges from
 * VisibleColumnsEnumerator; each shouldMove flag turns false once its enumerator runs out. The
 * first MoveNext primes the column enumerators. While hidden ranges remain,
 * MoveNextWithHiddenColumns is used; afterwards MoveNextWithoutHiddenColumns takes over, and it
 * also yields failing cells when HasCustomRowFormat is set or when they lie in a range from
 * visibleColumns.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region VisibleRowCellsEnumerator
	public class VisibleRowCellsEnumerator : IEnumerator<ICell> {
		readonly IEnumerator<ICell> rowCells;
		readonly HiddenColumnsEnumerator hiddenColumns;
		readonly VisibleColumnsEnumerator visibleColumns;

		/// <summary>
		/// The ranges each column enumerator currently stands on; each is meaningful only while its
		/// matching shouldMove flag is true.
		/// </summary>
		Column currentHiddenColumn;
		Column currentVisibleColumn;
		bool shouldMoveRowCells;
		bool shouldMoveHiddenColumn;
		bool shouldMoveVisibleColumn;
		public VisibleRowCellsEnumerator(Row row, int left, int right) {
			this.rowCells = row.Cells.GetExistingCellsEnumerator(left, right);
			this.hiddenColumns = new HiddenColumnsEnumerator(row.Sheet.Columns, left, right);
			this.visibleColumns = new VisibleColumnsEnumerator(row.Sheet.Columns, left, right);
			shouldMoveRowCells = true;
			shouldMoveHiddenColumn = true;
			shouldMoveVisibleColumn = true;
		}
		/// <summary>
		/// Read only by MoveNextWithoutHiddenColumns, where it makes cells that fail IsVisible() be
		/// yielded anyway.
		/// </summary>
		public bool HasCustomRowFormat { get; set; }
		public ICell Current { get; set; }
		object IEnumerator.Current { get { return Current; } }
		bool ChangeHiddenColumn() {
			shouldMoveHiddenColumn = hiddenColumns.MoveNext();
			if (!shouldMoveHiddenColumn)
				return false;
			this.currentHiddenColumn = hiddenColumns.Current;
			return true;
		}
		bool ChangeVisibleColumn() {
			shouldMoveVisibleColumn = visibleColumns.MoveNext();
			if (!shouldMoveVisibleColumn)
				return false;
			this.currentVisibleColumn = visibleColumns.Current;
			return true;
		}
		/// <summary>
		/// Setting Current to null at the end also makes the next MoveNext take its priming branch.
		/// </summary>
		bool ChangeCurrentCell() {
			shouldMoveRowCells = rowCells.MoveNext();
			if (shouldMoveRowCells) {
				this.Current = rowCells.Current;
				return true;
			}
			this.Current = null;
			return false;
		}
		bool MoveNextWithoutHiddenColumns() {
			while (!Current.IsVisible()) {
				if (this.HasCustomRowFormat)
					return true;
				if (CheckVisibleColumnByCellColumn(this.Current.ColumnIndex))
					return true;
				if (!ChangeCurrentCell())
					return false;
			}
			return true;
		}
		/// <summary>
		/// Moves the visible ranges past those that end before the cell. The cell is accepted when
		/// it lies inside the range reached, or when the ranges run out during this move; it is
		/// rejected when no range was available at the start.
		/// </summary>
		bool CheckVisibleColumnByCellColumn(int cellColumnIndex) {
			if (!shouldMoveVisibleColumn)
				return false;
			while ((cellColumnIndex > currentVisibleColumn.EndIndex) && ChangeVisibleColumn())
			{ }
			return !shouldMoveVisibleColumn || CheckEntireColumn(cellColumnIndex, currentVisibleColumn);
		}
		bool CheckEntireColumn(int cellColumnIndex, Column column) {
			return (cellColumnIndex >= column.StartIndex && cellColumnIndex <= column.EndIndex);
		}
		/// <summary>
		/// Both column enumerators only move forward, so this matching works for cells taken in
		/// ascending column order.
		/// </summary>
		void SkipHiddenColumns(int endColumnIndex) {
			while (endColumnIndex > currentHiddenColumn.EndIndex && ChangeHiddenColumn())
			{ }
		}
		/// <summary>
		/// A cell is clear of hidden columns when no hidden range is left or when it lies before
		/// the current hidden range starts.
		/// </summary>
		bool CheckVisibleCurrentCellPosition(int cellColumnIndex) {
			return !shouldMoveHiddenColumn || cellColumnIndex < currentHiddenColumn.StartIndex;
		}
		/// <summary>
		/// Example with hidden range 3–5 and passing cells at columns 1, 4 and 7: cell 1 lies
		/// before 3 and is yielded; on the next call cell 4 lies inside 3–5, so it is skipped, the
		/// hidden ranges run out past 7, and cell 7 is yielded.
		/// </summary>
		bool MoveNextWithHiddenColumns() {
			while (true) {
				int endColumnIndex = Current.ColumnIndex;
				// Despite its name, this holds the IsVisible() result, so true means the cell
				// passed the check.
				bool hasHiddenCell = Current.IsVisible();
				while (!hasHiddenCell) {
					// A failing cell is still yielded when its column is in a range from
					// visibleColumns.
					if (CheckVisibleColumnByCellColumn(endColumnIndex))
						return true;
					if (this.CheckVisibleCurrentCellPosition(endColumnIndex)) {
						if (!ChangeCurrentCell())
							return false;
						endColumnIndex = Current.ColumnIndex;
						hasHiddenCell = Current.IsVisible();
						continue;
					}
					// A cell inside the current hidden range is dropped and the next cell is
					// taken.
					if (CheckEntireColumn(endColumnIndex, currentHiddenColumn)) {
						if (!ChangeCurrentCell())
							return false;
						endColumnIndex = Current.ColumnIndex;
						hasHiddenCell = Current.IsVisible();
					}
					SkipHiddenColumns(endColumnIndex);
				}
				// A passing cell is yielded only when it is clear of hidden columns; otherwise it
				// is dropped, or the hidden ranges are advanced, and the loop tries again.
				if (CheckVisibleCurrentCellPosition(endColumnIndex))
					return true;
				if (CheckEntireColumn(endColumnIndex, currentHiddenColumn)) {
					if (!ChangeCurrentCell())
						return false;
					endColumnIndex = Current.ColumnIndex;
					hasHiddenCell = Current.IsVisible();
				}
				SkipHiddenColumns(endColumnIndex);
			}
		}
		bool MoveNextCore() {
			if (shouldMoveHiddenColumn)
				return MoveNextWithHiddenColumns();
			return MoveNextWithoutHiddenColumns();
		}
		void InitCurrentHiddenColumn() {
			shouldMoveHiddenColumn = hiddenColumns.MoveNext();
			if (shouldMoveHiddenColumn)
				currentHiddenColumn = hiddenColumns.Current;
		}
		void InitCurrentVisibleColumn() {
			shouldMoveVisibleColumn = visibleColumns.MoveNext();
			if (shouldMoveVisibleColumn)
				currentVisibleColumn = visibleColumns.Current;
		}
		/// <summary>
		/// On the first call, the visible ranges are primed before the first cell is read and the
		/// hidden ranges after it; MoveNextCore then returns that cell or moves past it.
		/// </summary>
		public bool MoveNext() {
			if (Current == null) {
				InitCurrentVisibleColumn();
				if (!ChangeCurrentCell())
					return false;
				InitCurrentHiddenColumn();
				return MoveNextCore();
			}
			if (!ChangeCurrentCell())
				return false;
			return MoveNextCore();
		}
		public void Dispose() {
			this.rowCells.Dispose();
			this.hiddenColumns.Dispose();
			this.visibleColumns.Dispose();
		}
		/// <summary>
		/// Clearing Current and the column state makes the next MoveNext take the priming branch
		/// again.
		/// </summary>
		public void Reset() {
			this.rowCells.Reset();
			this.hiddenColumns.Reset();
			this.Current = null;
			this.currentHiddenColumn = null;
			this.currentVisibleColumn = null;
			this.shouldMoveHiddenColumn = true;
			this.shouldMoveRowCells = true;
		}
	}
	#endregion
	#region HiddenColumnsEnumerator
	/// <summary>
	/// Reuses the base class's walk over column ranges, but accepts only columns whose IsVisible is
	/// false.
	/// </summary>
	public class HiddenColumnsEnumerator : VisibleColumnsEnumerator {
		public HiddenColumnsEnumerator(ColumnCollection items, int nearItemIndex, int farItemIndex)
			: base(items, nearItemIndex, farItemIndex) {
		}
		protected override bool IsValidCurrentItem {
			get { return !this.Current.IsVisible; }
		}
	}
	#endregion
}
