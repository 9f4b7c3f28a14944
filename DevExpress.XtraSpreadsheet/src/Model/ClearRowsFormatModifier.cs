/*
 * Resets format to the default for a range of whole rows. After existing cells are cleared, the
 * existing rows are simply cleared if no non-default column meets the range. Otherwise, cells
 * under those columns are created and cleared across every row of the span, existing or not, and
 * existing rows are cleared too.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System;
	using System.Collections.Generic;
	#region ClearRowsFormatModifier
	public class ClearRowsFormatModifier : ClearRangeFormatModifierBase {
		public ClearRowsFormatModifier(int index, CellRange range) : base(index, range) {
		}
		public override RangeFormatModifierType Type { get { return RangeFormatModifierType.Range; } }
		public override void Apply(RangeFormatModifierCollection modifiers) {
			ClearExistingCells();
			ClearRows();
		}
		void ClearRows() {
			int topRowIndex = Range.TopRowIndex;
			int bottomRowIndex = Range.BottomRowIndex;
			List<Column> intersectedColumns = GetIntersectedColumns();
			if (intersectedColumns.Count == 0) {
				ClearExistingRows(topRowIndex, bottomRowIndex);
				return;
			}
			ClearRowsWithColumnCells(intersectedColumns, topRowIndex, bottomRowIndex);
		}
		void ClearRow(Row row, List<Column> intersectedColumns, int rowIndex) {
			CreateColumnEmptyCells(intersectedColumns, rowIndex, rowIndex);
			ClearFormat(row);
		}
		void ClearRowsWithColumnCells(List<Column> intersectedColumns, int nearItemIndex, int farItemIndex) {
			int prevRowIndex = nearItemIndex - 1;
			List<Tuple<int, int>> rowsIndexesForProcessing = new List<Tuple<int, int>>();
			IEnumerable<Row> rows = ((IRowCollectionGeneric<Row>)Rows).GetExistingRows(nearItemIndex, farItemIndex, false);
			foreach (Row row in rows) {
				int rowIndex = row.Index;
				// Gaps between consecutive existing rows are recorded and filled after the loop.
				// For example, for span 0–9 with existing rows 3 and 4, the gap 0–2 is recorded, 4
				// to 3 is empty and skipped, and the trailing 5–9 is filled at the end.
				if (prevRowIndex + 1 <= rowIndex - 1)
					rowsIndexesForProcessing.Add(new Tuple<int, int>(prevRowIndex + 1, rowIndex - 1));
				ClearRow(row, intersectedColumns, rowIndex);
				prevRowIndex = row.Index;
			}
			foreach (Tuple<int, int> indexes in rowsIndexesForProcessing)
				CreateColumnEmptyCells(intersectedColumns, indexes.Item1, indexes.Item2);
			CreateColumnEmptyCells(intersectedColumns, prevRowIndex + 1, farItemIndex);
		}
		void CreateColumnEmptyCells(List<Column> columns, int nearItemIndex, int farItemIndex) {
			// Empty spans are ignored, such as the trailing one when the last existing row is the
			// far index.
			if (nearItemIndex > farItemIndex)
				return;
			foreach (Column column in columns) {
				CellPosition topLeft = new CellPosition(column.StartIndex, nearItemIndex);
				CellPosition bottomRight = new CellPosition(column.EndIndex, farItemIndex);
				CreateEmptyCells(new CellRange(Sheet, topLeft, bottomRight));
			}
		}
	}
	#endregion
}
