/*
 * Grid of integer cells for laying out an edit form with a fixed column count and rows that grow
 * on demand. Allocate places each item row by row in the first free cell, writing its value in the
 * top-left cell and SkipCell in the rest of its span.
 */
using System.Collections.Generic;
namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListEditFormLayout {
		/// <summary>
		/// Marks a free cell; the getter also returns it for rows that do not exist yet.
		/// </summary>
		public const int EmptyCell = -1;
		/// <summary>
		/// Marks a cell covered by a spanning item placed to its left or above.
		/// </summary>
		public const int SkipCell = -2;
		int columnCount;
		List<Row> rows;
		public TreeListEditFormLayout(int columnCount) {
			this.columnCount = columnCount;
			rows = new List<Row>();
		}
		public int ColumnCount { get { return columnCount; } }
		public int RowCount { get { return Rows.Count; } }
		public int this[int rowIndex, int cellIndex] {
			get {
				// Reading past the last row yields EmptyCell without adding rows; cellIndex is not
				// checked against ColumnCount.
				if (rowIndex > RowCount - 1) return EmptyCell;
				return Rows[rowIndex][cellIndex];
			}
			set {
				// Writing to any row index first appends empty rows up to it.
				EnsureRowCapacity(1 + rowIndex);
				Rows[rowIndex][cellIndex] = value;
			}
		}
		protected List<Row> Rows { get { return rows; } }
		/// <summary>
		/// With two columns, Allocate(2,1,5) fills row 0 as [5,Skip]; Allocate(1,2,7) then finds
		/// row 1 column 0 and writes 7 there and Skip at row 2 column 0. Cells right of the last
		/// column are dropped, but rows are never clipped.
		/// </summary>
		public void Allocate(int colSpan, int rowSpan, int value) {
			int r, c;
			FindEmptyCell(out r, out c);
			for (int i = r; i < r + rowSpan; i++)
				for (int j = c; j < c + colSpan; j++)
					if (j <= ColumnCount - 1) this[i, j] = j > c || i > r ? SkipCell : value;
		}
		/// <summary>
		/// Scans row-major; when every existing cell is taken, the next item starts a new row at
		/// column 0.
		/// </summary>
		void FindEmptyCell(out int rowIndex, out int cellIndex) {
			for (int i = 0; i < RowCount; i++)
				for (int j = 0; j < ColumnCount; j++)
					if (this[i, j] == EmptyCell) {
						rowIndex = i;
						cellIndex = j;
						return;
					}
			rowIndex = RowCount;
			cellIndex = 0;
		}
		void EnsureRowCapacity(int requiredCount) {
			int delta = requiredCount - RowCount;
			if (delta < 1) return;
			for (int i = 0; i < delta; i++) Rows.Add(new Row(ColumnCount));
		}
		/// <summary>
		/// A new row starts with every cell set to EmptyCell.
		/// </summary>
		protected class Row : List<int> {
			public Row(int columnCount) : base(columnCount)  {
				for (int i = 0; i < columnCount; i++) Add(EmptyCell);
			}
		}
	}
}
