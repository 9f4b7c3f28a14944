/*
 * Classifies the worksheet's selection for the border preview as Cell, Row, Column or Table,
 * recomputed on every read of RangeType from the selected-range list taken at construction.
 */
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using System.Drawing.Design;

namespace DevExpress.XtraSpreadsheet.Model {
	public class CalculationRangeTypeForBorderPreview {
		IList<CellRange> selectedRanges;
		bool isRow;
		bool isColumn;

		public CalculationRangeTypeForBorderPreview(Worksheet sheet) {
			selectedRanges = sheet.Selection.SelectedRanges;
		}
		public SelectedRangeTypeForBorderPreview RangeType { get { return CalculationTypeOfRange(); } }

		protected internal SelectedRangeTypeForBorderPreview CalculationTypeOfRange() {
			isRow = false;
			isColumn = false;
			// A range spanning several rows sets isColumn, and one spanning several columns sets
			// isRow; merged ranges count as a single cell. Example: B2:B5 gives Column, and B2:D5
			// gives Table.
			foreach (CellRange range in selectedRanges) {
				if (range.TopRowIndex != range.BottomRowIndex && !range.IsMerged)
					isColumn = true;
				if (range.LeftColumnIndex != range.RightColumnIndex && !range.IsMerged)
					isRow = true;
			}

			if (isRow && isColumn)
				return SelectedRangeTypeForBorderPreview.Table;
			else 
				if(isColumn)
					return SelectedRangeTypeForBorderPreview.Column;
				else
					if(isRow)
						return SelectedRangeTypeForBorderPreview.Row;
					else
						return SelectedRangeTypeForBorderPreview.Cell;
		}
	}
}
