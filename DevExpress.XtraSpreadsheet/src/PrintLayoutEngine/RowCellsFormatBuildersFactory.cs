/*
 * Picks how to build one row's format from the row's format and its visible cells within
 * left..right. A row whose format differs from the default cell format gets the gap-filling
 * builder; if no cell is visible in the span, it gets a single row-format range over the whole
 * span instead. A row with the default format gets the per-cell builder, or RowCellsFormat.Empty
 * when no cell is visible. Both builders are reused across calls, so Left and Right are set before
 * each Build.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class RowCellsFormatBuildersFactory {
		readonly RowCellsFormatWithRowBuilder rowBuilder = new RowCellsFormatWithRowBuilder();
		readonly RowCellsFormatBuilder cellsBuilder = new RowCellsFormatBuilder();
		public RowCellsFormat Build(Row row, int left, int right) {
			int rowFormatIndex = row.FormatIndex;
			int rowIndex = row.Index;
			VisibleRowCellsEnumerator enumerator;
			if (row.FormatIndex != row.DocumentModel.StyleSheet.DefaultCellFormatIndex) { 
				if (row.Cells.IsEmpty) 
					return GetFormatForEmptyVisibleCells(left, right, rowIndex, rowFormatIndex);
				enumerator = new VisibleRowCellsEnumerator(row, left, right);
				enumerator.HasCustomRowFormat = true;
				if (enumerator.MoveNext()) {
					rowBuilder.Left = left;
					rowBuilder.Right = right;
					return rowBuilder.Build(enumerator, rowIndex, rowFormatIndex);
				}
				return GetFormatForEmptyVisibleCells(left, right, rowIndex, rowFormatIndex);
			} else {
				enumerator = new VisibleRowCellsEnumerator(row, left, right);
				if (enumerator.MoveNext())
					return cellsBuilder.Build(enumerator, rowIndex, rowFormatIndex);
			}
			return RowCellsFormat.Empty;
		}
		RowCellsFormat GetFormatForEmptyVisibleCells(int startColumn, int endColumn, int row, int formatIndex) {
			RowCellsFormat format = new RowCellsFormat();
			FormatProvider provider = new FormatProvider();
			provider.UpdateCellFormatIndex(formatIndex, false);
			CellPosition topLeft = new CellPosition(startColumn, row);
			CellPosition bottomRight = new CellPosition(endColumn, row);
			RangeFormat curRangeFormat = new RangeFormat(topLeft, bottomRight, provider);
			format.Add(curRangeFormat);
			return format;
		}
	}
}
