/*
 * Resets format to the default for an arbitrary block of cells. Apply clears existing cells and
 * runs two sheet commands on the range. It then creates and clears cells wherever a row or column
 * with a non-default format crosses the block.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System;
	using System.Collections.Generic;
	#region ClearRangeFormatModifier
	public class ClearRangeFormatModifier : ClearRangeFormatModifierBase {
		public ClearRangeFormatModifier(int index, CellRange range) : base(index, range) {
		}
		public override RangeFormatModifierType Type { get { return RangeFormatModifierType.Range; } }
		public override void Apply(RangeFormatModifierCollection modifiers) {
			ClearExistingCells();
			ToggleColumnFormats();
			CheckForEmptyCells();
			CreateEmptyCellsByIntersectedRows();
			CreateEmptyCellsByIntersectedColumns();
		}
		void CheckForEmptyCells() {
			CheckForEmptyCellsCommand command = new CheckForEmptyCellsCommand(Range);
			command.Execute();
		}
		void ToggleColumnFormats() {
			ToggleColumnFormatCommand command = new ToggleColumnFormatCommand(Range, DefaultFormatIndex);
			command.Execute();
		}
		void CreateEmptyCellsByIntersectedRows() {
			IEnumerable<Row> rows = ((IRowCollectionGeneric<Row>)Rows).GetExistingRows(Range.TopRowIndex, Range.BottomRowIndex, false);
			foreach (Row row in rows) {
				int rowIndex = row.Index;
				// Only rows with a non-default format need cells, one for each column of the range
				// in that row.
				if (row.FormatIndex != DefaultFormatIndex) {
					CellPosition topLeft = new CellPosition(Range.LeftColumnIndex, rowIndex);
					CellPosition bottomRight = new CellPosition(Range.RightColumnIndex, rowIndex);
					CreateEmptyCells(topLeft, bottomRight);
				}
			}
		}
		void CreateEmptyCellsByIntersectedColumns() {
			IList<Column> columns = Columns.InnerList;
			int columnCount = columns.Count;
			if (columns.Count <= 0)
				return;
			int leftColumnIndex = Range.LeftColumnIndex;
			int rightColumnIndex = Range.RightColumnIndex;
			// FindFirstIndex gives the starting position in the column list for the range's left
			// edge; the loop stops at the first column past the right edge.
			int firstIndex = FindFirstIndex(columns, new ColumnComparable(leftColumnIndex));
			for (int i = firstIndex; i < columnCount; i++) {
				Column column = columns[i];
				if (column.Index > rightColumnIndex)
					break;
				if (column.FormatIndex != DefaultFormatIndex) {
					// The column span is clipped to the range; for example, range columns 2–5 over
					// rows 10–20 and a column entry 4–9 give cells at columns 4–5, rows 10–20.
					int left = Math.Max(leftColumnIndex, column.StartIndex);
					int right = Math.Min(rightColumnIndex, column.EndIndex);
					CellPosition topLeft = new CellPosition(left, Range.TopRowIndex);
					CellPosition bottomRight = new CellPosition(right, Range.BottomRowIndex);
					CreateEmptyCells(topLeft, bottomRight);
				}
			}
		}
		void CreateEmptyCells(CellPosition topLeft, CellPosition bottomRight) {
			CreateEmptyCells(new CellRange(Sheet, topLeft, bottomRight));
		}
	}
	#endregion
}
