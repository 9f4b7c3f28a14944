/*
 * Sets the format of whole columns when a range spans enough of them. Each column in the range's
 * span whose format differs from FormatIndex is intersected with the range. A resulting part that
 * is a whole-column interval is skipped. Otherwise the rows that are unfiltered or visible are
 * gathered, and if they number at most half the maximum row count, the column's own format is set
 * to FormatIndex. On a protected sheet, the column's previous locked state is kept.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class ToggleColumnFormatCommand : SpreadsheetModelCommand {
		public ToggleColumnFormatCommand(CellRangeBase range, int formatIndex)
			: base(range.Worksheet as Worksheet) {
			this.Range = range;
			this.FormatIndex = formatIndex;
		}
		public CellRangeBase Range { get; private set; }
		public int FormatIndex { get; private set; }
		protected internal override void ExecuteCore() {
			int start = Range.TopLeft.Column;
			int end = Range.BottomRight.Column;
			for (int columnIndex = start; columnIndex <= end; columnIndex++) {
				if (ShouldProcessColumn(columnIndex)) {
					CellRange columnRange = CellIntervalRange.CreateColumnInterval(Range.Worksheet, columnIndex,
						PositionType.Absolute, columnIndex, PositionType.Absolute);
					// Only an intersection that yields a cell range is processed; any other result
					// is ignored.
					VariantValue rangeIntersection = Range.IntersectionWith(columnRange);
					if (rangeIntersection.IsCellRange)
						ProcessTargetRange(rangeIntersection.CellRangeValue);
				}
			}
		}
		bool ShouldProcessColumn(int columnIndex) {
			Column column = Worksheet.Columns.GetColumnRangeForReading(columnIndex);
			return column.FormatIndex != FormatIndex;
		}
		void ProcessTargetRange(CellRangeBase range) {
			if (range.IsColumnRangeInterval())
				return;
			CellRangeBase affectedRange = CalculateNotAffectedRange(range);
			// No qualifying rows gives null, and the limit compares the row count from
			// GetCellCount against half of MaxRowCount.
			if (affectedRange == null || GetCellCount(affectedRange) > IndicesChecker.MaxRowCount / 2)
				return;
			foreach (Cell cell in affectedRange.GetAllCellsEnumerable()) { }
			// Gets a Column object for just this column index, so the change does not reach
			// neighbouring columns.
			Column column = Worksheet.Columns.GetIsolatedColumn(range.TopLeft.Column);
			if (Worksheet.IsProtected) {
				// The new format may carry a different locked state. In that case protection is
				// applied explicitly with the old value, so a protected sheet keeps the column's
				// prior lock.
				bool oldProtection = column.ActualProtection.Locked;
				SetFormatIndex(column);
				if (oldProtection != column.ActualProtection.Locked) {
					column.ApplyProtection = true;
					column.Protection.Locked = oldProtection;
				}
			}
			else {
				SetFormatIndex(column);
			}
		}
		void SetFormatIndex(Column column) {
			// Passes DocumentModelChangeActions.None, so no change actions are attached to this
			// index change.
			column.ChangeIndexCore(Column.CellFormatIndexAccessor, FormatIndex, DocumentModelChangeActions.None);
		}
		CellRangeBase CalculateNotAffectedRange(CellRangeBase range) {
			// Holds one flag per sheet row, all false at first; rows set to true are the ones
			// gathered.
			RleCollection<bool> affectedRows = new RleCollection<bool>(IndicesChecker.MaxRowCount, false);
			List<CellRange> filteredRanges = Worksheet.GetFilteredRanges(range);
			if (range.RangeType == CellRangeType.SimpleRange) {
				CalculateNotAffectedSingleRange(range, affectedRows, filteredRanges);
			}
			else if (range.RangeType == CellRangeType.UnionRange) {
				CellUnion unionRange = (CellUnion)range;
				foreach (CellRangeBase innerRange in unionRange.InnerCellRanges) {
					CalculateNotAffectedSingleRange(innerRange, affectedRows, filteredRanges);
				}
			}
			List<CellRangeBase> result = new List<CellRangeBase>();
			// Each index run yielded becomes a CellRange over that run's rows and the range's full
			// column span.
			foreach (IIndexRange indexRange in affectedRows.GetIndexRangeEnumerable(false, 0, IndicesChecker.MaxRowIndex)) {
				result.Add(new CellRange(range.Worksheet, range.TopLeft.Column, indexRange.StartIndex,
					range.BottomRight.Column, indexRange.EndIndex));
			}
			if (result.Count <= 0)
				return null;
			else
				return new CellUnion(result);
		}
		void CalculateNotAffectedSingleRange(CellRangeBase range, RleCollection<bool> affectedRows, List<CellRange> filteredRanges) {
			int start = range.TopLeft.Row;
			int end = range.BottomRight.Row;
			for (int rowIndex = start; rowIndex <= end; rowIndex++) {
				// A row is marked if it is not filtered, or if it is visible. For example, a row
				// hidden by a filter stays unmarked, while a row outside any filter is marked even
				// if hidden.
				if (!Worksheet.IsRowFiltered(rowIndex, filteredRanges) || Worksheet.IsRowVisible(rowIndex))
					affectedRows[rowIndex] = true;
			}
		}
		/// <summary>
		/// Counts rows rather than cells: Height for a simple range, the sum of inner heights for a
		/// union (rows 1–3 plus 10–19 gives 13), and 0 for any other range type.
		/// </summary>
		int GetCellCount(CellRangeBase range) {
			if (range.RangeType == CellRangeType.SimpleRange)
				return range.Height;
			else if (range.RangeType == CellRangeType.UnionRange) {
				CellUnion unionRange = (CellUnion)range;
				return unionRange.InnerCellRanges.Sum(x => x.Height);
			}
			return 0;
		}
	}
}
