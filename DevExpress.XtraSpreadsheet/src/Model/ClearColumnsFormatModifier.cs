/*
 * Resets format to the default for a range of whole columns. Existing non-default cells are
 * cleared first, then styled columns inside the span. Finally, cells in the span are created and
 * cleared under rows that carry their own format.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System.Collections.Generic;
	#region ClearColumnsFormatModifier
	public class ClearColumnsFormatModifier : ClearRangeFormatModifierBase {
		public ClearColumnsFormatModifier(int index, CellRange range) : base(index, range) {
		}
		public override RangeFormatModifierType Type { get { return RangeFormatModifierType.Range; } }
		public override void Apply(RangeFormatModifierCollection modifiers) {
			ClearExistingCells();
			ClearExistingColumns();
			CreateEmptyCellsByIntersectedRows();
		}
		void ClearExistingColumns() {
			if (Columns.InnerList.Count <= 0)
				return;
			IList<Column> intersectColumns = GetIntersectedColumns();
			int count = intersectColumns.Count;
			if (count <= 0)
				return;
			Column firstColumn = intersectColumns[0];
			if (count == 1) {
				ClearFormat(GetClearableColumn(firstColumn));
				return;
			}
			Column lastColumn = intersectColumns[count - 1];
			int left = Range.LeftColumnIndex;
			int right = Range.RightColumnIndex;
			int start = 0;
			int end = intersectColumns.Count;
			// Columns that stick out of the range are narrowed through GetColumnRangesEnsureExist,
			// so only the part inside the range is cleared. For example, with range 3–8 and styled
			// columns 1–4, 6 and 7–10, start becomes 1 and 3–4 is cleared, end becomes 2 and 7–8
			// is cleared, and the loop clears column 6.
			if (firstColumn.StartIndex < left) {
				start++;
				ClearFormat(GetClearableColumnCore(left, firstColumn.EndIndex));
			}
			if (lastColumn.EndIndex > right) {
				end--;
				ClearFormat(GetClearableColumnCore(lastColumn.StartIndex, right));
			}
			ClearExistingColumnsCore(intersectColumns, start, end);
		}
		Column GetClearableColumn(Column column) {
			int left = Range.LeftColumnIndex;
			int right = Range.RightColumnIndex;
			bool leftIntercepted = column.StartIndex < left;
			bool rightIntercepted = column.EndIndex > right;
			if (!leftIntercepted && !rightIntercepted)
				return column;
			if (leftIntercepted && rightIntercepted)
				return GetClearableColumnCore(left, right);
			if (rightIntercepted)
				return GetClearableColumnCore(column.StartIndex, right);
			return GetClearableColumnCore(left, column.EndIndex);
		}
		Column GetClearableColumnCore(int firstIndex, int lastIndex) {
			return Columns.GetColumnRangesEnsureExist(firstIndex, lastIndex)[0];
		}
		/// <summary>
		/// count is used as an exclusive end index, not as a number of items.
		/// </summary>
		void ClearExistingColumnsCore(IList<Column> columns, int firstIndex, int count) {
			for (int i = firstIndex; i < count; i++)
				ClearFormat(columns[i]);
		}
		void CreateEmptyCellsByIntersectedRows() {
			IEnumerable<Row> rowsEnumerable = ((IRowCollectionGeneric<Row>)Rows).GetExistingRows(Range.TopRowIndex, Range.BottomRowIndex, false);
			foreach (Row row in rowsEnumerable) {
				// Rows at the default format are skipped; for each other row, every cell in the
				// column span is created and set to the default format.
				if (row.FormatIndex != DefaultFormatIndex) {
					int right = Range.RightColumnIndex;
					ICellCollection cells = row.Cells;
					for (int j = Range.LeftColumnIndex; j <= right; j++)
						ClearFormat(cells.GetCell(j));
				}
			}
		}
	}
	#endregion
}
