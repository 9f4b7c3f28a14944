/*
 * Shared helpers for modifiers that reset formatting to the workbook's default cell format. Cells,
 * rows and columns are cleared only when their format differs from the default. On a protected
 * sheet, the locked state seen before the reset is restored afterwards. Subclasses combine these
 * helpers in Apply to cover the cells, rows and columns of the range.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System;
	using System.Collections.Generic;
	using DevExpress.Office;
	using DevExpress.Utils;
	public abstract class ClearRangeFormatModifierBase : RangeFormatModifierBase {
		protected ClearRangeFormatModifierBase(int index, CellRange range) : base(index, range) {
		}
		public List<CellRange> FilteredRanges { get; set; }
		/// <summary>
		/// Read from the workbook style sheet on each access rather than cached.
		/// </summary>
		protected int DefaultFormatIndex { get { return Sheet.Workbook.StyleSheet.DefaultCellFormatIndex; } }
		protected void ClearExistingCells() {
			bool sheetIsProtected = Sheet.IsProtected;
			IEnumerable<ICellBase> enclosedCells = Range.GetExistingCellsEnumerable();
			foreach (ICellBase cb in enclosedCells) {
				ICell cell = cb as ICell;
				if (cell.FormatIndex != DefaultFormatIndex)
					ClearCell(cell, sheetIsProtected);
			}
		}
		void ClearCell(ICell cell, bool sheetIsProtected) {
			int rowIndex = cell.RowIndex;
			// Cells in rows that are both filtered and hidden keep their format.
			if (Sheet.IsRowFiltered(rowIndex, FilteredRanges) && !Sheet.IsRowVisible(rowIndex))
				return;
			// If resetting the format changes whether the cell is locked, the old lock state is
			// written back as explicit protection, so clearing does not change the cell's locked
			// state.
			if (sheetIsProtected) {
				bool lockFlag = cell.ActualProtection.Locked;
				ClearFormatCore(cell);
				if (lockFlag != cell.ActualProtection.Locked) {
					cell.ApplyProtection = true;
					cell.Protection.Locked = lockFlag;
				}
			}
			else
				ClearFormatCore(cell);
		}
		protected void CreateEmptyCells(CellRange range) {
			// Iterates all cells of the range rather than the existing-cells enumeration used in
			// ClearExistingCells.
			IEnumerable<ICellBase> allCellsEnumerable = range.GetAllCellsEnumerable();
			foreach (ICellBase cb in allCellsEnumerable)
				ClearFormat(cb as ICell);
		}
		protected void ClearFormat(ICell cell) {
			if (cell.FormatIndex != DefaultFormatIndex) {
				if (Sheet.IsProtected) {
					bool lockFlag = cell.ActualProtection.Locked;
					ClearFormatCore(cell);
					if (lockFlag != cell.ActualProtection.Locked) {
						cell.ApplyProtection = true;
						cell.Protection.Locked = lockFlag;
					}
				}
				else
					ClearFormatCore(cell);
			}
		}
		protected void ClearFormat(Column column) {
			if (column.FormatIndex != DefaultFormatIndex) {
				if (Sheet.IsProtected) {
					bool lockFlag = column.ActualProtection.Locked;
					ClearFormatCore(column);
					if (lockFlag != column.ActualProtection.Locked) {
						column.ApplyProtection = true;
						column.Protection.Locked = lockFlag;
					}
				}
				else
					ClearFormatCore(column);
			}
		}
		protected void ClearFormat(Row row) {
			if (row.FormatIndex != DefaultFormatIndex) {
				if (Sheet.IsProtected) {
					bool lockFlag = row.ActualProtection.Locked;
					ClearFormatCore(row);
					if (lockFlag != row.ActualProtection.Locked) {
						row.ApplyProtection = true;
						row.Protection.Locked = lockFlag;
					}
				}
				else
					ClearFormatCore(row);
			}
		}
		protected void ClearFormatCore(Row row) {
			ClearFormatCore(row, Row.CellFormatIndexAccessor);
		}
		protected void ClearFormatCore(Column column) {
			ClearFormatCore(column, Column.CellFormatIndexAccessor);
		}
		protected void ClearFormatCore<T>(MultiIndexObject<T, DocumentModelChangeActions> owner, IIndexAccessor<T, CellFormat, DocumentModelChangeActions> accessor) where T : MultiIndexObject<T, DocumentModelChangeActions> {
			// The index is changed with no change actions, unlike a cell, which goes through
			// ApplyFormatIndex.
			owner.ChangeIndexCore(accessor, DefaultFormatIndex, DocumentModelChangeActions.None);
		}
		protected void ClearFormatCore(ICell cell) {
			cell.ApplyFormatIndex(DefaultFormatIndex);
		}
		protected int FindFirstIndex<T>(IList<T> items, IComparable<T> comparable) {
			int first = Algorithms.BinarySearchReverseOrder(items, comparable);
			// A negative result is the bitwise complement of the insertion point, so ~first turns
			// a miss into the position where the left edge would fall.
			if (first < 0)
				first = ~first;
			return first;
		}
		protected List<Column> GetIntersectedColumns() {
			List<Column> enclosedColumns = new List<Column>();
			IList<Column> columns = Columns.InnerList;
			int columnCount = columns.Count;
			if (columns.Count <= 0)
				return enclosedColumns;
			int rightColumnIndex = Range.RightColumnIndex;
			int firstIndex = FindFirstIndex(columns, new ColumnComparable(Range.LeftColumnIndex));
			for (int i = firstIndex; i < columnCount; i++) {
				Column column = columns[i];
				// Entries past the right edge end the scan, and only columns with a non-default
				// format are collected, so an empty list means no non-default column meets the
				// range.
				if (column.Index > rightColumnIndex)
					break;
				else {
					if (column.FormatIndex != DefaultFormatIndex)
						enclosedColumns.Add(column);
				}
			}
			return enclosedColumns;
		}
		protected void ClearExistingRows(int nearItemIndex, int farItemIndex) {
			// Only rows that already exist are cleared; none are created.
			IEnumerable<Row> rowsEnumerable = ((IRowCollectionGeneric<Row>)Rows).GetExistingRows(nearItemIndex, farItemIndex, false);
			foreach (Row row in rowsEnumerable)
				ClearFormat(row);
		}
	}
}
