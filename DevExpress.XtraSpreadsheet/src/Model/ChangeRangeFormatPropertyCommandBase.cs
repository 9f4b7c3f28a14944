/*
 * Sets one format property to a single value across every area of a range, handing each affected
 * cell, row or column to an IFormatModifier together with the value. ExecuteCore wraps the work in
 * one document update, splits the range into areas and picks a strategy for each area: whole
 * sheet, whole columns, whole rows, or a plain block of cells. For column and row spans it first
 * creates cells where existing row or column formatting crosses the span, so the later pass over
 * existing cells reaches them. The concrete subclass supplies how rows, columns and cells are
 * fetched or created.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	#region ChangeRangeFormatPropertyCommandBase<TValue>
	public abstract class ChangeRangeFormatPropertyCommandBase<TValue> : ErrorHandledWorksheetCommand {
		readonly CellRangeBase range;
		readonly TValue value;
		readonly IFormatModifier<TValue> modifier;
		protected ChangeRangeFormatPropertyCommandBase(CellRangeBase range, IFormatModifier<TValue> modifier, TValue value, IErrorHandler errorHadler)
			: base(range.Worksheet as Worksheet, errorHadler) {
			this.range = range;
			this.modifier = modifier;
			this.value = value;
		}
		protected internal override bool Validate() {
			// No protection check is made here, so validation always passes.
			return true;
		}
		protected internal override void ExecuteCore() {
			// EndUpdate sits in finally so the update is closed even if a modifier throws.
			DocumentModel.BeginUpdate();
			try {
				ModifyModel(range);
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		void ModifyModel(CellRangeBase range) {
			foreach (CellRange cellRange in range.GetAreasEnumerable())
				ModifyModelForSingleRange(cellRange);
		}
		void ModifyModelForSingleRange(CellRange cellRange) {
			// Interval ranges are whole rows, whole columns or the whole sheet; any other area is
			// handled cell by cell.
			if (cellRange.RangeType == CellRangeType.IntervalRange) {
				CellIntervalRange interval = (CellIntervalRange)cellRange;
				if (interval.IsWholeWorksheetRange()) {
					ModifyEntireSheet(interval);
					return;
				}
				if (interval.IsColumnInterval) {
					ModifyColumns(interval);
					return;
				}
				ModifyRows(interval);
			}
			else
				ModifyAllCells(cellRange);
		}
		void ModifyEntireSheet(CellRange sheetRange) {
			// Only rows that already carry their own style are touched, while every column across
			// the sheet is made to exist; existing cells then get the value too.
			ModifyRowsCore(GetExistingRowsWithFomatting(0, IndicesChecker.MaxRowCount - 1));
			ModifyColumnsCore(GetColumnRangesEnsureExist(0, IndicesChecker.MaxColumnCount - 1));
			ModifyExistingCells(sheetRange);
		}
		void ModifyColumns(CellRange columnRange) {
			int firstColumnIndex = columnRange.TopLeft.Column;
			int lastColumnIndex = columnRange.BottomRight.Column;
			// Cells are created where styled rows cross these columns before the columns change,
			// so ModifyExistingCells below also reaches those intersections.
			CreateRowsCellsInterceptWithColumnCells(firstColumnIndex, lastColumnIndex);
			ModifyColumnsCore(GetColumnRangesEnsureExist(firstColumnIndex, lastColumnIndex));
			ModifyExistingCells(columnRange);
		}
		void ModifyRows(CellRange rowRange) {
			int firstRowIndex = rowRange.TopLeft.Row;
			int lastRowIndex = rowRange.BottomRight.Row;
			// Rows are created for the whole span, and default-format rows get explicit cells
			// first; the rows and the existing cells are then modified.
			CreateRowsAndCellsInterceptWithColumnCells(firstRowIndex, lastRowIndex);
			ModifyRowsCore(GetAllRows(firstRowIndex, lastRowIndex));
			ModifyExistingCells(rowRange);
		}
		void ModifyAllCells(CellRange cellRange) {
			ModifyDocumentModelItems(GetCellsAccessors(GetAllCells(cellRange)));
		}
		void ModifyExistingCells(CellRange range) {
			ModifyDocumentModelItems(GetCellsAccessors(GetExistingCells(range)));
		}
		void ModifyColumnsCore(IEnumerator<Column> columns) {
			ModifyDocumentModelItems(columns);
		}
		void ModifyRowsCore(IEnumerator<Row> rows) {
			ModifyDocumentModelItems(rows);
		}
		void ModifyDocumentModelItems(IEnumerator<IFormatBaseBatchUpdateable> enumerator) {
			while (enumerator.MoveNext())
				modifier.Modify(enumerator.Current, value);
		}
		IEnumerator<IFormatBaseBatchUpdateable> GetCellsAccessors(IEnumerator<ICellBase> cells) {
			return new EnumeratorConverter<ICellBase, IFormatBaseBatchUpdateable>(cells, GetCellBaseAccessor);
		}
		IFormatBaseBatchUpdateable GetCellBaseAccessor(ICellBase cell) {
			return (ICell)cell;
		}
		void CreateRowsCellsInterceptWithColumnCells(int leftColumnIndex, int rightColumnIndex) {
			IEnumerator<Row> rows = GetExistingRowsWithFomatting(0, Worksheet.MaxRowCount - 1);
			while (rows.MoveNext())
				CreateCellsCore(rows.Current, leftColumnIndex, rightColumnIndex);
		}
		void CreateRowsAndCellsInterceptWithColumnCells(int firstRowIndex, int lastRowIndex) {
			IEnumerator<Row> rows = GetAllRows(firstRowIndex, lastRowIndex);
			int defaultFormatIndex = DocumentModel.StyleSheet.DefaultCellFormatIndex;
			int prevalentColumnFormat = GetPrevalentColumnFormat(defaultFormatIndex);
			while (rows.MoveNext()) {
				Row row = rows.Current;
				// Only rows still at the default format are adjusted: cells are created for
				// columns whose format differs from the prevalent column format, and the row then
				// takes that prevalent format if it is not the default.
				if (row.FormatIndex == defaultFormatIndex) {
					CreateCells(row, prevalentColumnFormat, defaultFormatIndex);
					if (prevalentColumnFormat != defaultFormatIndex)
						row.ChangeIndexCore(Row.CellFormatIndexAccessor, prevalentColumnFormat, row.GetBatchUpdateChangeActions());
				}
			}
		}
		/// <summary>
		/// Counts how many column positions each styled column format covers. The largest format is
		/// returned only if it covers more positions than are left without a styled format. For
		/// example, with a MaxColumnCount of 10, formats covering 6 and 1 positions leave 3, and 6
		/// &gt; 3 picks the first format. Counts of 3 and 2 leave 5, so the default is returned.
		/// </summary>
		int GetPrevalentColumnFormat(int defaultFormatIndex) {
			if (Worksheet.Columns.Count <= 0)
				return defaultFormatIndex;
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			foreach (Column column in Worksheet.Columns.GetExistingColumns()) {
				if (column.ApplyStyle) {
					if (dictionary.ContainsKey(column.FormatIndex))
						dictionary[column.FormatIndex] += column.EndIndex - column.StartIndex + 1;
					else
						dictionary.Add(column.FormatIndex, column.EndIndex - column.StartIndex + 1);
				}
			}
			int maxValue = 0;
			int occupiedWidth = 0;
			int maxValueFormatIndex = defaultFormatIndex;
			foreach (KeyValuePair<int, int> formatCount in dictionary) {
				int count = formatCount.Value;
				if (count > maxValue) {
					maxValueFormatIndex = formatCount.Key;
					maxValue = count;
				}
				occupiedWidth += count;
			}
			if (maxValue > Worksheet.MaxColumnCount - occupiedWidth)
				return maxValueFormatIndex;
			else
				return defaultFormatIndex;
		}
		void CreateCells(Row row, int formatIndex, int defaultFormatIndex) {
			// start tracks the first column index not yet covered by an existing column. For
			// example, with columns at 1–2 and 5, the gaps 0, 3–4 and 6 to the end get cells only
			// when formatIndex is not the default, while each column gets cells when its own
			// format differs from formatIndex.
			int start = 0;
			foreach (Column column in Worksheet.Columns.GetExistingColumns()) {
				int startIndex = column.StartIndex;
				int endIndex = column.EndIndex;
				if (startIndex != start && formatIndex != defaultFormatIndex) {
					CreateCellsCore(row, start, startIndex - 1);
				}
				start = column.EndIndex + 1;
				if (formatIndex != column.FormatIndex) {
					CreateCellsCore(row, startIndex, endIndex);
				}
			}
			if (start < Worksheet.MaxColumnCount && formatIndex != defaultFormatIndex) {
				CreateCellsCore(row, start, Worksheet.MaxColumnCount - 1);
			}
		}
		/// <summary>
		/// The returned cell is discarded; the call is made so each position from start to end,
		/// inclusive, is materialized in the row.
		/// </summary>
		void CreateCellsCore(Row row, int start, int end) {
			for (int i = start; i <= end; i++)
				row.Cells.GetCell(i);
		}
		protected abstract IEnumerator<Column> GetColumnRangesEnsureExist(int nearColumnIndex, int farColumnIndex);
		protected abstract IEnumerator<Row> GetAllRows(int nearRowIndex, int farRowIndex);
		protected abstract IEnumerator<Row> GetExistingRowsWithFomatting(int nearRowIndex, int farRowIndex);
		protected abstract IEnumerator<ICellBase> GetAllCells(CellRange range);
		protected abstract IEnumerator<ICellBase> GetExistingCells(CellRange range);
	}
	#endregion
	#region ChangeRangeFormatPropertyCommand<TValue>
	public class ChangeRangeFormatPropertyCommand<TValue> : ChangeRangeFormatPropertyCommandBase<TValue> {
		public ChangeRangeFormatPropertyCommand(CellRangeBase range, IFormatModifier<TValue> modifier, TValue value, IErrorHandler errorHadler)
			: base(range, modifier, value, errorHadler) {
		}
		protected override IEnumerator<Column> GetColumnRangesEnsureExist(int nearColumnIndex, int farColumnIndex) {
			return Worksheet.Columns.GetColumnRangesEnsureExist(nearColumnIndex, farColumnIndex).GetEnumerator();
		}
		protected override IEnumerator<Row> GetAllRows(int nearRowIndex, int farRowIndex) {
			return Worksheet.Rows.GetOrCreateAllRows(nearRowIndex, farRowIndex).GetEnumerator();
		}
		protected override IEnumerator<Row> GetExistingRowsWithFomatting(int nearRowIndex, int farRowIndex) {
			// Only existing rows whose ApplyStyle is set are enumerated.
			return ((IRowCollectionGeneric<Row>)Worksheet.Rows).GetExistingRowsEnumerator(nearRowIndex, farRowIndex, false, new System.Predicate<Row>(HasRowFormat));
		}
		bool HasRowFormat(Row row) {
			return row.ApplyStyle;
		}
		protected override IEnumerator<ICellBase> GetAllCells(CellRange range) {
			return range.GetAllCellsEnumerator();
		}
		protected override IEnumerator<ICellBase> GetExistingCells(CellRange range) {
			return range.GetExistingCellsEnumerator(false);
		}
	}
	#endregion
}
