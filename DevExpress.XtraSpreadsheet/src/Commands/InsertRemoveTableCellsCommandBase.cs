/*
 * Base class for table insert/remove commands. It is shown only for tables and skips
 * overlapped-bounds processing. ValidSelection allows the command only when every selected range
 * lies inside the table under the active cell, measured along the axis given by the subclass's
 * Processor.
 */
using System;
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	public abstract class InsertRemoveTableCellsCommandBase : InsertRemoveIntervalCellsCommandBase {
		protected InsertRemoveTableCellsCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected abstract bool RowMode { get; }
		protected abstract bool RemoveMode { get; }
		protected override MenuVisibility VisibileFor {
			get { return MenuVisibility.Table; }
		}
		protected override bool ProcessOverlappedBounds {
			get { return false; }
		}
		protected override bool ValidSelection() {
			Worksheet sheet = ActiveSheet;
			if (sheet == null)
				return false;
			Table table = sheet.TryGetTable(sheet.Selection.ActiveCell);
			if (table == null)
				return false;
			CellRange range = table.Range;
			int top = Processor.TopRowIndex(range);
			int bottom = Processor.BottomRowIndex(range);
			int left = Processor.LeftColumnIndex(range);
			int right = Processor.RightColumnIndex(range);
			// The header row can never be a target for row commands, and the totals row cannot be
			// removed. Example: a table on rows 2..10 with both rows allows inserts starting in
			// rows 3..10 and removals within rows 3..9.
			if (RowMode && table.HasHeadersRow)
				top++;
			if (RowMode && RemoveMode && table.HasTotalsRow)
				bottom--;
			foreach (CellRange item in sheet.Selection.SelectedRanges) {
				// Interval ranges (whole rows or columns) are rejected. In remove mode the range's
				// end must also stay within the bounds, while an insert only needs its start
				// inside.
				if (item.RangeType == CellRangeType.IntervalRange ||
					Processor.TopRowIndex(item) < top ||
					Processor.TopRowIndex(item) > bottom ||
					Processor.LeftColumnIndex(item) < left ||
					Processor.RightColumnIndex(item) > right ||
					    RemoveMode && Processor.BottomRowIndex(item) > bottom)
					return false;
			}
			return true;
		}
	}
}
