/*
 * Sets one cell style on a range and reports the single style shared by a range, or null when
 * styles differ. Setting first checks that the style is a native style of the same workbook, then
 * runs a command; an empty range is skipped. Reading folds style indexes through
 * ModifyStyleIndexes, where Int32.MinValue means "nothing seen yet" at the start and "mixed" once
 * a mismatch occurs. Whole-column and whole-row ranges first check column or row formatting, then
 * existing cells; other ranges check the cells given for reading.
 */
using System;
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using Worksheet = DevExpress.XtraSpreadsheet.Model.Worksheet;
using Row = DevExpress.XtraSpreadsheet.Model.Row;
using Cell = DevExpress.XtraSpreadsheet.Model.Cell;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	static class NativeRangeStyleAccessor {
		public static void SetStyle(NativeRange range, Style newStyle) {
			NativeCellStyle value = newStyle as NativeCellStyle;
			if (value == null)
				DevExpress.XtraSpreadsheet.Utils.SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorUseInvalidStyle);
			if(value.ModelCellStyle.DocumentModel != range.ModelWorkbook)
				DevExpress.XtraSpreadsheet.Utils.SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorUseStyleFromAnotherWorkbook);
			SetValueCore(range.ModelRange, value.ModelCellStyle);
		}
		static void SetValueCore(CellRangeBase range, CellStyleBase value) {
			if (range.CellCount == 0)
				return;
			IFormatModifier<CellStyleBase> modifier = new FormatCellStyleModifier();
			ChangeRangeFormatPropertyCommand<CellStyleBase> command = new ChangeRangeFormatPropertyCommand<CellStyleBase>(range, modifier, value, ApiErrorHandler.Instance);
			command.Execute();
		}
		public static Style GetStyle(NativeRange range) {
			int sameCellStyleIndex = Int32.MinValue;
			CellRangeBase modelRange = range.ModelRange;
			// An interval range falls back to column or row formatting for cells that have no cell
			// record, so those levels are folded in before the existing cells.
			if (modelRange.RangeType == CellRangeType.IntervalRange) {
				CellIntervalRange intervalRange = modelRange as CellIntervalRange;
				if (intervalRange.IsColumnInterval)
					sameCellStyleIndex = GetStyleIndexFromColumn(range.ModelWorksheet, intervalRange);
				else
					sameCellStyleIndex = GetStyleIndexFromRow(range.ModelWorksheet, intervalRange);
				if (sameCellStyleIndex < 0)
					return null;
				sameCellStyleIndex = GetStyleIndexFromCells(modelRange.GetExistingCellsEnumerable(), sameCellStyleIndex);
			}
			else
				sameCellStyleIndex = GetStyleIndexFromCells(modelRange.GetCellsForReadingEnumerable(), sameCellStyleIndex);
			if (sameCellStyleIndex < 0)
				return null;
			return range.Worksheet.Workbook.Styles[sameCellStyleIndex];
		}
		/// <summary>
		/// Columns with no column range count as style 0. For example, with columns 0 to 9 and one
		/// range over 2 to 3 with style 4, columnCount is 2, which is less than 10, so 4 is folded
		/// with 0 and the result is mixed.
		/// </summary>
		static int GetStyleIndexFromColumn(Worksheet modelWorksheet, CellIntervalRange intervalRange) {
			int result = Int32.MinValue;
			int columnCount = 0;
			int startCol = intervalRange.TopLeft.Column;
			int endCol = intervalRange.BottomRight.Column;
			IEnumerator<IColumnRange> enumerator = modelWorksheet.Columns.GetExistingColumnRangesEnumerator(startCol, endCol, false);
			while (enumerator.MoveNext()) {
				IColumnRange columnRange = enumerator.Current;
				result = ModifyStyleIndexes(result, columnRange.StyleIndex);
				if (result < 0)
					return result;
				columnCount += columnRange.EndIndex - columnRange.StartIndex + 1;
			}
			if (columnCount < endCol - startCol + 1)
				result = ModifyStyleIndexes(result, 0);
			return result;
		}
		/// <summary>
		/// Only rows with ApplyStyle contribute their style. If any row in the span lacks one, the
		/// style of all the sheet's columns is folded in instead, with a mixed or negative result
		/// treated as 0.
		/// </summary>
		static int GetStyleIndexFromRow(Worksheet modelWorksheet, CellIntervalRange intervalRange) {
			int result = Int32.MinValue;
			int rowCount = 0;
			int startRow = intervalRange.TopLeft.Row;
			int endRow = intervalRange.BottomRight.Row;
			foreach (Row modelRow in modelWorksheet.Rows.GetExistingRows(startRow, endRow, false)) {
				if (modelRow.ApplyStyle) {
					result = ModifyStyleIndexes(result, modelRow.FormatInfo.StyleIndex);
					if (result < 0)
						return result;
					rowCount++;
				}
			}
			if (rowCount < endRow - startRow + 1) {
				CellIntervalRange wholeSheet = (CellIntervalRange)CellIntervalRange.CreateAllWorksheetRange(modelWorksheet);
				int styleIndex = GetStyleIndexFromColumn(modelWorksheet, wholeSheet);
				if (styleIndex < 0)
					styleIndex = 0;
				result = ModifyStyleIndexes(result, styleIndex);
			}
			return result;
		}
		static int GetStyleIndexFromCells(IEnumerable<ICellBase> cells, int styleIndex) {
			foreach (CellBase modelCell in cells) {
				Cell cell = (Cell)modelCell;
				styleIndex = ModifyStyleIndexes(styleIndex, cell.StyleIndex);
				if (styleIndex < 0)
					break;
			}
			return styleIndex;
		}
		/// <summary>
		/// Callers must stop on a negative result: Int32.MinValue also means "unset", so after a
		/// mismatch a further call would adopt the next index. For example, starting from MinValue,
		/// the indexes 2, 2 and 5 give 2, then 2, then MinValue.
		/// </summary>
		static int ModifyStyleIndexes(int result, int currentStyleIndex) {
			if (result == Int32.MinValue)
				return currentStyleIndex;
			if (result != currentStyleIndex)
				return Int32.MinValue;
			return result;
		}
	}
}
