/*
 * Works out which border formatting a sheet range should take, and rewrites borders when a border
 * style is applied across rows, columns or a whole sheet. The cache records, once at construction,
 * the rows and columns inside a range that carry border formatting. It then answers per-cell
 * lookups: a row entry wins over a column entry, and the Normal cell style's border is the
 * fallback. The modifiers first run ApplyCore on rows or columns. They then rewrite existing cells
 * that no other modifier in the collection claims at their Index.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.XtraSpreadsheet.Utils;
	using DevExpress.Utils;
	public class RangeBorderFormatCache {
		readonly CellRange range;
		/// <summary>
		/// Keyed by row index; only rows with border formatting are stored.
		/// </summary>
		readonly Dictionary<int, IActualBorderInfo> rowBorderInfos;
		/// <summary>
		/// Keyed by every column index a formatted column spans, which may reach past the range's
		/// left or right edge.
		/// </summary>
		readonly Dictionary<int, IActualBorderInfo> columnBorderInfos;
		public RangeBorderFormatCache(CellRange range) {
			this.range = range;
			this.rowBorderInfos = new Dictionary<int, IActualBorderInfo>();
			this.columnBorderInfos = new Dictionary<int, IActualBorderInfo>();
			Populate();
		}
		Worksheet Sheet { get { return (Worksheet)range.Worksheet; } }
		public IActualBorderInfo TryGetBorderInfo(int columnIndex, int rowIndex) {
			IActualBorderInfo info;
			// The && short-circuits, so the column lookup runs only when the row has no entry; row
			// formatting therefore takes precedence.
			if (!rowBorderInfos.TryGetValue(rowIndex, out info) && !columnBorderInfos.TryGetValue(columnIndex, out info))
				return Sheet.Workbook.StyleSheet.CellStyles.Normal.ActualBorder;
			return info;
		}
		void Populate() {
			Worksheet sheet = (Worksheet)range.Worksheet;
			PopulateRowBorderInfos(sheet);
			PopulateColumnBorderInfos(sheet);
		}
		void PopulateRowBorderInfos(Worksheet sheet) {
			IEnumerable<Row> rows = sheet.Rows.GetExistingRows(range.TopRowIndex, range.BottomRowIndex, false);
			foreach (Row row in rows) {
				if (RangeBordersFormattingHelper.HasBorderFormatting(row))
					rowBorderInfos.Add(row.Index, row);
			}
		}
		void PopulateColumnBorderInfos(Worksheet sheet) {
			IEnumerator<Column> enumerator = sheet.Columns.GetExistingColumnsEnumerator(range.LeftColumnIndex, range.RightColumnIndex, false);
			while (enumerator.MoveNext()) {
				Column column = enumerator.Current;
				if (RangeBordersFormattingHelper.HasBorderFormatting(column))
					for (int i = column.StartIndex; i <= column.EndIndex; i++)
						columnBorderInfos.Add(i, column);
			}
		}
	}
	public abstract class RowColumnBordersModifierBase : RangeBordersModifier {
		protected RowColumnBordersModifierBase(int index, CellRange range, MergedBorderInfo info)
			: base(index, range, info) {
		}
		/// <summary>
		/// Row and column formatting is updated before cells, so cell borders are computed after
		/// it.
		/// </summary>
		public override void Apply(RangeFormatModifierCollection modifiers) {
			ApplyCore(modifiers);
			ModifyCells(modifiers);
		}
		protected internal virtual void ModifyCells(RangeFormatModifierCollection modifiers) {
			ModifyExistingCells(modifiers);
			ModifyOutlineCells(modifiers);
		}
		protected void ClearExistingCellsBorder(CellRange range, BorderInfoBorderAccessor accessor,PerformClear performClear, RangeFormatModifierCollection modifiers, int index) {
			IEnumerator<ICellBase> enumerator = range.GetExistingCellsEnumerator(false);
			while (enumerator.MoveNext()) {
				ICell cell = enumerator.Current as ICell;
				// A cell is cleared only if it has its own border formatting, the delegate agrees,
				// and no modifier at this index already owns it.
				if (RangeBordersFormattingHelper.HasBorderFormatting(cell) && performClear(cell) && !modifiers.ContainsCell(cell, index))
					ClearBorder(cell, accessor);
			}
		}
		protected abstract void ApplyCore(RangeFormatModifierCollection modifiers);
		protected abstract void ModifyOutlineCells(RangeFormatModifierCollection modifiers);
		protected void ModifyExistingCells(RangeFormatModifierCollection modifiers) {
			IEnumerator<ICellBase> enumerator = Range.GetExistingCellsEnumerator(false);
			while (enumerator.MoveNext()) {
				ICell cell = enumerator.Current as ICell;
				if (cell != null && !modifiers.ContainsCell(cell, Index)) {
					BorderInfo info = new BorderInfo();
					// Start from the cell's current border, then overlay the borders this range
					// implies for the cell's position.
					PrepareDefaultBorderInfo(info, cell.ActualBorder);
					PrepareCellBorderInfo(info, Range, cell.ColumnIndex, cell.RowIndex, modifiers, Index, false);
					SetBordersCore(cell, info);
				}
			}
		}
		protected void CreateCellsCore(Row row, int start, int end) {
			for (int columnIndex = start; columnIndex <= end; columnIndex++)
				row.Cells.GetCell(columnIndex);
		}
		protected IEnumerator<Row> GetExistingRowsWithFomatting(int nearRowIndex, int farRowIndex) {
			return Sheet.Rows.GetExistingRowsEnumerator(nearRowIndex, farRowIndex, false, HasRowFormat);
		}
		/// <summary>
		/// Rows are kept only when ApplyStyle is set, meaning they carry their own format.
		/// </summary>
		bool HasRowFormat(Row row) {
			return row.ApplyStyle;
		}
	}
	public class SheetBordersModifier : ColumnsBordersModifier {
		public SheetBordersModifier(int index, CellRange range, MergedBorderInfo info)
			: base(index, range, info) {
		}
		public override RangeFormatModifierType Type { get { return RangeFormatModifierType.Sheet; } }
		/// <summary>
		/// Formatted rows are handled between the column pass and the cell pass. ModifyCells is
		/// overridden, so no outline-cell step runs.
		/// </summary>
		public override void Apply(RangeFormatModifierCollection modifiers) {
			ApplyCore(modifiers);
			ModifyExistingRowsWithFormatting(modifiers);
			ModifyCells(modifiers);
		}
		protected override void ApplyCore(RangeFormatModifierCollection modifiers) {
			int startColumnIndex = 0;
			Column firstColumn = TryGetFirstColumn();
			if (firstColumn != null) {
				SetBorders(firstColumn, HasLeftBorder, LeftLineStyle, LeftColorIndex, HasVerticalBorder, VerticalLineStyle, VerticalColorIndex);
				// Column 0 already has its left and vertical borders, so the inside pass starts at
				// list position 1 instead of 0.
				startColumnIndex++;
			}
			int endColumnIndex = IndicesChecker.MaxColumnIndex;
			// Columns covering 0 through the maximum index are created first, so the inside pass
			// covers the whole sheet width.
			Columns.CreateColumnRangesEnsureExist(0, endColumnIndex);
			int endIndex = Columns.TryGetColumnIndex(endColumnIndex);
			ModifyInsideColumnsCore(Columns.InnerList, startColumnIndex, endIndex);
		}
		Column TryGetFirstColumn() {
			Column column = Columns.TryGetColumn(0);
			if (column != null) {
				// Column 0 is split off on its own when the helper decides the left border needs a
				// separate column.
				if (PerformCreateIsolatedColumn(column, BorderSideAccessor.Left, HasLeftBorder, LeftLineStyle, LeftColorIndex))
					return Columns.GetIsolatedColumn(0);
				return column;
			}
			IEnumerator<Row> enumerator = GetExistingRows();
			while (enumerator.MoveNext()) {
				Row row = enumerator.Current;
				// With no column object at 0, a row whose first column index is 0 still forces an
				// isolated column 0. If no row qualifies, null is returned and the left-edge step
				// is skipped.
				if (row.FirstColumnIndex == 0)
					return Columns.GetIsolatedColumn(0);
			}
			return null;
		}
		protected internal IEnumerator<Row> GetExistingRows() {
			return this.Sheet.Rows.GetExistingRowsEnumerator(0, IndicesChecker.MaxRowIndex);
		}
		protected internal override void ModifyCells(RangeFormatModifierCollection modifiers) {
			ModifyExistingCells(modifiers);
		}
		void ModifyExistingRowsWithFormatting(RangeFormatModifierCollection modifiers) {
			IEnumerator<Row> rows = GetExistingRowsWithFomatting(0, IndicesChecker.MaxRowCount - 1);
			RowsBordersModifier.ModifyRows(this, modifiers, rows);
		}
	}
}
