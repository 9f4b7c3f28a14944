/*
 * Enumerates the existing cells of one row between left and right. Cells the code treats as hidden
 * are skipped, apart from the cases the checks keep. Three cursors advance together in column
 * order: the row's cells, the sheet's hidden columns and its visible columns. A null Current marks
 * the start. On that first call, MoveNext primes the visible-column cursor, fetches the first
 * cell, primes the hidden-column cursor and filters. Later calls just advance the cell and filter.
 * Once the hidden-column cursor is exhausted, filtering takes the simpler path, which looks only
 * at cell visibility, HasCustomRowFormat and visible columns.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Layout {
	public class VisibleRowCellsEnumerator : IEnumerator<ICell> {
		readonly IEnumerator<ICell> rowCells;
		readonly HiddenColumnsEnumerator hiddenColumns;
		readonly VisibleColumnsEnumerator visibleColumns;

		Column currentHiddenColumn;
		Column currentVisibleColumn;
		/// <summary>
		/// Each should-move flag is true while its cursor still has an item and turns false once
		/// its MoveNext fails. The hidden and visible column objects keep their last entry after
		/// that.
		/// </summary>
		bool shouldMoveRowCells;
		bool shouldMoveHiddenColumn;
		bool shouldMoveVisibleColumn;

		public VisibleRowCellsEnumerator(Row row, int left, int right) {
			this.rowCells = row.Cells.GetExistingCellsEnumerator(left, right);
			this.hiddenColumns = new HiddenColumnsEnumerator(row.Sheet.Columns, left, right);
			this.visibleColumns = new VisibleColumnsEnumerator(row.Sheet.Columns, left, right);
			this.shouldMoveRowCells = true;
			this.shouldMoveHiddenColumn = true;
			this.shouldMoveVisibleColumn = true;
		}

		/// <summary>
		/// Consulted only on the path without hidden columns, where a true value keeps every
		/// non-visible cell.
		/// </summary>
		public bool HasCustomRowFormat { get; set; }
		public ICell Current { get; set; }
		object IEnumerator.Current { get { return Current; } }

		bool ChangeHiddenColumn() {
			this.shouldMoveHiddenColumn = this.hiddenColumns.MoveNext();
			if (!this.shouldMoveHiddenColumn) {
				return false;
			}

			this.currentHiddenColumn = this.hiddenColumns.Current;
			return true;
		}

		bool ChangeVisibleColumn() {
			this.shouldMoveVisibleColumn = this.visibleColumns.MoveNext();
			if (!this.shouldMoveVisibleColumn) {
				return false;
			}
			this.currentVisibleColumn = this.visibleColumns.Current;
			return true;
		}

		bool ChangeCurrentCell() {
			this.shouldMoveRowCells = rowCells.MoveNext();
			if (this.shouldMoveRowCells) {
				Current = rowCells.Current;
				return true;
			}

			Current = null;
			return false;
		}

		/// <summary>
		/// Returns true for a visible cell, or for a hidden cell kept by the custom row format or
		/// by a visible column entry. Otherwise it advances and returns false when the row's cells
		/// run out.
		/// </summary>
		bool MoveNextWithoutHiddenColumns() {
			while (!Current.IsVisible()) {
				if (HasCustomRowFormat)
					return true;
				if (CheckVisibleColumnByCellColumn(Current.ColumnIndex))
					return true;

				if (!ChangeCurrentCell())
					return false;
			}
			return true;
		}

		/// <summary>
		/// Moves the visible-column cursor forward past entries ending before the cell's column,
		/// then tests the entry reached. The cursor never moves back, so the result depends on
		/// cells arriving in ascending column order.
		/// </summary>
		bool CheckVisibleColumnByCellColumn(int cellColumnIndex) {
			if (!this.shouldMoveVisibleColumn)
				return false;

			while (cellColumnIndex > this.currentVisibleColumn.EndIndex && ChangeVisibleColumn()) {
			}
			return !this.shouldMoveVisibleColumn || CheckEntireColumn(cellColumnIndex, this.currentVisibleColumn);
		}

		bool CheckEntireColumn(int cellColumnIndex, Column column) {
			return cellColumnIndex >= column.StartIndex && cellColumnIndex <= column.EndIndex;
		}

		/// <summary>
		/// Advances the hidden-column cursor until the current entry ends at or after the given
		/// column, or the cursor runs out.
		/// </summary>
		void SkipHiddenColumns(int endColumnIndex) {
			while (endColumnIndex > this.currentHiddenColumn.EndIndex && ChangeHiddenColumn()) {
			}
		}

		/// <summary>
		/// A cell counts as visible by position when no hidden column entry remains or when the
		/// cell lies left of the current hidden column entry.
		/// </summary>
		bool CheckVisibleCurrentCellPosition(int cellColumnIndex) {
			return !this.shouldMoveHiddenColumn || cellColumnIndex < currentHiddenColumn.StartIndex;
		}

		/// <summary>
		/// Example: a hidden column entry covers 3..5 and the cells are at 2, 4 and 7. Cell 2 lies
		/// before column 3 and is returned. Cell 4 lies inside 3..5 and is dropped, and the cursor
		/// moves to cell 7. SkipHiddenColumns(7) then moves past the 3..5 entry. With no hidden
		/// entries left, cell 7 is returned. A cell inside a hidden column entry is dropped here
		/// even if the cell itself reports visible.
		/// </summary>
		bool MoveNextWithHiddenColumns() {
			while (true) {
				int cellColumnIndex = Current.ColumnIndex;
				bool currentVisible = Current.IsVisible();
				while (!currentVisible) { // cell is hidden
					if (CheckVisibleColumnByCellColumn(cellColumnIndex))
						return true;

					// A hidden cell left of the current hidden column entry is not covered by it
					// and is skipped here; its visibility is then evaluated anew for the next
					// cell.
					if (CheckVisibleCurrentCellPosition(cellColumnIndex)) { // cell before hidden column
						if (!ChangeCurrentCell())
							return false;
						cellColumnIndex = Current.ColumnIndex;
						currentVisible = Current.IsVisible();
						continue;
					}
					if (CheckEntireColumn(cellColumnIndex, currentHiddenColumn)) { // cell in hidden column
						if (!ChangeCurrentCell())
							return false;
						cellColumnIndex = Current.ColumnIndex;
						currentVisible = Current.IsVisible();
					}
					// Brings the hidden-column cursor up to the new cell's column before the next
					// test.
					SkipHiddenColumns(cellColumnIndex);
				}

				if (CheckVisibleCurrentCellPosition(cellColumnIndex)) // cell shouldn't be hidden
					return true;

				if (CheckEntireColumn(cellColumnIndex, currentHiddenColumn)) { // cell in hidden column
					if (!ChangeCurrentCell())
						return false;
					cellColumnIndex = Current.ColumnIndex;
					currentVisible = Current.IsVisible();
				}
				SkipHiddenColumns(cellColumnIndex);
			}
		}

		/// <summary>
		/// The path is chosen on every call, so the enumerator switches to the simpler filter as
		/// soon as the hidden columns are used up.
		/// </summary>
		bool MoveNextCore() {
			if (this.shouldMoveHiddenColumn)
				return MoveNextWithHiddenColumns();
			else
				return MoveNextWithoutHiddenColumns();
		}

		void InitCurrentHiddenColumn() {
			this.shouldMoveHiddenColumn = this.hiddenColumns.MoveNext();
			if (shouldMoveHiddenColumn)
				this.currentHiddenColumn = hiddenColumns.Current;
		}

		void InitCurrentVisibleColumn() {
			this.shouldMoveVisibleColumn = this.visibleColumns.MoveNext();
			if (this.shouldMoveVisibleColumn)
				this.currentVisibleColumn = this.visibleColumns.Current;
		}

		public bool MoveNext() {
			// Visible columns are primed before the first cell. Hidden columns are primed only
			// once a first cell exists, so an empty row returns false without touching them.
			if (Current == null) {
				InitCurrentVisibleColumn();
				if (!ChangeCurrentCell())
					return false;
				InitCurrentHiddenColumn();
				return MoveNextCore();
			}
			else {
				if (!ChangeCurrentCell())
					return false;
				return MoveNextCore();
			}
		}

		public void Dispose() {
			this.rowCells.Dispose();
			this.hiddenColumns.Dispose();
			this.visibleColumns.Dispose();
		}

		/// <summary>
		/// Clearing Current sends the next MoveNext through the priming branch again.
		/// </summary>
		public void Reset() {
			this.rowCells.Reset();
			this.hiddenColumns.Reset();
			Current = null;
			this.currentHiddenColumn = null;
			this.currentVisibleColumn = null;
			this.shouldMoveHiddenColumn = true;
			this.shouldMoveRowCells = true;
		}

	}
}
