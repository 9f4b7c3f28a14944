/*
 * Deletes blank cells in a range whose format only repeats what the cell would inherit anyway.
 * ExecuteCore walks each area, records the format of styled columns first, then visits the
 * existing cells of each existing row. A cell with no content is removed when its format equals
 * the row format (styled row), else the column format (styled column), else the default cell
 * format.
 */
using System;
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class CheckForEmptyCellsCommand : SpreadsheetModelCommand {
		/// <summary>
		/// Maps column position to format index, only for columns with ApplyStyle set. It is
		/// cleared once per execution, so entries from earlier areas stay available to later areas.
		/// </summary>
		readonly Dictionary<int, int> columnFormatIndexes = new Dictionary<int, int>();
		public CheckForEmptyCellsCommand(CellRangeBase range)
			: base(range.Worksheet as Worksheet) {
			this.Range = range;
		}
		public CellRangeBase Range { get; private set; }
		protected internal override void ExecuteCore() {
			this.columnFormatIndexes.Clear();
			foreach (CellRange area in Range.GetAreasEnumerable()) {
				CollectColumnFormatIndexes(area);
				for (int rowIndex = area.TopRowIndex; rowIndex <= area.BottomRowIndex; rowIndex++) {
					Row row = Worksheet.Rows.TryGetRow(rowIndex);
					if (row == null)
						continue;
					// Only cells that already exist in the model are visited, so rows and cells
					// that were never created cost nothing.
					foreach (ICell cell in row.Cells.GetExistingCells(area.LeftColumnIndex, area.RightColumnIndex, true)) {
						if (cell.HasContent)
							continue;
						// A styled row takes priority over the column: its format is the one a
						// blank cell would inherit.
						if (row.ApplyStyle) {
							if (cell.FormatIndex == row.FormatIndex)
								RemoveCell(row, cell);
						}
						else {
							int columnIndex;
							// Despite its name, columnIndex receives the column's format index,
							// not a position.
							if (columnFormatIndexes.TryGetValue(cell.ColumnIndex, out columnIndex)) {
								if (cell.FormatIndex == columnIndex)
									RemoveCell(row, cell);
							}
							else if (cell.FormatIndex == DocumentModel.StyleSheet.DefaultCellFormatIndex) {
								RemoveCell(row, cell);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Adds an entry only for columns in the area that exist and have ApplyStyle; other columns
		/// fall back to the default format in ExecuteCore.
		/// </summary>
		void CollectColumnFormatIndexes(CellRange range) {
			for (int columnIndex = range.LeftColumnIndex; columnIndex <= range.RightColumnIndex; columnIndex++) {
				Column column = Worksheet.Columns.TryGetColumn(columnIndex);
				if (column != null && column.ApplyStyle)
					columnFormatIndexes[columnIndex] = column.FormatIndex;
			}
		}
		void RemoveCell(Row row, ICell cell) {
			row.Cells.RemoveAtModelIndex(cell.ColumnIndex);
		}
	}
}
