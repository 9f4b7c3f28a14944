/*
 * Orders rows by the value of their cell in one absolute column, and a supplied VariantValue
 * comparer compares the values.
 */
using System.Collections.Generic;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class DataSortComparer : IComparer<Row> {
		readonly int columnIndex;
		readonly IComparer<VariantValue> comparer;
		readonly Worksheet sheet;
		public DataSortComparer(CellRange range, int columnIndex, IComparer<VariantValue> comparer) {
			Guard.ArgumentNotNull(range, "range");
			Guard.ArgumentNotNull(comparer, "comparer");
			this.columnIndex = columnIndex;
			sheet = (Worksheet)range.Worksheet;
			this.comparer = comparer;
		}
		protected IComparer<VariantValue> Comparer { get { return comparer; } }
		protected Worksheet Sheet { get { return sheet; } }
		public int Compare(Row x, Row y) {
			// A null row, or a row with no cell at the column, gives a null cell. If both sides
			// are null, or are the same cell, the result is 0 and the comparer is not called.
			// Otherwise a missing side is compared as VariantValue.Empty.
			ICell xCell = x == null ? null : x.Cells.TryGetCell(columnIndex);
			ICell yCell = y == null ? null : y.Cells.TryGetCell(columnIndex);
			if (ReferenceEquals(xCell, yCell))
				return 0; 
			VariantValue valueX = (xCell != null) ? xCell.Value : VariantValue.Empty;
			VariantValue valueY = (yCell != null) ? yCell.Value : VariantValue.Empty;
			return Compare(valueX, valueY);
		}
		int Compare(VariantValue valueX, VariantValue valueY) {
			return Comparer.Compare(valueX, valueY);
		}
	}
}
